/*
 * Switches between menu panels within one scene by toggling GameObjects. Each Load method hides
 * the panel passed in and shows its target, and the getters hand panel objects to callers.
 */
using UnityEngine;

public class SceneSwitcher : MonoBehaviour
{
	public GameObject MainMenuScene;

	public GameObject LevelSelectionScene;

	public GameObject ModeSelectionScene;

	public GameObject WeaponSelectionScene;

	public GameObject LoadingBackground;

	private void Start()
	{
		// All four panels are hidden first so that the main menu is the only one active, whatever
		// state the scene was saved in; LoadingBackground is left as it is.
		this.MainMenuScene.SetActive(false);
		this.LevelSelectionScene.SetActive(false);
		this.ModeSelectionScene.SetActive(false);
		this.WeaponSelectionScene.SetActive(false);
		this.MainMenuScene.SetActive(true);
	}

	public void ShowLoading(bool s)
	{
		this.LoadingBackground.SetActive(s);
	}

	public void LoadMainMenuScene(GameObject currentScene)
	{
		currentScene.SetActive(false);
		this.MainMenuScene.SetActive(true);
	}

	public void LoadLevelSelectionScene(GameObject currentScene)
	{
		currentScene.SetActive(false);
		this.LevelSelectionScene.SetActive(true);
	}

	public void LoadModeSelectionScene(GameObject currentScene)
	{
		currentScene.SetActive(false);
		this.ModeSelectionScene.SetActive(true);
	}

	public void LoadWeaponSelectionScene(GameObject currentScene)
	{
		currentScene.SetActive(false);
		this.WeaponSelectionScene.SetActive(true);
	}

	public void LoadGamePlayScene(GameObject currentScene)
	{
		// Only hides the current panel; no panel is shown in its place.
		currentScene.SetActive(false);
	}

	public GameObject GetMainMenuScene()
	{
		return this.MainMenuScene;
	}

	public GameObject GetLevelSelectionScene()
	{
		return this.LevelSelectionScene;
	}

	public GameObject GetWeaponSelectionScene()
	{
		return this.WeaponSelectionScene;
	}
}

/*
 * Runs the game mode menu. Start connects three buttons whose objects must be assigned in the
 * inspector. Each handler plays the click sound first. Career mode records its mode and opens
 * level selection; free mode records its mode and loads the "Game" scene directly; back returns to
 * the main menu.
 */
using UnityEngine;

public class ModeSelection : MonoBehaviour {

	public GameObject CareerModeButton;
	public GameObject FreeModeButton;
	public GameObject BackButton;

	
	public SceneSwitcher SceneSwitcher;
	private AudioSource audio_button;
	private AudioSource sound_buttonClick;

	private GameObject ButtonSoundObject;
	// Use this for initialization
	void Start () {
		// This lookup overwrites any switcher assigned in the inspector.
		SceneSwitcher = GameObject.Find("SceneSwitcher").GetComponent<SceneSwitcher>();
		CareerModeButton.GetComponent<DialogButton>().TouchDown_Click_Event  += CareerModeButton_OnClick;
		FreeModeButton.GetComponent<DialogButton>().TouchDown_Click_Event  += FreeModeButton_OnClick;
		BackButton.GetComponent<DialogButton>().TouchDown_Click_Event += BackButton_OnClick;
		ButtonSoundObject = GameObject.Find("ButtonSoundObject");
		
	}
	
	
	public void CareerModeButton_OnClick(GameObject sender){
		ButtonSoundObject.audio.Play();
		// The mode is stored in the static GameConstants, so it is still set after the scene
		// changes.
		GameConstants.CurrentGameMode = GameMode.CareerMode;
		SceneSwitcher.LoadLevelSelectionScene(gameObject);
		
	
	}
	
	public void FreeModeButton_OnClick(GameObject sender){
		 ButtonSoundObject.audio.Play();
		 GameConstants.CurrentGameMode = GameMode.FreeMode;
		 Application.LoadLevel("Game");
	
	}
	
	public void BackButton_OnClick(GameObject sender){
		ButtonSoundObject.audio.Play();
		SceneSwitcher.LoadMainMenuScene(gameObject);
	
	}
}

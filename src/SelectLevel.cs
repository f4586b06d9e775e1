/*
 * Runs the level selection screen. Start opens as many level buttons as the saved levelsUnlocked
 * count, and Update raycasts clicks either to return to a menu scene or to start a level. Starting
 * a level shows the loading object, waits one second in a coroutine, saves CurrentLevel and then
 * loads the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SelectLevel : MonoBehaviour
{
	public GameObject levels;

	public Camera hudcamera;

	private Ray ray;

	private RaycastHit hit;

	public GameObject loading;

	private int levelsUnlocked;

	public Dictionary<int, bool> levelsDictionary = new Dictionary<int, bool>();

	private void Start()
	{
		// A missing key is created with the value 1, so a fresh save starts with one level open.
		if (PlayerPrefs.HasKey("levelsUnlocked"))
		{
			this.levelsUnlocked = PlayerPrefs.GetInt("levelsUnlocked");
		}
		else
		{
			PlayerPrefs.SetInt("levelsUnlocked", 1);
			this.levelsUnlocked = 1;
		}
		// Children are matched to levels by order. For each of the first levelsUnlocked children,
		// the first child is hidden and a BoxCollider is added so the click raycasts can hit it;
		// with 3 unlocked, children 0 to 2 are opened.
		for (int i = 0; i < this.levels.transform.GetChildCount(); i++)
		{
			if (i < this.levelsUnlocked)
			{
				this.levels.transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(false);
				this.levels.transform.GetChild(i).transform.gameObject.AddComponent<BoxCollider>();
			}
		}
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("MainMenu");
		}
		if (Input.GetMouseButtonUp(0))
		{
			RaycastHit raycastHit;
			if (Physics.Raycast(this.hudcamera.ScreenPointToRay(Input.mousePosition), out raycastHit))
			{
				Debug.Log("button hit " + raycastHit.collider.tag);
				if (raycastHit.collider.tag == "backbutton")
				{
					Application.LoadLevel("MainMenu");
				}
				if (raycastHit.collider.tag == "back")
				{
					Application.LoadLevel("MainMenuLive");
				}
			}
		}
		// This second release check raycasts from Camera.main and looks for an object named
		// BackButton, instead of the tag checks above that use the HUD camera.
		if (Input.GetMouseButtonUp(0))
		{
			this.ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(this.ray, out this.hit) && this.hit.collider.transform.name == "BackButton")
			{
				Application.LoadLevel("MainMenu");
			}
		}
		else if (Input.GetMouseButtonDown(0))
		{
			this.ray = this.hudcamera.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(this.ray, out this.hit))
			{
				// Level buttons are matched by object name. Level6 loads a scene named Scene6, and
				// each of the others loads the scene with its own name.
				switch (this.hit.collider.transform.name)
				{
				case "Level1":
					this.levelchanger(1, "Level1");
					break;
				case "Level2":
					this.levelchanger(2, "Level2");
					break;
				case "Level3":
					this.levelchanger(3, "Level3");
					break;
				case "Level4":
					this.levelchanger(4, "Level4");
					break;
				case "Level5":
					this.levelchanger(5, "Level5");
					break;
				case "Level6":
					this.levelchanger(6, "Scene6");
					break;
				case "Level7":
					this.levelchanger(7, "Level7");
					break;
				case "Level8":
					this.levelchanger(8, "Level8");
					break;
				case "Level9":
					this.levelchanger(9, "Level9");
					break;
				case "Level10":
					this.levelchanger(10, "Level10");
					break;
				}
			}
		}
	}

	private IEnumerator PlayAnimation(string levelno, int level)
	{
		// WaitForSeconds counts scaled time, so the load stalls while Time.timeScale is 0.
		yield return new WaitForSeconds(1f);
		PlayerPrefs.SetInt("CurrentLevel", level);
		Application.LoadLevel(levelno);
	}

	private void levelchanger(int a, string leveltextinfo)
	{
		this.loading.SetActive(true);
		base.StartCoroutine(this.PlayAnimation(leveltextinfo, a));
	}
}

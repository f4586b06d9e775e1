/*
 * Runs a level: counts down a timer each frame and handles HUD buttons through raycasts. It
 * subscribes to two game-over events while enabled. The static GameConstants flags stop the
 * countdown. Both end routes wait one second, then disable the crash camera and show a result
 * panel.
 */
using UnityEngine;
using System.Collections;

public class GameController : MonoBehaviour {
	public TextMesh timer;
	public float timecount;
	public GameObject levelcomplete;
	public GameObject levelfail;
	public Camera hudcamera;
	public Camera Crashcamera;
	public int levelcount;
	public GameObject Overtime;
	public GameObject pauD;
	// Use this for initialization
	void OnEnable()
	{
		EventBroadcaster.GameOverMsg += gameoverscenario;
		EventBroadcaster.GameOverMsg2 += gameoverscenario2; //mission Fail
	}

	void OnDisable()
	{
		EventBroadcaster.GameOverMsg -= gameoverscenario;
		EventBroadcaster.GameOverMsg2 -= gameoverscenario2;
	}
	void Start () {
		Time.timeScale = 1;
		levelcount = PlayerPrefs.GetInt("CurrentLevel");
		GameConstants.isGameOver = false;
		Overtime.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		if (!GameConstants.isGameOver) {
		
		// When the time runs out, the value is clamped to 0 and isGameOver is set, so the
		// countdown stops from the next frame on.
		timecount -= Time.deltaTime;
		if(timecount <0)
		{
			timecount = 0;
				Overtime.SetActive(true);
				GameConstants.isGamePaused = true;
				GameConstants.isGameOver = true;
		}

		// Shows whole seconds; for example, 2.6 is shown as 3. Once the value is clamped to 0, the
		// last shown number stays on screen.
		if (timecount > 0) {
			timer.text = string.Empty + Mathf.RoundToInt (timecount);	
		}
	}

		// The buttons are still checked after game over, because the results panels need them.
		if (Input.GetMouseButtonUp(0))
		{
			RaycastHit hit;
			Ray ray = hudcamera.ScreenPointToRay(Input.mousePosition);

			if (Physics.Raycast(ray,out hit))
			{
				if(hit.collider.tag == "retrybutton")
				{
					Time.timeScale = 1;
					GameConstants.isGameOver = false;
					GameConstants.IsLevelCompleted = false;
					Application.LoadLevel(Application.loadedLevel);
                    pauD.SetActive(false);
				}
				if(hit.collider.tag == "homebutton")
				{
					Application.LoadLevel("main");
					GameConstants.isGameOver = false;
					GameConstants.IsLevelCompleted = false;
					Time.timeScale = 1;
                    pauD.SetActive(false);
				}
				
				if(hit.collider.tag == "nextbutton")
				{
					Time.timeScale = 1;
					Application.LoadLevel(Application.loadedLevel+1);
					GameConstants.IsLevelCompleted = false;
                    pauD.SetActive(false);
				}
			}
		}
	}
	
	public void gameoverscenario()
	{
		// The first event chooses its outcome from the time left, so an event that comes after the
		// time has run out counts as a failure.
		if (timecount <= 0) {
			
			StartCoroutine("MissionFail");
			
		} else {
			StartCoroutine("MissionCleared");
		}
	}
	
	IEnumerator MissionCleared()
	{
		// WaitForSeconds runs on scaled time, so the freeze at the end only happens after the
		// one-second delay.
		yield return new WaitForSeconds(1.0f);

		Debug.Log("Mission Cleared");
		Crashcamera.enabled = false;
		levelcomplete.SetActive(true);
		GameConstants.isGameOver=true;
		Time.timeScale=0;
		
	}

	public void gameoverscenario2()
	{
		// The fail panel appears at once and time is not frozen; only the camera change is
		// delayed.
		levelfail.SetActive (true);
		GameConstants.isGameOver = true;
		StartCoroutine("Delay");
	}

	IEnumerator Delay()
	{
		yield return new WaitForSeconds(1.0f);
		
		Crashcamera.enabled = false;
	}
	
	IEnumerator MissionFail()
	{
		yield return new WaitForSeconds(1.0f);
		
		Crashcamera.enabled = false;
		levelfail.SetActive(true);
		Time.timeScale=0;
		
	}

}

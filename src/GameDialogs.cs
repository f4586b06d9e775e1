/*
 * Runs the in-level overlay panels and their buttons: the mission start screen, pause, and the
 * end-of-level results. Success, failure and time-up share the diaCalled latch, so only the first
 * of them is shown. Each result hides the driving pads, sets TimeController.isGamePaused and shows
 * the interstitial ad that Awake loads. Pausing with Escape freezes Time.timeScale, and Start and
 * Btn_Resume set it back to 1.
 */
using UnityEngine;

public class GameDialogs : MonoBehaviour 
{
	public GameObject success;
	public GameObject failed;
	public GameObject timesup;
	public GameObject gameover;
	public GameObject paused;
	public GameObject allBG;
	public GameObject gearpad;
	public GameObject breakpad;
	public GameObject racepad;
	public GameObject time;
	public GameObject pause;
	public GameObject mission;
	public GameObject btn_Paused;	
	private AudioClip levelcomplete;
	private AudioClip levelfail;
	/// <summary>
	/// Set by the first of Dia_Success, Dia_Failed or Dia_TimesUp, after which the other two do
	/// nothing; no code here clears it.
	/// </summary>
	bool diaCalled=false;
	
	
	void Awake(){
		//show ads
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
		MoPubAds.hideBanner();
	}
	// Use this for initialization
	void Start () 
	{		
		//small adjustments
		if(Application.loadedLevel==6)
		{	
			// Scene index 6 forces LevelOpen to 5, the same cap LevelSelection applies when it
			// reads the key.
			PlayerPrefs.SetInt("LevelOpen",5);
		}
		// Time.timeScale is global and survives scene loads, so a level left while paused at 0
		// would otherwise start frozen.
		Time.timeScale=1;
		levelcomplete=Resources.Load<AudioClip>("complete");
		levelfail=Resources.Load<AudioClip>("fail");
	}
	void Update(){
		//if escape key is pressed pause the game
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// Escape only pauses on Android, and only while the pause button object is active.
			if (Application.platform == RuntimePlatform.Android && btn_Paused.activeSelf)
			{
				Dia_Paused(true);
				MoPubAds.showBanner();
				TimeController.isGamePaused=true;
				Time.timeScale=0;
			}
		}
	}
	
	public void ShowAdd(){
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
	}
	public void Dia_Success() 
	{
		if(!diaCalled){
			diaCalled=true;
			RestPref();
			TimeController.isGamePaused=true;
			success.SetActive(true);
			allBG.SetActive(true);
			DisableVehControls(false);
			ShowAdd();
			// LevelOpen only grows: finishing scene index 4 with LevelOpen 3 stores 4, while
			// replaying an earlier level leaves it as it was.
			if(PlayerPrefs.GetInt("LevelOpen") < Application.loadedLevel)
			{	
				PlayerPrefs.SetInt("LevelOpen",Application.loadedLevel);
			}
			int autiCash=PlayerPrefs.GetInt("Cash");
			// Cash is raised to a floor of 1000 per scene index above 2 and is never lowered. On
			// index 5 the floor is 3000, so 1200 becomes 3000 and 4500 stays.
			int levelUnlock = (Application.loadedLevel-2) *1000;
			if(autiCash < levelUnlock)
			{
				PlayerPrefs.SetInt("Cash",(Application.loadedLevel-2) *1000);			
			}
		}
	}
	public void Dia_Failed() 
	{

		if(!diaCalled){
			diaCalled=true;
			RestPref();
			audio.PlayOneShot(levelfail);
			TimeController.isGamePaused=true;
			failed.SetActive(true);
			allBG.SetActive(true);
			DisableVehControls(false);
			ShowAdd();
		}
	}
	/// <summary>
	/// When a is true this shows the pause panel and backdrop and hides the pads, and false does
	/// the reverse. Callers set timeScale and isGamePaused themselves.
	/// </summary>
	public void Dia_Paused(bool a) 
	{
		paused.SetActive(a);
		allBG.SetActive(a);
		DisableVehControls(!a);
		
	}
	/// <summary>
	/// Unlike the other result dialogs this one has no diaCalled check, so it repeats its steps on
	/// every call.
	/// </summary>
	public void Dia_GameOver() 
	{
		RestPref();
		audio.PlayOneShot(levelfail);
		TimeController.isGamePaused=true;
		gameover.SetActive(true);
		allBG.SetActive(true);
		DisableVehControls(false);
		ShowAdd();
	}
	public void Dia_TimesUp() 
	{
		//on times up show times up
		if(!diaCalled){
			diaCalled=true;
		RestPref();
		audio.PlayOneShot(levelfail);
		TimeController.isGamePaused=true;
		timesup.SetActive(true);
		allBG.SetActive(true);
		DisableVehControls(false);
		ShowAdd();
		}
	}
	
	/// <summary>
	/// Despite the name, true shows the gear, brake and race pads and false hides them.
	/// </summary>
	public void DisableVehControls(bool a)
	{
		gearpad.SetActive(a);
		breakpad.SetActive(a);
		racepad.SetActive(a);
	}
	
	public void Btn_Main() 
	{
		Debug.Log("Main Clicked");
		Application.LoadLevel(0);
	}
	public void Btn_Restart() 
	{
		ShowAdd();
		TimeController.isGamePaused=false;
		gameover.SetActive(false);
		Application.LoadLevel(Application.loadedLevel);
	}
	public void Btn_Next() 
	{
		Application.LoadLevel(Application.loadedLevel+1);
	}
	public void Btn_Play(){
		
		mission.SetActive(false);
		breakpad.SetActive(true);
		racepad.SetActive(true);
		time.SetActive(true);	
		pause.SetActive(true);
		gearpad.SetActive(true);
		GameObject.Find("truck").GetComponent<Rotation>().enabled=true;
		TimeController.isGamePaused=false;
	}
	/// <summary>
	/// Undoes the Escape pause from Update: hides the banner and the panel, clears isGamePaused and
	/// restores time scale 1.
	/// </summary>
	public void Btn_Resume() 
	{
		MoPubAds.hideBanner();	
		Dia_Paused(false);
		TimeController.isGamePaused=false;
		Time.timeScale=1;
	}
	private void RestPref() {
	}
}

/*
 * Runs one flight session: Start wires the pause, game-over and rating dialog buttons, caches
 * engines, wing surfaces, cameras and HUD text, and outside free mode builds twelve hurdle
 * sequences. The Fly button makes the rigidbody dynamic and starts the timer. Hurdle hits arrive
 * through CheckMissionStat, which scores them and, on success or failure, calls
 * ShowMissionStatMessage. The slide tween there later calls MissionComplete or MissionFailed by
 * name. Those freeze time and open the game-over dialog, whose Next and Restart buttons reset the
 * plane with ResetAirCraft and respawn it with MoveToNextLevel. Coins and unlocks persist in
 * PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AirCraftHandler : MonoBehaviour {

	public GameObject LEngine;
	public GameObject REngine;
	private Engine LEngineScript;
	private Engine REngineScript;
	public GameObject FrontWing;
	public GameObject FrontWing2;
	public GameObject BackWing;
	public GameObject BackWing2;
	private ControlSurface FrontWingScript;
	private ControlSurface FrontWingScript2;
	private ControlSurface BackWingScript;
	private ControlSurface BackWingScript2;
	private Aircraft aircraftScript;

	public GameObject joyStickController;

	public GameObject GamePauseDialog;
	/// <summary>
	/// Alternates between 1 and 2 on each CallingAds call, choosing which of its two branches runs.
	/// </summary>
	private int adShowCount = 1;
	public GameObject GameOverDialog;

	public GameObject pauselogo;
	GameObject PauseButton;
	GameObject CameraButton;
	GameObject ScrollerBg;
	GameObject TransparentBackground;
	
	/// <summary>
	/// One entry per mission, indexed by GameConstants.levelNo; filled only outside free mode.
	/// </summary>
	MissionLevels[] missionArray;

	public Transform[] levelsArray;
	/// <summary>
	/// Count of mission entries matched so far; for positive hurdles it is also the index of the
	/// entry expected next.
	/// </summary>
	int missionIndex;
	/// <summary>
	/// Positions in the current mission's levelValues already consumed by negative hurdles, so a
	/// repeated value such as -2,-2 needs two separate hits.
	/// </summary>
	List<int> matchedEntries = new List<int>();
	/// <summary>
	/// Coins earned in the current attempt; added to GameConstants.totalCoins only when a mission
	/// completes, and zeroed by Next and Restart.
	/// </summary>
	int currentCoins;
	AudioSource RingpassAudioSource;
	public AudioClip RingpassAudioClip;



	GameObject ratingDialog;
	DialogButton button_likeit;
	DialogButton button_notnow;
	DialogButton removeAdsButton;
	
	//Camera's
	Camera OuterCamera;
	Camera InsideCamera;
	Camera CrashCamera;		
	/// <summary>
	/// Toggled by the camera button; true means the inside camera is enabled.
	/// </summary>
	bool camSwitchFlag;
	SteerableNosewheel frontWheel;
	
	public Transform[] paths;
	
	DialogButton FlyButton;
	GameObject selectedObjective;
	GameObject selectedObjectiveHurdles;
	Sensor sensor;

	TextMesh Text_Over_Caption;
	TextMesh Over_Text_Time;
	TextMesh Text_TotalCoins;
	TextMesh Text_Coins;
	TextMesh Text_Time;
	TextMesh MissionStatsDisplayMessage;
	/// <summary>
	/// Start position of the mission message, restored before each slide so the tween always starts
	/// from the same spot.
	/// </summary>
	Vector3 MissionStatsDisplayMessageOldPosition;

	
	/// <summary>
	/// Countdown held as mm minutes plus ss seconds, starting at 5:00; CalculateTime moves 60
	/// seconds from mm into ss without changing mm*60+ss.
	/// </summary>
	int ss;
	int mm;
	/// <summary>
	/// Whole seconds elapsed on gameTimer, copied in by CalculateTime.
	/// </summary>
	int seconds;
	Timer gameTimer;


	void Start () {
		GameObject.FindWithTag("hudcamera").GetComponent<TimeController>().buttonPaused.SetActive(true);
		// Time.timeScale is global and carries over a scene load, and the dialogs here set it to
		// 0, so play starts by restoring it.
		Time.timeScale = 1;
		GameConstants.Reset ();
		// The saved coin total is read back after GameConstants.Reset so the running total starts
		// from the stored value.
		GameConstants.totalCoins = PlayerPrefs.GetInt ("totalcoins");
		
		
		mm=5;
		ss=0;
		
		sensor = GameObject.Find ("Sensor").GetComponent<Sensor>();
		OuterCamera = GameObject.Find ("Camera").GetComponent<Camera>();
		InsideCamera = GameObject.Find ("InsideCamera").GetComponent<Camera>();
		frontWheel = GameObject.Find ("WheelFront").GetComponent<SteerableNosewheel>();
		Text_Time = GameObject.Find ("Text_Time").GetComponent<TextMesh>();
		GameOverDialog = GameObject.Find ("GameCompleteDialog");
		gameTimer = GameObject.Find ("Timer").GetComponent<Timer>();
		MissionStatsDisplayMessage = GameObject.Find ("MissionStatsDisplayMessage").GetComponent<TextMesh>();
		MissionStatsDisplayMessageOldPosition = MissionStatsDisplayMessage.transform.position;
		
		
		
		// if pause dialog is not null
		if(GamePauseDialog != null)
		{
			GamePauseDialog.transform.FindChild("Pause_MenuButton").GetComponent<DialogButton>().TouchDown_Click_Event += MenuButton_OnClick;
			GamePauseDialog.transform.FindChild("Pause_ResumeButton").GetComponent<DialogButton>().TouchDown_Click_Event += ResumeButton_OnClick;
			GamePauseDialog.transform.FindChild("Pause_RestartButton").GetComponent<DialogButton>().TouchDown_Click_Event += RestartButton_OnClick;

			
			GamePauseDialog.SetActive(false);
		}
		
		// if GameOverDialog is not null
		if(GameOverDialog != null)
		{
			GameOverDialog.transform.FindChild("Over_MenuButton").GetComponent<DialogButton>().TouchDown_Click_Event += MenuButton_OnClick;
			GameOverDialog.transform.FindChild("Over_RestartButton").GetComponent<DialogButton>().TouchDown_Click_Event += RestartButton_OnClick;
			GameOverDialog.transform.FindChild("Over_NextButton").GetComponent<DialogButton>().TouchDown_Click_Event += GameOver_NextButton_OnClick;

			
			Text_TotalCoins = GameObject.Find ("Over_Text_Total_Earning").GetComponent<TextMesh>();;
			Text_Coins = GameObject.Find ("Over_Text_Coins").GetComponent<TextMesh>();;
			Over_Text_Time = GameObject.Find ("Over_Text_Time").GetComponent<TextMesh>();;
			Text_Over_Caption = GameObject.Find ("Text_Caption").GetComponent<TextMesh>(); 

			GameOverDialog.SetActive(false);
		}
		
		ratingDialog = GameObject.Find ("RatingDialog");
		if(ratingDialog!=null)
		{
			GameObject.Find ("button_likeit").GetComponent<DialogButton>().TouchDown_Click_Event += likeItButton_OnClickListener;
			GameObject.Find ("button_notnow").GetComponent<DialogButton>().TouchDown_Click_Event += notNowButton_OnClickListener;
			ratingDialog.SetActive(false);
		}
		
		
		CrashCamera = GameObject.Find ("CrashCamera").GetComponent<Camera>();
		// The crash camera stays off until a mission ends with GameConstants.isCrashed set.
		CrashCamera.enabled = false;
		
		
		PauseButton = GameObject.Find ("PauseButton");
		PauseButton.GetComponent<DialogButton>().TouchDown_Click_Event += PauseButton_OnClick;
		
		ScrollerBg = GameObject.Find ("ScrollerBg");
		TransparentBackground = GameObject.Find ("transparent");
		
		joyStickController = GameObject.Find ("JoyStick");
		
		
		if(RingpassAudioClip != null)
		{
			RingpassAudioSource = CreateAudioSource(RingpassAudioClip);
		}
		
		
		LEngineScript = LEngine.GetComponent<Engine>();
		REngineScript = REngine.GetComponent<Engine>();
		FrontWingScript = FrontWing.GetComponent<ControlSurface>();
		BackWingScript = BackWing.GetComponent<ControlSurface>();
		FrontWingScript2 = FrontWing2.GetComponent<ControlSurface>();
		BackWingScript2 = BackWing2.GetComponent<ControlSurface>();
		
		// The Aircraft component sits on the root object, whose rigidbody the Fly, reset and
		// restart paths switch between kinematic and dynamic.
		aircraftScript = transform.root.GetComponent<Aircraft>();
		
		PauseButton = GameObject.Find ("PauseButton");
		CameraButton = GameObject.Find ("CameraButton");
		
		PauseButton.GetComponent<DialogButton>().TouchDown_Click_Event += PauseButton_OnClick;
		CameraButton.GetComponent<DialogButton>().TouchDown_Click_Event += CameraButton_OnClick;
		FlyButton = GameObject.Find ("FlyButton").GetComponent<DialogButton>();
		FlyButton.TouchDown_Click_Event += FlyButton_OnClick;
		// Free mode has no missions: the timer starts at once and the countdown is hidden, while
		// mission modes wait for the Fly button.
		if(GameConstants.CurrentGameMode != GameMode.FreeMode)
		{
			
			
			// Each row is one mission's hurdle sequence, finished when every entry is matched.
			// Positive values must be hit in this order; negative values match any unmatched entry of equal
			// value. For example, mission 2 {2,2,5} means hit 2, then 2, then 5, earning 15+15+20
			// = 50 coins.
			missionArray=new MissionLevels[12];
			
			for(int i=0;i<missionArray.Length;i++)
			{
				missionArray[i]=new MissionLevels();
			}
			missionArray[0].levelValues=new int [1]{2};
			missionArray[1].levelValues=new int [2]{1,1};
			missionArray[2].levelValues=new int [3]{2,2,5};
			missionArray[3].levelValues=new int [5]{1,1,1,1,5};
			missionArray[4].levelValues=new int [5]{2,2,2,2,5};
			missionArray[5].levelValues=new int [7]{-2,-2,-2,-2,-1,-1,5};
			missionArray[6].levelValues=new int [4]{-1,-2,-3,5};
			missionArray[7].levelValues=new int [7]{-2,-2,-3,-3,-1,-1,5};
			missionArray[8].levelValues=new int [6]{-3,-3,-3,-3,-3,7};
			missionArray[9].levelValues=new int [6]{-3,-3,-2,-2,-1,7};
			missionArray[10].levelValues=new int [8]{-3,-3,-3,-3,-3,-3,-3,7};
			missionArray[11].levelValues=new int [8]{-2,-2,-2,-1,-1,-1,-1,7};
			
			
			
			HideControls(false);
			// Places the plane at this level's spawn point and shows its hurdles before the player
			// presses Fly.
			MoveToNextLevel();
		}
		else
		{
			gameTimer.StartTimer();
			Text_Time.gameObject.SetActive(false);		
			Text_Time.transform.parent.gameObject.SetActive(false);	

		}
		
		// Runs in both modes, so the pause button, scroller and current objective end up shown.
		HideControls(true);
	}

	/// <summary>
	/// Starts from the main camera's position and aims at the aircraft, then steps 10 units up and
	/// 30 back along the crash camera's own axes and aims again, giving a raised, wider view of the
	/// plane.
	/// </summary>
	public void AdjustCrashCamera()
	{
		if(CrashCamera!=null)
		{
			CrashCamera.transform.position = Camera.main.transform.position;
			CrashCamera.transform.LookAt(transform);
			CrashCamera.transform.Translate(0,10,-30);
			CrashCamera.transform.LookAt(transform);
		}
	}
	void Update()
	{
		// Only career mode shows the countdown; elapsed time is read only once the timer has
		// started, by Fly or a restart.
		if(GameConstants.CurrentGameMode == GameMode.CareerMode)
		{
			if(gameTimer.isStarted)
				CalculateTime();
			// Time left is mm minutes and ss-seconds seconds, shown as M:SS.
			int left = Math.Max(0, mm*60 + ss - seconds);
			// With mm=4, ss=60 and 75 seconds elapsed, left is 225 and the text reads 3:45;
			// Math.Max keeps it at 0:00 once time runs out.
			Text_Time.text = left/60 + ":" + (left%60).ToString("00");
			// Only logs; nothing here ends the mission when time runs out.
			if(mm + (ss-seconds) <=0 )
			{
				Debug.Log("Overtime");
			}
		}
	}


	/// <summary>
	/// When the elapsed seconds equal ss, moves a minute into ss: ss grows by 60 and mm drops by 1,
	/// so the total mm*60+ss stays 300. The first call, with 0 elapsed, turns mm=5, ss=0 into mm=4,
	/// ss=60; at 60 elapsed it becomes mm=3, ss=120. With mm at 0 nothing changes.
	/// </summary>
	public void CalculateTime ()
	{
		seconds = gameTimer.GetElapsedTime ();

		int j = ss - seconds;
		if(j == 0)
		{
			if(mm != 0)
			{
				ss +=60;
				mm--;
			}
			else
				return;
		}
	}



	/// <summary>
	/// Passing true shows the pause button, the scroller and, in career mode, the current
	/// objective; passing false hides them. The joystick is switched on either way.
	/// </summary>
	public void HideControls(bool hideThem)
	{
		if(selectedObjective != null && GameConstants.CurrentGameMode == GameMode.CareerMode)
		{
			selectedObjective.SetActive(hideThem);
		}
		joyStickController.SetActive(true);
		PauseButton.SetActive(hideThem);
		ScrollerBg.SetActive (hideThem);
	}
	
	
	/// <summary>
	/// Requires paths and levelsArray to have an entry for GameConstants.levelNo. Moves the root,
	/// and with it the whole aircraft, to that level's spawn transform and resets the sensor's
	/// adjustments.
	/// </summary>
	public void MoveToNextLevel()
	{
		transform.root.position = paths[GameConstants.levelNo].position;
		transform.root.rotation=paths[GameConstants.levelNo].rotation;
		sensor.ResetAdjustments();
		// The mission's hurdles show again: a win hides their parent, the sensor each passed one.
		selectedObjective = levelsArray[GameConstants.levelNo].gameObject;
		selectedObjective.transform.parent.gameObject.SetActive(true);
		selectedObjective.SetActive(true);
		foreach(Transform hurdle in selectedObjective.transform)
			hurdle.gameObject.SetActive(true);
	}
	
	
	
	
	
	
	
	/// <summary>
	/// Starts an attempt: clears mission progress, makes the rigidbody dynamic so physics moves the
	/// plane, and starts the timer.
	/// </summary>
	public void FlyButton_OnClick(GameObject sender)
	{
		sender.SetActive(false);
		missionIndex=0;
		matchedEntries.Clear();
		HideControls(true);
		FlyButton.gameObject.SetActive(false);
		
		aircraftScript.rigidbody.isKinematic = false;
		gameTimer.StartTimer();
		if(GameConstants.isAdsEnabled)
		{
			Debug.Log("hide Banner ....... ");
		}
	}
	


	/// <summary>
	/// Ignored once the game is over. A wrong positive hurdle fails the mission, as a landing (5)
	/// out of order does; 6 and 7 only log. A correct one advances missionIndex, and the final one
	/// banks coins and saves.
	/// </summary>
	public void CheckMissionStat(int hurdleIndex)
	{
		
		if(GameConstants.isGameOver != true)
		{
			if(GameConstants.CurrentGameMode != GameMode.FreeMode)
			{
				Debug.Log("Value: "+missionArray[GameConstants.levelNo].levelValues[missionIndex] + " Hit: "+hurdleIndex+" I: "+missionIndex);
				
				// Negative hurdles may come in any order. The first unmatched entry with the same
				// value is consumed and scored by absolute value, and a value with no free entry
				// changes nothing. Completion is checked only in the positive branch, so each
				// sequence ends with a positive entry. For mission 6 {-1,-2,-3,5}, hitting -3, -1,
				// -2 leaves missionIndex at 3; the landing 5 then matches levelValues[3] and
				// completes it, for 20+10+15+20 = 65 coins.
				if(hurdleIndex<0)
				{
					
					bool matched=false;
					for(int i=0;i<missionArray[GameConstants.levelNo].levelValues.Length;i++)
					{
						if(missionArray[GameConstants.levelNo].levelValues[i]==hurdleIndex && !matchedEntries.Contains(i))
						{
							matched =true;
							matchedEntries.Add(i);
							missionIndex++;
							CalculateScore(hurdleIndex);
							break;
						}
					}
					
				}
				else if(missionArray[GameConstants.levelNo].levelValues[missionIndex] != hurdleIndex )
				{
					if(hurdleIndex!=5 && hurdleIndex !=6 && hurdleIndex!=7)
					{
						Debug.Log("Mission Failed ");
						// Freezing time stops the flight; the message slide ignores the time
						// scale, so its callback still runs.
						Time.timeScale = 0;
						ShowMissionStatMessage("Level Failed","MissionFailed");
					}
					else
					{
						if(hurdleIndex == 5)
						{
							Debug.Log("Landing Completed But Failed ");
							Time.timeScale = 0;
							ShowMissionStatMessage("Level Failed","MissionFailed");
						}
						else if(hurdleIndex == 6)
						{
							Debug.Log(" FLight Take Off");
							
						}
						else if(hurdleIndex == 7)
						{
							Debug.Log(" Landing on Ship But Failed");
						}
					}
				}
				else
				{
					RingpassAudioSource.Play();
					
					missionIndex++;
					CalculateScore(hurdleIndex);
					
					// missionIndex reaching the sequence length means every entry is matched.
					if(missionIndex >= missionArray[GameConstants.levelNo].levelValues.Length)
					{
						
						GameConstants.totalCoins += currentCoins;
						GameConstants.isGameOver = true;
						
						// Keeps the highest unlock: completing levelNo 3 stores 4 only if the
						// stored value is lower.
						if(PlayerPrefs.GetInt("unlockedlevels") < GameConstants.levelNo+1)
							PlayerPrefs.SetInt("unlockedlevels",GameConstants.levelNo+1);
						PlayerPrefs.SetInt("totalcoins",GameConstants.totalCoins);
						PlayerPrefs.Save();
						
						Debug.Log("Game Mission Completed ");
						
						// LevelOpen likewise keeps the highest loaded scene index reached.
						if(PlayerPrefs.GetInt("LevelOpen") < Application.loadedLevel)
						{
							PlayerPrefs.SetInt("LevelOpen",Application.loadedLevel);
						}
						// Its tween later calls MissionComplete on this object.
						ShowMissionStatMessage("Level Completed","MissionComplete");
						
						Time.timeScale =0;
					}
					
					
				}
				
			}
		}
		
	}

	
	#region Base Methods
	
	/// <summary>
	/// Scores by absolute value, so -2 and 2 both give 15. Values 1, 2, 3, 5 and 7 give 10, 15, 20,
	/// 20 and 25 coins; any other value, such as 6, adds nothing.
	/// </summary>
	public void CalculateScore (int index)
	{
		switch(Mathf.Abs(index))
		{
		case 1:
			currentCoins+=10;
			break;
		case 2:
			currentCoins+=15;
			break;
		case 3:
			currentCoins+=20;
			break;
		case 5:
			currentCoins+=20;
			break;
		case 7:
			currentCoins+=25;
			break;
		}
	}
	
	/// <summary>
	/// Only the inside camera is switched; the outer camera stays enabled.
	/// </summary>
	public void CameraButton_OnClick(GameObject sender)
	{
		camSwitchFlag = !camSwitchFlag;
		InsideCamera.enabled = camSwitchFlag;
	}
	
	/// <summary>
	/// Restores the 5:00 countdown and the timer, switches both engines off with zero thrust and
	/// RPM, centres the wings and nose wheel, puts the root back at this level's spawn point and
	/// clears mission progress. Velocity is cleared while the body is still dynamic, then it is
	/// made kinematic so it holds still until Fly or a free-mode restart makes it dynamic again.
	/// </summary>
	public void ResetAirCraft()
	{
		mm = 5;
		ss =0;
		seconds = 0;
		gameTimer.reset();

		
		if(!aircraftScript.rigidbody.isKinematic)
			aircraftScript.rigidbody.velocity = new Vector3(0f,0f,0f);
		aircraftScript.rigidbody.isKinematic = true;
		
		REngineScript.SetEngineState( Engine.EngineState.Off);
		LEngineScript.SetEngineState( Engine.EngineState.Off);
		
		REngineScript.velocityValue = 0;
		LEngineScript.velocityValue = 0;
		
		REngineScript.Thrust = new Vector3(0,0,0);
		LEngineScript.Thrust = new Vector3(0,0,0);
		
		REngineScript.CurrentRPM  = 0;
		LEngineScript.CurrentRPM  = 0;
		ScrollerBg.transform.GetChild(0).GetComponent<ScrollerDragScript>().Reset ();
		transform.root.position = paths[GameConstants.levelNo].position;
		transform.root.rotation=paths[GameConstants.levelNo].rotation;
		
		SetFrontWingRotation(0);
		SetBackWingRotation(0);

		frontWheel.steerInputValue = 0;
		missionIndex = 0;
		matchedEntries.Clear();
		
	}
	
	/// <summary>
	/// Fills the game-over figures now, before MissionComplete or MissionFailed calls
	/// ResetAirCraft, which zeroes the elapsed seconds they show. On a crash the crash camera is
	/// switched on and placed first.
	/// </summary>
	public void ShowMissionStatMessage( string message , string callbackMethodName)
	{
		if(GameConstants.isCrashed == true)
		{
			CrashCamera.enabled = true;
			AdjustCrashCamera();
		}
		
		CalculateGameOverCredentials();
		MissionStatsDisplayMessage.transform.position = MissionStatsDisplayMessageOldPosition;
		MissionStatsDisplayMessage.text = message;
		HideMissionStatMessage(callbackMethodName);
	}
	
	/// <summary>
	/// iTween calls callbackMethodName on this gameObject after the 1.2 s slide, so it must name a
	/// method here, such as "MissionComplete". The slide ignores the time scale: time is frozen then.
	/// </summary>
	public void HideMissionStatMessage( string callbackMethodName)
	{
		iTween.MoveTo(MissionStatsDisplayMessage.gameObject, iTween.Hash("x",-Utils.getMultiObjPosX(8),"time", 1.2f, "delay", 0, "easetype",iTween.EaseType.easeOutBack, "oncomplete", callbackMethodName,"oncompletetarget",transform.gameObject,"ignoretimescale",true));
	}
	
	public void MissionComplete( )
	{
		Debug.Log("Mission Completed Called ");	


		if(CrashCamera!=null)
		{
			CrashCamera.enabled = false;
		}
		
		// Counts completions. On reaching 2 it shows the rating prompt and starts counting again
		// from 0. Once -1 ("like it") it stays so.
		if(PlayerPrefs.GetInt("rateus",0) != -1)
			PlayerPrefs.SetInt("rateus", PlayerPrefs.GetInt("rateus",0) + 1);
		// Reads the count just written: the second completion since the last reset opens the
		// rating dialog and disables the game-over buttons until the player answers.
		if(PlayerPrefs.GetInt("rateus",0) == 2 && PlayerPrefs.GetInt("rateus",0) != -1)
		{
			EnableButtons(false);
			ratingDialog.SetActive(true);
			PlayerPrefs.SetInt("rateus", 0);
		}
		// Next is shown here and hidden on failure, so only a won level can move on.
		GameOverDialog.transform.FindChild("Over_NextButton").gameObject.SetActive(true);

		selectedObjective.transform.parent.gameObject.SetActive(false);
		FlyButton.gameObject.SetActive(false);
		GameOverDialog.SetActive(true);
		ResetAirCraft();
		GameConstants.isGameOver = true;
		GameConstants.isCrashed = false;
		Text_Over_Caption.text = "Level Complete";
		PlayerPrefs.Save();
		HideControls(false);
		
		Time.timeScale =0;
		
	}
	
	public void MissionFailed( )
	{
		Debug.Log("Mission Failed ");
		GameConstants.isGameOver = true;
		
		HideControls(false);
		
		
		if(CrashCamera!=null)
		{
			CrashCamera.enabled = false;
		}
		
		// Sets drag and reactivates children 1 to 4 of the root, for child 3 its first child, so
		// the aircraft's child order must match these indices.
		transform.root.rigidbody.drag = 0.055f;
		transform.root.GetChild(1).gameObject.SetActive(true);
		transform.root.GetChild(2).gameObject.SetActive(true);
		transform.root.GetChild(3).GetChild(0).gameObject.SetActive(true);
		transform.root.GetChild(4).gameObject.SetActive(true);

		
		ResetAirCraft();
		// Next stays hidden, so a failed level can only be restarted or left for the menu.
		GameOverDialog.transform.FindChild("Over_NextButton").gameObject.SetActive(false);
		GameOverDialog.SetActive(true);
		Text_Over_Caption.text = "Level Failed";
		Time.timeScale =0;
	}
	
	
	#endregion
	
	
	
	
	
	
	
	
	#region AdsCalling Methods
	/// <summary>
	/// Picks one of two branches by adShowCount and flips it; both branches only log.
	/// </summary>
	void CallingAds()
	{
		Debug.Log ("showBanner");
		if (adShowCount == 1)
		{
			
			adShowCount = 2;
			Debug.Log ("show_mopub_intersitial_end calling");
		} 
		else
		{
			
			adShowCount =1;
			Debug.Log ("Chartboost calling");
		}
		
	}

	public void CalculateGameOverCredentials()
	{
		Text_Coins.text = currentCoins.ToString();
		Text_TotalCoins.text = GameConstants.totalCoins.ToString();
		// Elapsed seconds as M:SS; 125 gives 2:05.
		Over_Text_Time.text = seconds/60 + ":" + (seconds%60).ToString("00");
	}
	
	#region Rating Button Listener Methods
	/// <summary>
	/// -1 marks the prompt as answered for good, and MissionComplete then stops counting.
	/// </summary>
	public void likeItButton_OnClickListener(GameObject sender)
	{
		PlayerPrefs.SetInt("rateus", -1);
		PlayerPrefs.Save();
		ratingDialog.SetActive(false);
		EnableButtons(true);
	}
	
	public void notNowButton_OnClickListener(GameObject sender)
	{
		ratingDialog.SetActive(false);
		EnableButtons(true);
		
		// Zero restarts the count, so the prompt returns after two more completions.
		PlayerPrefs.SetInt("rateus", 0);
		PlayerPrefs.Save();
		
	}
	#endregion
	
	/// <summary>
	/// Switches the game-over buttons off while the rating dialog is open and back on when it
	/// closes.
	/// </summary>
	public void EnableButtons(bool val)
	{
		GameOverDialog.transform.FindChild("Over_MenuButton").GetComponent<DialogButton>().SetActive(val);
		GameOverDialog.transform.FindChild("Over_RestartButton").GetComponent<DialogButton>().SetActive(val);
		if(GameOverDialog.transform.FindChild("Over_NextButton") != null)
			GameOverDialog.transform.FindChild("Over_NextButton").GetComponent<DialogButton>().SetActive(val);
	}
	
	
	
	#endregion
	
	#region Pause UI Callbacks
	
	/// <summary>
	/// Freezes time until Resume, Menu or Restart sets Time.timeScale back to 1.
	/// </summary>
	public void PauseButton_OnClick(GameObject sender)
	{
		GamePauseDialog.SetActive(true);
		PauseButton.SetActive(false);
		ScrollerBg.SetActive(false);
		pauselogo.SetActive(true);
		
		Time.timeScale =0;
	}
	
	
	public void MenuButton_OnClick(GameObject sender)
	{		
		// The time scale is restored before loading because it carries over into the next scene.
		Time.timeScale =1;
		Application.LoadLevel("main");
		GameObject.FindWithTag("hudcamera").GetComponent<TimeController>().buttonPaused.SetActive(true);
	}
	
	public void ResumeButton_OnClick(GameObject sender)
	{
		PauseButton.SetActive(true);
		ScrollerBg.SetActive (true);
		GamePauseDialog.SetActive(false);
		pauselogo.SetActive(false);
		Time.timeScale = 1;
		GameObject.FindWithTag("hudcamera").GetComponent<TimeController>().buttonPaused.SetActive(true);
	}
	
	
	/// <summary>
	/// Advances levelNo unless it is already the last, totalLevels - 1, in which case that level
	/// replays. Session state is reset, the saved coin total reloaded and currentCoins zeroed, then
	/// the Fly button reappears at the new spawn point.
	/// </summary>
	public void GameOver_NextButton_OnClick(GameObject sender)
	{	
		Time.timeScale =1;

		GameConstants.Reset ();
		GameConstants.totalCoins = PlayerPrefs.GetInt ("totalcoins");
		gameTimer.reset ();
		GameObject.FindWithTag("hudcamera").GetComponent<TimeController>().buttonPaused.SetActive(true);

		if(GameConstants.levelNo < GameConstants.totalLevels-1)
		{
			GameConstants.levelNo++;
		}

		
		if(GameConstants.isAdsEnabled)
		{
			CallingAds();
		}
		currentCoins =0;
		GameObject.Find ("Sensor").GetComponent<Sensor>().Reset();
		FlyButton.gameObject.SetActive(true);
		GameOverDialog.SetActive(false);
		HideControls(false);
		MoveToNextLevel();		
	}
	
	
	
	public void RestartButton_OnClick(GameObject sender)
	{
		GameObject.FindWithTag("hudcamera").GetComponent<TimeController>().buttonPaused.SetActive(true);
		Time.timeScale =1;
		GameConstants.Reset();
		GameConstants.totalCoins = PlayerPrefs.GetInt ("totalcoins");
		GameObject.Find ("Sensor").GetComponent<Sensor>().Reset();
		PauseButton.SetActive(true);
		ScrollerBg.SetActive (true);
		GamePauseDialog.SetActive(false);
		GameOverDialog.SetActive(false);
		
		currentCoins =0;
		
		if(GameConstants.isAdsEnabled)
		{
			CallingAds();
		}
		
		// Mission modes wait for Fly again at the level's spawn point; free mode makes the plane
		// dynamic and restarts the timer at once.
		if(GameConstants.CurrentGameMode != GameMode.FreeMode)
		{
			ResetAirCraft();
			HideControls(false);
			FlyButton.gameObject.SetActive(true);
			MoveToNextLevel();
		}
		else
		{
			ResetAirCraft();
			joyStickController.SetActive(true);
			aircraftScript.rigidbody.isKinematic = false;
			gameTimer.StartTimer();
			HideControls(true);
		}
	}
	#endregion
	#region AccessorMethods
	
	
	public int GetAltitude()
	{
		// The cast truncates toward zero, so 12.9 gives 12.
		return (int)aircraftScript.GetAltitude();
	}	
	

	public void SetEnginePower(float input)
	{
		// Both engines always receive the same input.
		LEngineScript.engineInputValue = input;
		REngineScript.engineInputValue = input;
	}
	
	public void SetFrontWingRotation(float val)
	{
		// One input drives both front surfaces and the nose wheel steering.
		FrontWingScript.wingInputValue = val;
		FrontWingScript2.wingInputValue = val;
		frontWheel.steerInputValue = val;
	}
	
	public void SetBackWingRotation(float val)
	{
		BackWingScript.wingInputValue = val;
		// The second back surface gets the negated value, so 0.5 sets 0.5 and -0.5.
		BackWingScript2.wingInputValue = -val;
	}

	//unused Now
	private bool isInBounds(Rect rect , Vector2 position)
	{
		Vector2 searchPos = new Vector2(position.x, Screen.height - position.y);
		return rect.Contains(searchPos);
	}
	
	#endregion
	#region UTILITY
	//Public so it can be used by other scripts. Utility function for level building.
	
	//Creates audio source from audioclip
	public AudioSource CreateAudioSource(AudioClip clip)
	{
		// Each call adds another AudioSource to this object; Start creates one for the ring-pass
		// clip.
		AudioSource newAudioSource = gameObject.AddComponent<AudioSource>();	//Add audio source
		newAudioSource.clip = clip;									//Assign clip
		
		newAudioSource.playOnAwake = false;		//We dont want this
		newAudioSource.loop = false;			//We dont need to loop these sounds
		// With linear rolloff, volume falls evenly with distance up to the source's max distance.
		newAudioSource.rolloffMode = AudioRolloffMode.Linear;
		newAudioSource.Stop();
		return newAudioSource;
	}

	#endregion
}

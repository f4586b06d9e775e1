/*
 * Runs the main menu. Awake turns ads on unless the saved removeads flag is 1. Start looks up
 * buttons by name and by the "Button" tag, connects their handlers, hides the locked-mission
 * dialog, starts the logo tween and adds a StoreScript. The handlers depend on fields that Start
 * sets, so they can only work after it has run. A mission button either takes the selection
 * highlight or, if that mission is locked, opens the dialog and disables every tagged button until
 * OK turns them back on.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour
{
	private DialogButton button_likeit; 
	private DialogButton button_notnow; 
	private DialogButton removeAdsButton;
	private DialogButton restoreButton;
	private AndroidJavaClass exitClass;
	private AndroidJavaObject exitClassObject;
	private GameObject lockedMissionDialog;
	private GameObject Logo;
	private GameObject selectedMission;
	private TextMesh text_cash;
	private TextMesh text_rank;
	private GameObject ButtonSoundObject;
	private SceneSwitcher sceneSwitcher;
	/// <summary>
	/// Nothing in this class changes index, so it stays 1. It forms both the unlock key prefix
	/// "l1m" and the saved level name "Level1".
	/// </summary>
	private int index=1;
	private int missionIndex=1;
	private StoreScript storeScript;
	
	void OnApplicationQuit ()
	{
			Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
		
	}
	void Awake ()
	{
		// The flag is reset every time this Awake runs, so only a saved removeads value of 1 turns
		// ads off. A missing key reads as 0 and leaves ads on.
		GameConstants.isAdsEnabled = true;

		
		if (PlayerPrefs.GetInt ("removeads", 0) == 1) {
			GameConstants.isAdsEnabled = false;
		}
		
		if (GameConstants.isAdsEnabled) {
		
			Debug.Log ("### Ads    Loaded AdNetworks");
		}		
	}
	
	void OnEnable ()
	{


		// Unity calls OnEnable before Start, so restoreButton is still null the first time. This
		// check only has an effect when the menu is enabled again later.
		if (restoreButton != null && GameConstants.isRestoreButtonDisabled ()) {
				restoreButton.gameObject.SetActive (false);
		}		
	}
	void Start ()
	{
		sceneSwitcher = GameObject.Find("SceneSwitcher").GetComponent<SceneSwitcher>();
		GameObject.Find("PlayButton").GetComponent<DialogButton>().TouchDown_Click_Event += playButton_OnClickListener;
		GameObject.Find("MoreButton").GetComponent<DialogButton>().TouchDown_Click_Event+= moreButton_OnClickListener;
		GameObject.Find("FeedbackButton").GetComponent<DialogButton>().TouchDown_Click_Event+= feedbackButton_OnClickListener;
		GameObject.Find("GameStartButton").GetComponent<DialogButton>().TouchDown_Click_Event+= GameStartButton_OnClickListener;
		GameObject.Find("StoreButton").GetComponent<DialogButton>().TouchDown_Click_Event+= storeButton_OnClickListener;
		GameObject.Find("RateusButton").GetComponent<DialogButton>().TouchDown_Click_Event+= RateusButton_OnClickListener;
		GameObject.Find("OkButton").GetComponent<DialogButton>().TouchDown_Click_Event+= lockedMissionOkButton_OnClickListener;
		// Every object tagged "Button" must carry a DialogButton. Otherwise GetComponent returns
		// null and subscribing throws.
		foreach (GameObject mission in GameObject.FindGameObjectsWithTag("Button"))
			mission.GetComponent<DialogButton>().TouchDown_Click_Event+= missionSelectionButton_OnClickListener;
		// Mission1 starts as the selection, so the first successful mission click has a previous
		// button to reset to Normal.
		selectedMission = GameObject.Find("Mission1");
		lockedMissionDialog = GameObject.Find("LockedMissionDialog");
		// GameObject.Find skips inactive objects, so the dialog must be found while it is active
		// and only then hidden.
		lockedMissionDialog.SetActive(false);
		Logo = GameObject.Find("Logo");
		
		if (GameObject.Find("RestoreButton")) {
			(restoreButton= GameObject.Find("RestoreButton").GetComponent<DialogButton>()).TouchDown_Click_Event+=RestoreButton_OnClick;
		}	
		
		if (restoreButton != null && GameConstants.isRestoreButtonDisabled()) {
			restoreButton.gameObject.SetActive (false);
		}		 

		ButtonSoundObject = GameObject.Find("ButtonSoundObject");

	
		PlayerPrefs.Save();
		
		
		
		if (Application.platform == RuntimePlatform.Android) {

			exitClass = new AndroidJavaClass ("com.unity.exitdialog.MainActivity");
			exitClassObject = exitClass.CallStatic<AndroidJavaObject> ("instance");
			exitClassObject.Call ("CreateExitDialog");
			
		}
		
		
		// Bounces the logo scale to 0.58 over 3 seconds and ping-pongs forever. Ignoring time
		// scale keeps it moving while Time.timeScale is 0.
		iTween.ScaleTo(Logo, iTween.Hash("x",0.58f,"y",0.58f ,"z",0.58f ,"time", 3f, "ignoretimescale", true, "easetype", iTween.EaseType.easeOutBounce, "looptype", iTween.LoopType.pingPong));
		iTween.Resume (Logo);
		
		
		// RestoreButton_OnClick calls into this StoreScript, so a restore click before Start
		// finishes would fail.
		storeScript = (this.gameObject).AddComponent<StoreScript>();
			
		
	}
	
	
	
	public void RestoreButton_OnClick (GameObject sender)
	{
		storeScript.RestoreProducts();
		// After a restore, the button is hidden if GameConstants now reports restoring as
		// disabled.
		restoreButton.gameObject.SetActive(!GameConstants.isRestoreButtonDisabled());
	}
	
	
	
	private void missionSelectionButton_OnClickListener (GameObject sender)
	{
		PlayButtonSound();
		
	    // Tagging holds the mission number. For mission 3 the key is "l1m3". A value of 1 means
	    // unlocked, and a missing key reads 0, which counts as locked.
	    int missionNo = sender.GetComponent<DialogButton>().Tagging;
		
		if(PlayerPrefs.GetInt("l"+index+"m"+missionNo)==1){
			// Only the level number is stored here; the chosen mission number is not saved.
			GameConstants.levelNo=index;
			selectedMission.GetComponent<DialogButton>().Normal();
			sender.GetComponent<DialogButton>().Selected();
			selectedMission=sender;
		}else{
			// The tapped button goes back to Normal so a locked mission never shows as selected.
			sender.GetComponent<DialogButton>().Normal();
			lockedMissionDialog.SetActive(true);
			// While the dialog is open, every tagged button is disabled so no other mission can be
			// picked. lockedMissionOkButton_OnClickListener re-enables them.
			GameObject[] buttons = GameObject.FindGameObjectsWithTag("Button");
			for(int i=0,count=buttons.Length;i<count;i++){
				buttons[i].gameObject.GetComponent<DialogButton>().SetActive(false);
			}
			
		}
	
	}
	
	
	
	public void lockedMissionOkButton_OnClickListener (GameObject sender)
	{
		PlayButtonSound();
		GameObject[] buttons = GameObject.FindGameObjectsWithTag("Button");
		int size=buttons.Length;
		
		lockedMissionDialog.SetActive(false);
		for(int i=0;i < size;i++){
			buttons[i].gameObject.GetComponent<DialogButton>().SetActive(true);
		}
		
		
		
	}
	
	public void RateusButton_OnClickListener (GameObject sender)
	{
		// The Android branch is empty, so on Android this button plays no sound.
		if (Application.platform == RuntimePlatform.Android) {
		
		} else {
			PlayButtonSound();
		}
	}
	
	
	void Update ()
	{
	}
	
	
	
	
	
	
	private void playButton_OnClickListener (GameObject obj)
	{
		sceneSwitcher.LoadModeSelectionScene(sceneSwitcher.GetMainMenuScene());
		PlayButtonSound();
		
	}
	
	
	private void GameStartButton_OnClickListener (GameObject sender)
	{
		PlayButtonSound();
		
		
		// Saves "Level" plus index, for example "Level1", and flushes prefs before the scene
		// change.
		PlayerPrefs.SetString("selectedLevel","Level"+index);
		PlayerPrefs.Save();
		Application.LoadLevel("WeaponSelectionScene");	
	}	
	
	
	private void storeButton_OnClickListener (GameObject sender)
	{
		sceneSwitcher.LoadWeaponSelectionScene(sceneSwitcher.GetMainMenuScene());
		PlayButtonSound();
	}	
	
	private void moreButton_OnClickListener(GameObject obj){
		PlayButtonSound();
		
	}


	
	private void feedbackButton_OnClickListener(GameObject obj){
		PlayButtonSound();
		SendFeedbackMail();
		
	}
	
	public void SendFeedbackMail(){
		
		// Gets the Java instance and then releases both Java handles. No method is called on the
		// instance in between.
		AndroidJavaClass exitClass = new AndroidJavaClass ("com.fenrevel.emailcompose.EmailActivity");
		AndroidJavaObject exitClassObject = exitClass.CallStatic<AndroidJavaObject> ("instance");
		exitClassObject.Dispose ();
		exitClass.Dispose ();
		
	}
			
	void PlayButtonSound(){
			// ButtonSoundObject must have an AudioSource attached, or every handler that plays the
			// sound throws.
			ButtonSoundObject.audio.Play();
			
		}
	
}



public class MissionLevels{
	public int[] levelValues;
	public MissionLevels ()
	{		
	}
	
	/// <summary>
	/// Returns -1 when levelValues is null. Otherwise it indexes the array directly, so an index
	/// out of range throws IndexOutOfRangeException.
	/// </summary>
	public int GetLevelValue(int index){
		if(levelValues!=null)
			return levelValues[index];
		return -1;
	}
	
}

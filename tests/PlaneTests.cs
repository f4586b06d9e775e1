/*
 * Flies the Game scene through its missions, modes, dialogs and controls with the Play host's
 * commands. Game sets the static level number and game mode before loading the scene. The static
 * helpers read a TextMesh, an object's activeInHierarchy, the plane's position, and whether one of
 * a mission's gates is still active. levelNo counts from zero while the Mission objects count from
 * one, so Game(2) plays Mission3. Tests move the plane with "move" to pass hurdles, crash or land,
 * then wait about 1.3 s for the result and check texts, saved preferences and Time.timeScale.
 */
using UnityEngine;
using Xunit;

public class PlaneTests : Play
{
	// Loads `Game` at a mission and lets its scripts start.
	void Game(int mission = 0, GameMode mode = GameMode.CareerMode)
	{
		// Both values are static and the Play constructor resets them, so they must be set here,
		// before Start loads the scene.
		GameConstants.levelNo = mission;
		GameConstants.CurrentGameMode = mode;
		Start("Game");
		Run("wait 0.1");
	}

	static string Text(string name) { return Find(name).GetComponent<TextMesh>().text; }
	static bool Active(string name) { return Find(name).activeInHierarchy; }
	static Vector3 Plane { get { return Find("Plane").transform.position; } }
	/// <summary>
	/// gate is one-based: Gate(3, 1) reads the first child of Mission3.
	/// </summary>
	static bool Gate(int mission, int gate) { return Find("Mission" + mission).transform.GetChild(gate - 1).gameObject.activeInHierarchy; }

	[Fact]
	public void CareerMissionScoresItsHurdleAndOpensTheResult()
	{
		Game();
		Run("click FlyButton");
		// FlyButton hides itself and stops the plane's rigidbody from being kinematic.
		Assert.False(Active("FlyButton"));
		Assert.False(Find("Plane").GetComponent<Rigidbody>().isKinematic);
		// Two seconds of flight followed by the hurdle at (0, 9, 10) complete the first mission,
		// so the result shows time 0:02 and 15 coins.
		Run("wait 2", "move Plane 0 9 10");
		Assert.Equal("Level Completed", Text("MissionStatsDisplayMessage"));
		Assert.Equal(1, Find("AircraftModel").GetComponent<AudioSource>().playCount);
		Run("wait 1.3");
		Assert.True(Active("GameCompleteDialog"));
		Assert.Equal("Level Complete", Text("Text_Caption"));
		// These 15 coins are also saved as totalcoins, while unlockedlevels becomes 1 and
		// LevelOpen 6.
		Assert.Equal("15", Text("Over_Text_Coins"));
		Assert.Equal("15", Text("Over_Text_Total_Earning"));
		Assert.Equal("0:02", Text("Over_Text_Time"));
		Assert.Equal(15, PlayerPrefs.GetInt("totalcoins"));
		Assert.Equal(1, PlayerPrefs.GetInt("unlockedlevels"));
		Assert.Equal(6, PlayerPrefs.GetInt("LevelOpen"));
		// Replaying it after a later mission keeps the later one unlocked.
		PlayerPrefs.SetInt("unlockedlevels", 3);
		Run("click Over_RestartButton", "wait 0.1", "click FlyButton", "move Plane 0 9 10");
		Assert.Equal("Level Completed", Text("MissionStatsDisplayMessage"));
		Assert.Equal(3, PlayerPrefs.GetInt("unlockedlevels"));
	}

	[Fact]
	public void CrashExplodesFailsAndResetsThePlane()
	{
		Game();
		// Moving to (30, 4, 0) right after launch crashes the plane. This shows the explosion and
		// the crash camera, hides the pause button and the plane body, and shows LevelFail.
		Run("click FlyButton", "move Plane 30 4 0");
		Assert.True(Active("Explosion(Clone)"));
		Assert.True(Find("CrashCamera").GetComponent<Camera>().enabled);
		Assert.Equal("Crashed", Text("MissionStatsDisplayMessage"));
		Assert.False(Active("PauseButton"));
		Assert.False(Active("Body"));
		Assert.True(Active("LevelFail"));
		Run("wait 1.3");
		// After 1.3 s the plane is back at its start (0, 0.5, -50) with its body shown, while time
		// stays stopped.
		Assert.Equal(new Vector3(0, 0.5f, -50), Plane);
		Assert.True(Active("Body"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void WrongHurdleFailsTheMission()
	{
		Game();
		// (0, 9, 20) is not the hurdle this mission accepts, so it fails. "Mission Failed" is
		// printed within the next 1.3 s, and the dialog offers no Next button.
		Run("click FlyButton", "move Plane 0 9 20");
		Assert.Equal("Level Failed", Text("MissionStatsDisplayMessage"));
		Assert.Contains("Mission Failed", Run("wait 1.3"));
		Assert.Equal(new Vector3(0, 0.5f, -50), Plane);
		Assert.True(Active("GameCompleteDialog"));
		Assert.False(Active("Over_NextButton"));
		Assert.Equal("Level Failed", Text("Text_Caption"));
		// Restart closes the dialog, shows FlyButton and sets timeScale back to 1.
		Run("click Over_RestartButton", "wait 0.1");
		Assert.False(Active("GameCompleteDialog"));
		Assert.True(Active("FlyButton"));
		Assert.Equal(1, Time.timeScale);
		// A landing before the mission's hurdles fails it too.
		Run("click FlyButton", "move Plane 0 9 0", "wait 2.1", "move Plane 0 0.5 0", "wait 2.1");
		Assert.Equal("Level Failed", Text("MissionStatsDisplayMessage"));
		Run("wait 1.3");
		Assert.True(Active("GameCompleteDialog"));
	}

	// With the Sensor's mode off, MultiSensor's wider box scores a ring alone, unless crashed.
	[Fact]
	public void MultiSensorScoresTheRingItTouchesUnlessCrashed()
	{
		Start("Game");
		// Start is used without Game, so levelNo stays 0. The sensor flag is cleared on the loaded
		// object before the 0.1 s wait lets the scripts run.
		Find("Sensor").GetComponent<Sensor>().isSensorModeEnabled = false;
		// The crash comes first, so touching the ring at (3, 9, 10) afterwards leaves it active
		// and the status stays Crashed.
		Run("wait 0.1", "click FlyButton", "move Plane 30 4 0", "move Plane 3 9 10");
		Assert.True(Find("Ring").activeSelf);
		Assert.Equal("Crashed", Text("MissionStatsDisplayMessage"));
		// After the restart the same move scores: the ring is deactivated, while Mission1's first
		// gate stays active.
		Run("wait 1.3", "click Over_RestartButton", "wait 0.1", "click FlyButton", "move Plane 3 9 10");
		Assert.Equal("Level Completed", Text("MissionStatsDisplayMessage"));
		Assert.False(Find("Ring").activeSelf);
		Assert.True(Gate(1, 1));
	}

	// Mission 3 asks for hurdles 2 and 2 in order, then a landing on the runway.
	[Fact]
	public void TakeOffLandingsAndFramesInMissionThree()
	{
		Game(2);
		// "FLight Take Off", spelled as printed, appears after 2.1 s at height 9; landing at x 100
		// then prints the failed ship landing.
		Assert.Contains("FLight Take Off", Run("click FlyButton", "move Plane 0 9 0", "wait 2.1"));
		Assert.Contains("Landing on Ship But Failed", Run("move Plane 100 0.5 0", "wait 2.1"));
		// Passing (0, 13, 10) and then (0, 9, 10) leaves Mission3's first gate active.
		Run("move Plane 0 9 0", "wait 2.1", "move Plane 0 13 10", "move Plane 0 9 10");
		Assert.True(Gate(3, 1));
		// A fresh take-off (2.6 s), the frames at z 10 and z 20, and a landing at 0.5 deactivate
		// the second gate; 1.9 s after landing the status message is still empty.
		Run("move Plane 0 9 0", "wait 2.6", "move Plane 0 9 10", "move Plane 0 9 20", "move Plane 0 0.5 0", "wait 1.9");
		Assert.False(Gate(3, 2));
		Assert.Equal("", Text("MissionStatsDisplayMessage"));
		Run("wait 0.2", "wait 1.3");
		// Mission 3 pays 50 coins, read after the further 0.2 s and 1.3 s.
		Assert.Equal("50", Text("Over_Text_Coins"));
	}

	// Mission 7's hurdles are negative: any order scores.
	[Fact]
	public void NegativeHurdlesScoreInAnyOrder()
	{
		Game(6);
		// Passing the hurdles at z 30, then 20, then 10 and landing still completes the mission,
		// paying 65 coins.
		Run("click FlyButton", "move Plane 0 9 0", "wait 2.1", "move Plane 0 9 30", "move Plane 0 9 20", "move Plane 0 9 10",
			"move Plane 0 0.5 0", "wait 2.1", "wait 1.3");
		Assert.True(Active("GameCompleteDialog"));
		Assert.Equal("65", Text("Over_Text_Coins"));
	}

	// With the MultiSensor a gate's ring and frame both score: a negative value counts once a listed entry.
	[Fact]
	public void NegativeHurdleCountsNoMoreOftenThanItsMissionListsIt()
	{
		// levelNo is set directly instead of through Game, so the sensor flag can be cleared
		// between Start and the first wait.
		GameConstants.levelNo = 6;
		Start("Game");
		Find("Sensor").GetComponent<Sensor>().isSensorModeEnabled = false;
		// At x 3.5 both a gate's ring and its frame are touched, and (3.5, 13, 10) adds another
		// touch at the z 10 gate. A payout of 65, the same as with single touches, shows that no
		// hurdle counts extra.
		Run("wait 0.1", "click FlyButton", "move Plane 3.5 9 0", "wait 2.1", "move Plane 3.5 9 10", "move Plane 3.5 13 10",
			"move Plane 3.5 9 20", "move Plane 3.5 9 30", "move Plane 3.5 0.5 0", "wait 2.1", "wait 1.3");
		Assert.True(Active("GameCompleteDialog"));
		Assert.Equal("65", Text("Over_Text_Coins"));
	}

	[Fact]
	public void PauseResumeNextRestartAndMenu()
	{
		Game();
		// PauseButton opens PauseDialog and stops time; Resume closes it and sets timeScale back
		// to 1.
		Run("click FlyButton", "click PauseButton");
		Assert.True(Active("PauseDialog"));
		Assert.Equal(0, Time.timeScale);
		Run("click Pause_ResumeButton");
		Assert.False(Active("PauseDialog"));
		Assert.Equal(1, Time.timeScale);
		// Next advances levelNo to 1 and puts the plane at (1, 0.5, -50), one unit along x from
		// the first mission's start.
		Run("move Plane 0 9 10", "wait 1.3", "click Over_NextButton");
		Assert.Equal(1, GameConstants.levelNo);
		Assert.Equal(new Vector3(1, 0.5f, -50), Plane);
		Assert.True(Active("FlyButton"));
		// After take-off, the hurdle at (0, 9, 10) clears Mission2's first gate. The pause menu's
		// Restart brings the gate back, resets the take-off flag and the plane, and keeps the 15
		// coins from mission 1.
		Run("click FlyButton", "move Plane 0 9 0", "wait 2.1", "move Plane 0 9 10");
		Assert.False(Gate(2, 1));
		Run("click PauseButton", "click Pause_RestartButton");
		Assert.True(Gate(2, 1));
		Assert.True(Active("FlyButton"));
		Assert.False(Find("Sensor").GetComponent<Sensor>().isTakeOffOnce);
		Assert.Equal(new Vector3(1, 0.5f, -50), Plane);
		Assert.Equal(15, GameConstants.totalCoins);
		// load reloads the scene, so it gets a 0.1 s wait before the pause menu's button leads to
		// the main scene.
		Run("load Game", "wait 0.1", "click FlyButton", "click PauseButton", "click Pause_MenuButton");
		Assert.Equal("main", Scene);
	}

	[Fact]
	public void CameraButtonLeverAndRadar()
	{
		Game();
		Run("click CameraButton");
		Assert.True(Find("InsideCamera").GetComponent<Camera>().enabled);
		Run("click CameraButton");
		Assert.False(Find("InsideCamera").GetComponent<Camera>().enabled);
		Engine engine = Find("LEngine").GetComponent<Engine>();
		// Dragging the lever to (80, 200) sets the left engine's input to 1.125, to two places,
		// and runs it. Dragging to (80, 100) gives the right engine 0.54 and puts the left one in
		// Starting.
		Run("drag Lever 80 200");
		Assert.Equal(1.125f, engine.engineInputValue, 2);
		Assert.Equal(Engine.EngineState.Running, engine.state);
		Run("drag Lever 80 100");
		Assert.Equal(0.54f, Find("REngine").GetComponent<Engine>().engineInputValue, 2);
		Assert.Equal(Engine.EngineState.Starting, engine.state);
		// The rotation is set directly on the transform. After the move the radar sits at height
		// 50 over the plane's x and z, and planeId turns 90 degrees about z, matching the plane's
		// 90-degree yaw.
		Find("Plane").transform.rotation = Quaternion.Euler(0, 90, 0);
		Run("move Plane 5 9 7");
		Assert.Equal(new Vector3(5, 50, 7), Find("Radar").transform.position);
		Assert.Equal(90, Find("planeId").transform.localEulerAngles.z, 1);
	}

	[Fact]
	public void FreeModeHasNoMissionsAndRestartFliesAtOnce()
	{
		Game(0, GameMode.FreeMode);
		// Free mode hides the time background and Mission1, and its Timer has started before any
		// flight.
		Assert.False(Active("TimeBg"));
		Assert.False(Active("Mission1"));
		Assert.True(Find("Timer").GetComponent<Timer>().isStarted);
		// Restart here leaves the plane at its start with a non-kinematic rigidbody and the pause
		// button shown, so no FlyButton click is needed.
		Run("click FlyButton", "move Plane 0 9 10", "click PauseButton", "click Pause_RestartButton");
		Assert.Equal(new Vector3(0, 0.5f, -50), Plane);
		Assert.False(Find("Plane").GetComponent<Rigidbody>().isKinematic);
		Assert.True(Active("PauseButton"));
	}

	[Fact]
	public void CareerCountdownFromFiveMinutes()
	{
		Game();
		Assert.Equal("5:00", Text("Text_Time"));
		// After 10 s of flight the clock reads 4:50; 290 s more brings it to 0:00 and prints
		// Overtime, and Restart puts 5:00 back.
		Run("click FlyButton", "wait 10");
		Assert.Equal("4:50", Text("Text_Time"));
		Assert.Contains("Overtime", Run("wait 290"));
		Assert.Equal("0:00", Text("Text_Time"));
		Run("click PauseButton", "click Pause_RestartButton");
		Assert.Equal("5:00", Text("Text_Time"));
	}

	[Fact]
	public void GameControllerCountsDownAndOpensItsPanels()
	{
		Game();
		// TimerText reads 299 after this second plus Game's 0.1 s wait. Moving the plane to (0, 5,
		// 90) then opens LevelComplete within 1.1 s and stops time.
		Run("wait 1");
		Assert.Equal("299", Text("TimerText"));
		Run("move Plane 0 5 90", "wait 1.1");
		Assert.True(Active("LevelComplete"));
		Assert.Equal(0, Time.timeScale);
		Run("click Next");
		Assert.Equal("Splash", Scene);
		Game();
		// With timecount set to 0.5, Overtime appears within 0.6 s; the same move then opens
		// LevelFail instead, and Retry closes it and restores timeScale.
		Find("GameController").GetComponent<GameController>().timecount = 0.5f;
		Run("wait 0.6");
		Assert.True(Active("Overtime"));
		Run("move Plane 0 5 90", "wait 1.1");
		Assert.True(Active("LevelFail"));
		Run("click Retry");
		Assert.False(Active("LevelFail"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void RatingOnTheSecondWinAndNeverAfterLikeIt()
	{
		// rateus is preset to 1 before the scene loads, and with it this win opens RatingDialog
		// and disables Next.
		PlayerPrefs.SetInt("rateus", 1);
		Game();
		Run("click FlyButton", "move Plane 0 9 10", "wait 1.3");
		Assert.True(Active("RatingDialog"));
		Assert.False(Find("Over_NextButton").GetComponent<DialogButton>().isActive);
		// The like-it button stores -1 in rateus and enables Next; the next mission's win then
		// shows the complete dialog without the rating one and leaves -1 in place.
		Run("click button_likeit");
		Assert.Equal(-1, PlayerPrefs.GetInt("rateus"));
		Assert.True(Find("Over_NextButton").GetComponent<DialogButton>().isActive);
		Run("click Over_NextButton", "click FlyButton", "move Plane 0 9 10", "move Plane 0 9 20", "wait 1.3");
		Assert.True(Active("GameCompleteDialog"));
		Assert.False(Active("RatingDialog"));
		Assert.Equal(-1, PlayerPrefs.GetInt("rateus"));
	}
}

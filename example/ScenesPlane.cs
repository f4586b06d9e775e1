/*
 * Builds the cargo-plane scene. Hud objects go through PlaneHud, which adds 100 to y so they face
 * the hud camera moved to y 100, not the world cameras at y 0. PlaneButton also gives each button
 * a box collider, and a DialogButton only when it has no tag. The method builds the plane's child
 * hierarchy, one inactive root of hurdles per mission from PlaneMissions, the runways and
 * obstacles, then the hud dialogs. It finally sets the fields of AirCraftHandler, TimeController,
 * GameController and Missions to those objects.
 */
using UnityEngine;

// The cargo-plane scene `Game`: the plane, its hud (seen by the hud camera at y 100, away from the
// world), the missions' hurdles, the runways, an obstacle and the finishing line.
public static partial class Scenes
{
	// Each mission's hurdle values (landings are no hurdles); mission 1's last one is a wrong one.
	static readonly string[] PlaneMissions = { "2,1", "1,1", "2,2", "1,1,1,1", "2,2,2,2", "-2,-2,-2,-2,-1,-1", "-1,-2,-3",
		"-2,-2,-3,-3,-1,-1", "-3,-3,-3,-3,-3", "-3,-3,-2,-2,-1" };

	static GameObject PlaneHud(string name, float x, float y, GameObject parent = null, string tag = null)
	{
		// For example, PlaneHud("time", 3, 4.5f) lands at (3, 104.5, 0).
		return Obj(name, x, 100 + y, 0, parent, tag);
	}

	static GameObject PlaneButton(string name, float x, float y, GameObject parent = null, string tag = null)
	{
		GameObject g = PlaneHud(name, x, y, parent, tag).Box();
		// Tagged buttons such as Next, Home and Retry get only the collider and their tag.
		if (tag == null) g.Add<DialogButton>();
		return g;
	}

	static void Game()
	{
		Camera hud = Cam("Hud Camera", "hudcamera");
		// Cam puts every camera at (0, 0, -10), so the hud camera is moved up afterwards to face
		// the PlaneHud objects.
		hud.transform.position = new Vector3(0, 100, -10);
		Cam("Camera", "MainCamera");
		// A disabled camera is skipped by Shell's Click, which only sends rays through enabled
		// cameras.
		Cam("InsideCamera").enabled = false;
		Camera crash = Cam("CrashCamera");

		// The root's children 1 to 4 are those MissionFailed and PlaneCollisionDetection reach by index.
		GameObject plane = Obj("Plane", 0, 0, 0, null, "Aircraft");
		// Kinematic, so physics forces don't move the plane.
		plane.Add<Rigidbody>().isKinematic = true;
		plane.Add<Aircraft>();
		// Children are appended in creation order: Dynamics 0, AircraftModel 1, Body 2, Gear 3,
		// Sensor 4, MultiSensor 5. Adding or moving a child above MultiSensor shifts the indices
		// that scripts rely on.
		GameObject dynamics = Obj("Dynamics", 0, 0, 0, plane);
		AirCraftHandler a = Obj("AircraftModel", 0, 0, 0, plane, "AircraftModel").Add<AirCraftHandler>();
		a.LEngine = Obj("LEngine", 0, 0, 0, dynamics);
		a.REngine = Obj("REngine", 0, 0, 0, dynamics);
		a.LEngine.Add<Engine>();
		a.REngine.Add<Engine>();
		GameObject[] wings = new GameObject[4];
		// Wing0 to Wing3 become FrontWing, FrontWing2, BackWing and BackWing2, in that order.
		for (int i = 0; i < 4; i++) (wings[i] = Obj("Wing" + i, 0, 0, 0, dynamics)).Add<ControlSurface>();
		a.FrontWing = wings[0];
		a.FrontWing2 = wings[1];
		a.BackWing = wings[2];
		a.BackWing2 = wings[3];
		PlaneCollisionDetection body = Obj("Body", 0, 1, 0, plane).Box(2, 1, 2, true).Add<PlaneCollisionDetection>();
		body.prefab_detonator = Obj("Explosion");
		// The Explosion object goes to EngineHost.MakePrefab as soon as it is created and set as
		// prefab_detonator.
		EngineHost.MakePrefab(body.prefab_detonator);
		Obj("WheelFront", 0, 0, 0, Obj("Gear", 0, 0, 0, plane)).Add<SteerableNosewheel>();
		Obj("Sensor", 0, 0, 0, plane).Box(1, 1, 1, true).Add<Sensor>();
		// Scores the hurdles it touches when the Sensor's isSensorModeEnabled is off; wider than the Sensor.
		Obj("MultiSensor", 0, 0, 0, plane).Box(4, 1, 1, true).Add<MultiSensor>();
		// The children were made at the origin and move with the root: Body, made at y 1, ends up
		// at (0, 1.5, -50).
		plane.transform.position = new Vector3(0, 0.5f, -50);
		a.RingpassAudioClip = new AudioClip { name = "ring" };

		// Index i serves mission i + 1 in both arrays.
		a.paths = new Transform[10];
		a.levelsArray = new Transform[10];
		GameObject hurdles = Obj("Hurdles");
		for (int i = 0; i < 10; i++)
		{
			// Each path starts one unit further along x, with the plane's height and z: Path3 is
			// at (2, 0.5, -50).
			a.paths[i] = Obj("Path" + (i + 1), i, 0.5f, -50).transform;
			GameObject mission = Obj("Mission" + (i + 1), 0, 0, 0, hurdles).Off();
			a.levelsArray[i] = mission.transform;
			// Mission 2's "1,1" gives Gate1 at z 10 and Gate2 at z 20; int.Parse also takes the
			// negative values.
			string[] values = PlaneMissions[i].Split(',');
			for (int j = 0; j < values.Length; j++)
			{
				int value = int.Parse(values[j]);
				GameObject gate = Obj("Gate" + (j + 1), 0, 10, 10 * (j + 1), mission);
				// This sets Hurdle's own int field, which hides Component.tag; the object's tag
				// stays "Hurdle", as Obj set it.
				Obj("Ring", 0, 10, 10 * (j + 1), gate, "Hurdle").Box(4, 4, 1).Add<Hurdle>().tag = value;
				// The frame sits 3 units above its ring's centre and carries the same value, so
				// touching either part reports that gate.
				GameObject frame = Obj("Frame", 0, 13, 10 * (j + 1), gate, "Hurdle");
				frame.Add<MeshCollider>().size = new Vector3(4, 2, 1);
				frame.Add<Hurdle>().tag = value;
			}
		}
		// The runway's top is at y 0 and it spans z -100 to 100, so the plane's start at z -50 and
		// the finishing line at z 90 are both over it.
		Obj("Runway", 0, -0.5f, 0, null, "Runway").Box(40, 1, 200);
		Obj("ShipRunway", 100, -0.5f, 0, null, "ShipRunway").Box(20, 1, 20);
		Obj("Tower", 30, 5, 0).Box(4, 10, 4);
		Obj("FinishingLine", 0, 5, 90, null, "FinishingLine").Box(40, 10, 1);

		PlaneButton("FlyButton", 0, 0);
		GameObject pauseButton = PlaneButton("PauseButton", 7, 4.5f);
		PlaneButton("CameraButton", 7, 3);
		a.GamePauseDialog = PlaneHud("PauseDialog", 0, 0);
		PlaneButton("Pause_MenuButton", -2, -2, a.GamePauseDialog);
		PlaneButton("Pause_ResumeButton", 0, -2, a.GamePauseDialog);
		PlaneButton("Pause_RestartButton", 2, -2, a.GamePauseDialog);
		a.pauselogo = PlaneHud("pauselogo", 0, 2, a.GamePauseDialog);
		GameObject over = PlaneHud("GameCompleteDialog", 0, 0);
		PlaneButton("Over_MenuButton", -2, -3.5f, over);
		PlaneButton("Over_RestartButton", 0, -3.5f, over);
		PlaneButton("Over_NextButton", 2, -3.5f, over);
		foreach (string text in new[] { "Over_Text_Total_Earning", "Over_Text_Coins", "Over_Text_Time", "Text_Caption" })
			PlaneHud(text, 0, 1, over).Add<TextMesh>();
		GameObject rating = PlaneHud("RatingDialog", 0, 0);
		PlaneButton("button_likeit", -1, 2, rating);
		PlaneButton("button_notnow", 1, 2, rating);
		PlaneHud("Text_Time", 0, 4.5f, PlaneHud("TimeBg", 0, 4.5f)).Add<TextMesh>();
		PlaneHud("MissionStatsDisplayMessage", 0, 1).Add<TextMesh>();
		PlaneHud("JoyStick", -6, 3);
		// The "Scroller" tag keeps DialogButton off the lever, leaving only its collider and
		// ScrollerDragScript. It sits at y 97.54, just above its background at y 97.
		PlaneHud("Lever", -6.25f, -2.46f, PlaneHud("ScrollerBg", -6.25f, -3), "Scroller").Box().Add<ScrollerDragScript>();
		Obj("Timer").Add<Timer>();
		// EventBroadcaster sits on the object named "Broadcaster", which receives the GameOver and
		// GameOverCollide messages.
		Obj("Broadcaster").Add<EventBroadcaster>();

		TimeController time = hud.gameObject.Add<TimeController>();
		time.cam = hud;
		// The pause button sits at hud (7, 4.5), which is (7, 104.5) in world space.
		time.buttonPaused = pauseButton;
		time.timeTM = PlaneHud("time", 3, 4.5f).Add<TextMesh>();
		hud.gameObject.Add<GameDialogs>();

		GameController game = Obj("GameController").Add<GameController>();
		game.timer = PlaneHud("TimerText", -3, 4.5f).Add<TextMesh>();
		game.timecount = 300;
		game.hudcamera = hud;
		game.Crashcamera = crash;
		game.pauD = a.GamePauseDialog;
		game.Overtime = PlaneHud("Overtime", 0, 3);
		game.levelcomplete = PlaneHud("LevelComplete", 0, 0).Off();
		// Both result panels start inactive, so their buttons are inactive too. Of the two objects
		// named "Home", Shell's Named picks the one under whichever panel is shown.
		PlaneButton("Next", 5, -4, game.levelcomplete, "nextbutton");
		PlaneButton("Home", -5, -4, game.levelcomplete, "homebutton");
		game.levelfail = PlaneHud("LevelFail", 0, 0).Off();
		PlaneButton("Retry", 5, -4, game.levelfail, "retrybutton");
		PlaneButton("Home", -5, -4, game.levelfail, "homebutton");

		// The planeId object is a child of the Radar, and both sit at y 50.
		Obj("planeId", 0, 50, 0, Obj("Radar", 0, 50, 0).Add<RadarController>().gameObject);
		Missions missions = Obj("Missions").Add<Missions>();
		missions.audioSource = missions.gameObject.Add<AudioSource>();
		missions.clip = new AudioClip { name = "tick" };
		missions.missionTextMesh = PlaneHud("MissionLabel", 0, -1).Add<TextMesh>();
	}
}

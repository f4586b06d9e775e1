using UnityEngine;

// The cargo levels and the parking scene. The fork lifter stands at the origin; Parking4 (the
// pick-up, at the truck's cargo) is at x 40, each drop trigger ParkingN at x 10*N, z 0.
public static partial class Scenes
{
	static void Level1() { Cargo("box", "place", 4, 1); }
	static void Level2() { Cargo("lug", "los", 5, 1); }
	static void Level3() { Cargo("car", "parked", 4, 1, 2, 5, 6); }
	static void Level4() { Cargo("bike", "parked", 6, 1, 2, 5, 6, 7, 8); }

	// A level's n items of a kind (ForkLifterTargetDetection's field names), their places, drop triggers.
	static void Cargo(string kind, string place, int n, params int[] drops)
	{
		Camera hudCam = Cam("HudCamera");
		GameObject main = Cam("MainCamera", "MainCamera").gameObject, hud = hudCam.gameObject;
		main.Add<AudioSource>();
		GameObject lifter = Obj("ForkLifter", 0, 0.5f).Box();
		lifter.Add<Rigidbody>();
		lifter.Add<Animation>();
		lifter.Add<Rotation>().enabled = false;
		ForkLifterTargetDetection f = lifter.Add<ForkLifterTargetDetection>();
		f.forklift = Obj("Forklift", 0, 0.5f, 1, lifter);
		f.parkingRef = Obj("ParkingRef", 40, 0.5f);
		f.arrow = Obj("Arrow", 40, 3);
		Obj("Ground", 0, 0, 0, null, "ground").Box(1000, 1, 1000);
		GameObject truck = Obj("truck", 0, 1, 5).Box(2, 2, 4);
		truck.Add<CarController>();
		truck.Add<Rotation>().enabled = false;
		GameObject p4 = Obj("Parking4", 40, 0.5f).Box(2, 1, 2, true);
		foreach (int d in drops)
		{
			GameObject p = Obj("Parking" + d, 10 * d, 0.5f).Box(2, 1, 2, true);
			if (drops.Length == 1) p.collider.enabled = false; // boxes, luggage: the lift turns it on
			if (kind == "bike" && d > 1) SetField(f, "parking" + d, p).Off(); // each lift shows the next one
		}
		f.arrowForkLifter = Obj("ArrowForkLifter", 0, 2, 0, lifter);
		f.arrowForkLifter.Add<TargetPod>().arrowTarget = p4;
		TargetPod1 pod1 = f.arrowForkLifter.Add<TargetPod1>();
		pod1.arrowTarget = GameObject.Find("Parking1");
		pod1.enabled = false;
		for (int i = 1; i <= n; i++)
		{
			GameObject item = SetField(f, kind + i, Obj(kind + i, 0, 1.5f, 5));
			SetField(f, place + i, Obj(place + i).Off());
			if (kind == "car") SetField(f, "rep" + i, Obj("rep" + i, 0, 1.5f, 1, lifter).Off());
			if (kind != "lug") continue;
			MoveFast fly = item.Add<MoveFast>();
			fly.Target = f.forklift.transform;
			fly.enabled = false;
		}
		GameDialogs a = main.Add<GameDialogs>(), b = hud.Add<GameDialogs>();
		foreach (string s in "success failed timesup gameover paused allBG gearpad breakpad racepad time pause".Split(' '))
			SetField(a, s, SetField(b, s, Obj(s, 6, 4).Off()));
		f.success = a.success;
		a.btn_Paused = b.btn_Paused = a.pause.Box();
		a.mission = b.mission = Obj("mission");
		TimeController t = hud.Add<TimeController>();
		t.timeTM = a.time.Add<TextMesh>();
		t.buttonPaused = a.pause;
		t.cam = hudCam;
		Missions m = Obj("Missions").Add<Missions>();
		m.audioSource = m.gameObject.Add<AudioSource>();
		m.clip = new AudioClip { name = "tick" };
		m.missionTextMesh = Obj("MissionText", 0, 0, 0, a.mission).Add<TextMesh>();
	}

	// Two cars at z -10, each driven into its trigger ParkingN (tag parkingN) at x 10*(N-1), z 0.
	static void Parking()
	{
		SwitchCamera s = Cam("MainCamera", "MainCamera").gameObject.Add<SwitchCamera>();
		s.cars = new GameObject[2];
		s.parkings = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject car = s.cars[i] = Obj("Car" + (i + 1), 10 * i, 0.5f, -10).Box();
			car.Add<Rigidbody>();
			car.Add<CarController>();
			car.Add<Rotation>();
			ParkingScript p = car.Add<ParkingScript>();
			p.parking = s.parkings[i] = Obj("Parking" + (i + 1), 10 * i, 0.5f, 0, null, "parking" + (i + 1)).Box(2, 1, 2, true);
			p.nextCar = i + 1;
			p.target = Obj("Target" + (i + 1), 10 * i, 2, -10, car).transform;
		}
	}

	static GameObject SetField(object o, string field, GameObject g)
	{
		o.GetType().GetField(field).SetValue(o, g);
		return g;
	}
}

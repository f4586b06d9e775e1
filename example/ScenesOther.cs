/*
 * Builds three scenes in code, each a static method that Scenes.Register finds by name through
 * reflection and hands to EngineHost. Each method creates objects with Obj, adds the components
 * their scripts read, and sets those scripts' public fields directly to the new objects or to new
 * named clips. Parts that should start idle are switched off, either the whole object through Off
 * or just a component's enabled flag.
 */
using UnityEngine;

// The train, the excavator and the showcase of template parts.
public static partial class Scenes
{
	static void Train()
	{
		Cam("Main Camera", "MainCamera");
		TrainMovements train = Obj("Train").Add<TrainMovements>();
		// The handle is a child of the train, so it moves with it; its Animation component is
		// added before the two clips are set.
		train.handleBase = Obj("Handle", parent: train.gameObject);
		train.handleBase.Add<Animation>();
		train.animationStart = new AnimationClip { name = "HandleStart" };
		train.animationBrake = new AnimationClip { name = "HandleBrake" };
		// The path points keep array order: Path1 at (1, 0, 0), Path2 at (1, 0, 1), Path3 at (2,
		// 0, 1).
		train.paths = new[] { Obj("Path1", 1), Obj("Path2", 1, 0, 1), Obj("Path3", 2, 0, 1) };
		// Off runs before Add<Camera>, so the camera is added to an object that is already
		// inactive.
		train.innerCam = Obj("InnerCamera", parent: train.gameObject).Off();
		train.innerCam.Add<Camera>();
	}

	static void Excavator()
	{
		GameObject excavator1 = Obj("Excavator1"), dumper = Obj("Dumper");
		// Only the first excavator gets a CarController; the dumper gets a Rigidbody, a disabled
		// controller and a disabled Rotation, so it is complete but idle.
		excavator1.Add<CarController>();
		dumper.Add<Rigidbody>();
		dumper.Add<CarController>().enabled = false;
		dumper.Add<Rotation>().enabled = false;
		VehicleController vehicles = Obj("Vehicles").Add<VehicleController>();
		vehicles.gameObject.Add<AudioListener>().enabled = false;
		vehicles.excavator1 = excavator1;
		vehicles.excavator2 = Obj("Excavator2");
		vehicles.dumper = dumper;
		// exc holds the same two objects as excavator1 and excavator2, in that order.
		vehicles.exc = new[] { excavator1, vehicles.excavator2 };
	}

	// Two cameras, as NGUI scenes have: the UI camera (its UICamera sends OnClick) alone sees the
	// inventory buttons, behind the main camera and aside; the main camera sees the rest.
	static void Showcase()
	{
		Cam("Main Camera", "MainCamera").gameObject.Add<TouchToMouse>();
		// At (100, 0, -100) and looking along z, this camera has the buttons at x 98 and 100, z
		// -50, in front of it, while they sit about 100 units to the side of the main camera.
		Obj("UI Camera", 100, 0, -100).Add<Camera>().gameObject.Add<UICamera>();
		InvDatabase items = Obj("ItemDatabase").Add<InvDatabase>();
		// Only the sword overrides the default item level range of 1 to 50, with 5 to 10.
		items.items.Add(new InvBaseItem { id16 = 1, name = "Sword", slot = InvBaseItem.Slot.Weapon, minItemLevel = 5, maxItemLevel = 10 });
		items.items.Add(new InvBaseItem { id16 = 2, name = "Shield", slot = InvBaseItem.Slot.Shield });
		items.items.Add(new InvBaseItem { id16 = 3, name = "Helmet", slot = InvBaseItem.Slot.Head });
		GameObject player = Obj("Player");
		InvEquipment equipment = player.Add<InvEquipment>();
		// Ids 1 and 2 are in the database, but 9 is not, so FindByID returns null for it.
		player.Add<EquipItems>().itemIDs = new[] { 1, 2, 9 };
		Obj("RandomItemButton", 98, 3, -50).Box().Add<EquipRandomItem>().equipment = equipment;
		UIEquipmentSlot slot = Obj("WeaponSlot", 100, 3, -50).Box().Add<UIEquipmentSlot>();
		slot.equipment = equipment;
		slot.slot = InvBaseItem.Slot.Weapon;
		slot.label = Obj("Label", parent: slot.gameObject).Add<TextMesh>();

		Obj("TimeBar").Add<GameTimer>();
		GameObject dialog = Obj("GameOverDialog");
		Obj("gameover_failed_bg", parent: dialog);
		Obj("gameover_complete_bg", parent: dialog);
		Obj("gameover_button_next", parent: dialog).Add<DialogButton>();
		// This button is inactive from the start, and its DialogButton is added after Off.
		Obj("gameover_button_restart", parent: dialog).Off().Add<DialogButton>();
		foreach (string text in new[] { "text_headshot_value", "text_reward_value", "text_target_objective", "text_total_points_value" })
			Obj(text, parent: dialog).Add<TextMesh>();
		dialog.Add<GameOverDialog>();
		Obj("RateUs").Add<RateUsOwner>();

		GameObject target = Obj("Target", 21, 0, 28);
		Obj("MoveFast").Add<MoveFast>().Target = target.transform;
		Obj("TargetPod", 26, 0, 28).Add<TargetPod>().arrowTarget = target;
		Obj("TargetPod1", 21, 0, 33).Add<TargetPod1>().arrowTarget = target;
		Obj("Weapon").Add<WeaponRotation>().transform.eulerAngles = new Vector3(30, 0, 0);
		GameObject inset = Obj("Inset");
		inset.Add<GUITexture>().pixelInset = new Rect(10, 20, 64, 32);
		inset.Add<MultiresolutionObject>();
		// DialogButton raises this event from OnMouseDown, and only while its isActive is true.
		Obj("TouchButton", 2, 3).Box().Add<DialogButton>().TouchDown_Click_Event += button => Debug.Log(button.name + " pressed");
		GameObject path = Obj("PathShow");
		path.Add<PathShow>();
		// Point1 to Point3 are children of PathShow in creation order, at x 1, 2 and 3, y -3.
		for (int i = 1; i <= 3; i++) Obj("Point" + i, i, -3, 0, path);
		Obj("Vehicle").Add<Vehicle>();
	}
}

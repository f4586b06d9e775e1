/*
 * Drives the Train, Excavator and Showcase scenes through the shared Play host. Each test starts a
 * scene, issues host commands with Run, and asserts on the printed output, on components of found
 * objects, or on the GUI draws the host records. Two helpers back the assertions: Bar turns a
 * frame count into the expected width of the time bar, and Near compares vectors within a small
 * distance. Several tests depend on timing, so the waits and the order of commands matter.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class OtherTests : Play
{
	[Fact]
	public void TrainFollowsItsPathsToTheLastAndTheInnerCameraToggles()
	{
		// The train's position is read after 1.5 s of play and again after 3.5 s; by the second
		// reading it stands at the end of its last path, (2, 0, 1).
		Start("Train");
		Assert.Contains("position (1.00, 0.00, 0.53)", Run("call Train TrainStart", "wait 1.5", "show Train"));
		Assert.Contains("position (2.00, 0.00, 1.00)", Run("wait 2", "show Train"));
		// cameraclick toggles InnerCamera: the first call activates it and the second deactivates
		// it again.
		Run("call Train cameraclick");
		Assert.True(Find("InnerCamera").activeSelf);
		Run("call Train cameraclick");
		Assert.False(Find("InnerCamera").activeSelf);
	}

	[Fact]
	public void TrainHandleStartsThenBrakesThenReleasesTheBrake()
	{
		Start("Train");
		Animation handle = Find("Handle").animation;
		// Three TrainStop calls cycle the handle. The first plays HandleStart and leaves the train
		// at z 0.03. The second plays HandleBrake forward. The third plays HandleBrake at speed -1
		// from its full length, that is backwards, and the train then reaches (1.07, 0, 1).
		Assert.Contains("position (1.00, 0.00, 0.03)", Run("call Train TrainStop", "wait 1", "show Train"));
		Assert.Equal("HandleStart", handle.playing);
		Assert.Contains("position (1.00, 0.00, 0.03)", Run("call Train TrainStop", "wait 1", "show Train"));
		Assert.Equal("HandleBrake", handle.playing);
		Assert.Equal(1f, handle["HandleBrake"].speed);
		Assert.Contains("position (1.07, 0.00, 1.00)", Run("call Train TrainStop", "wait 1", "show Train"));
		Assert.Equal("HandleBrake", handle.playing);
		Assert.Equal(-1f, handle["HandleBrake"].speed);
		Assert.Equal(handle["HandleBrake"].length, handle["HandleBrake"].time);
	}

	[Fact]
	public void ExcavatorKeepsTheChosenOneAndChangeCarFreesTheDumper()
	{
		Start("Excavator");
		// The 0.1 s wait lets the scene's scripts run before the dumper, the second excavator and
		// the listener are checked.
		Run("wait 0.1");
		GameObject dumper = Find("Dumper");
		Assert.True(dumper.rigidbody.isKinematic);
		Assert.False(Find("Excavator2").activeSelf);
		Assert.True(Find("Vehicles").GetComponent<AudioListener>().enabled);
		// ChangeCar turns the kinematic dumper into a driven car with CarController and Rotation
		// enabled; ApplyBreaks true then reports brakes on both Excavator1 and the dumper.
		Run("call Vehicles ChangeCar");
		Assert.False(dumper.rigidbody.isKinematic);
		Assert.True(dumper.GetComponent<CarController>().enabled && dumper.GetComponent<Rotation>().enabled);
		string log = Run("call Vehicles ApplyBreaks true");
		Assert.Contains("Excavator1: brakes applied", log);
		Assert.Contains("Dumper: brakes applied", log);
	}

	[Fact]
	public void InventoryEquipsTheKnownIdsRandomItemsAndTheSlotSwaps()
	{
		Start("Showcase");
		// Item ID 9 only draws a warning, and after the wait the EquipItems component is gone from
		// the player.
		Assert.Contains("Warning: Can't resolve the item ID of 9", Run("wait 0.1"));
		Assert.Null(Find("Player").GetComponent<EquipItems>());
		InvEquipment equipment = Find("Player").GetComponent<InvEquipment>();
		// The Head slot is read along with the others but not checked; the three items form the
		// before-set for the random item.
		InvBaseItem.Slot[] slots = { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Head };
		InvGameItem[] worn = slots.Select(equipment.GetItem).ToArray();
		Assert.Equal(new[] { "Sword", "Shield" }, worn.Take(2).Select(i => i.baseItem.name));
		Run("click RandomItemButton");
		// Except against the earlier items means exactly one of the three slots must hold a new
		// item after the click; its quality, cast to int, must lie in 0 to 11 and its level in its
		// base item's range.
		InvGameItem item = Assert.Single(slots.Select(equipment.GetItem).Except(worn));
		Assert.InRange((int)item.quality, 0, 11);
		Assert.InRange(item.itemLevel, item.baseItem.minItemLevel, item.baseItem.maxItemLevel);
		InvGameItem weapon = equipment.GetItem(InvBaseItem.Slot.Weapon);
		Assert.Contains("text \"" + weapon.name + "\"", Run("show Label"));
		// Clicking the filled weapon slot moves the item into the static UIItemSlot.heldItem and
		// clears the label; the second click puts the very same instance back and leaves nothing
		// held.
		Assert.Contains("text \"\"", Run("click WeaponSlot", "show Label"));
		Assert.Same(weapon, UIItemSlot.heldItem);
		Run("click WeaponSlot");
		Assert.Same(weapon, equipment.GetItem(InvBaseItem.Slot.Weapon));
		Assert.Null(UIItemSlot.heldItem);
	}

	// The time bar is 64 px wide; over a 2 s duration it loses 32 px a second. Each call runs a frame.
	static void Bar(int frames)
	{
		// Last picks the most recent draw of the timebar texture, so the width is the current
		// frame's.
		float width = EngineHost.GuiDraws.Last(d => d.texture == "GamePlay/timebar").rect.width;
		// For example, Bar(31) expects 64 - 32 * 31 / 30, about 30.93 px, within 0.01.
		Assert.InRange(width, 64 - 32 * frames / 30f - 0.01f, 64 - 32 * frames / 30f + 0.01f);
	}

	[Fact]
	public void TimeBarShrinksToNothingOverTheDurationAndIncrementAndDecrementMoveItsStart()
	{
		Start("Showcase");
		// The first wait runs before the timer starts; 31 counts the 30 frames of the last
		// one-second wait plus one frame from the calls before it.
		Run("wait 1", "call TimeBar SetTimeDuration 2", "call TimeBar StartTime", "wait 1");
		Bar(31);
		GameTimer timer = Find("TimeBar").GetComponent<GameTimer>();
		Assert.False(timer.Toggle());
		// Increment 0.5 removes 15 frames (0.5 s at 30 frames a second) from the elapsed count: 31
		// frames plus this call's frame, less 15, gives 17.
		Run("call TimeBar Increment 0.5");
		Bar(32 - 15);
		// Decrement 1 adds 30 frames: 17, plus 1 for this call, plus 30, plus 30 for the wait
		// gives 78, written as 63 elapsed frames plus the net shift of -15 + 30.
		Run("call TimeBar Decrement 1", "wait 1");
		Bar(63 + 15);
		Assert.True(timer.Toggle());
		Assert.False(timer.Toggle());
	}

	[Fact]
	public void TimeBarHoldsWhilePausedAndResumesWithoutThePausedSpan()
	{
		Start("Showcase");
		// Pause comes in the frames right after StartTime, so only one frame is counted and the
		// bar holds through the one-second wait.
		Run("call TimeBar SetTimeDuration 2", "call TimeBar StartTime", "call TimeBar Pause", "wait 1");
		Bar(1);
		// Resume's own frame plus the 30 of the wait add 31 to that 1, giving 32; the paused
		// second is left out.
		Run("call TimeBar Resume", "wait 1");
		Bar(32);
	}

	[Fact]
	public void ResultPanelShowsOneBackgroundWithRestartAndWritesItsTexts()
	{
		Start("Showcase");
		// Show true picks the completed background and the restart button; Show false swaps to the
		// failed background.
		Run("wait 0.1", "call GameOverDialog Show true");
		Assert.True(Find("gameover_complete_bg").activeSelf && Find("gameover_button_restart").activeSelf);
		Assert.False(Find("gameover_failed_bg").activeSelf);
		Run("call GameOverDialog Show false");
		Assert.False(Find("gameover_complete_bg").activeSelf);
		Assert.True(Find("gameover_failed_bg").activeSelf);
		string shown = Run("call GameOverDialog SetHeadshotText 5", "call GameOverDialog SetRewardValue 100", "call GameOverDialog SetTargetObjectiveText Kill 5",
			"call GameOverDialog SetTotalPoints 900", "show text_headshot_value", "show text_reward_value", "show text_target_objective", "show text_total_points_value");
		// The pattern is greedy but does not cross line breaks, so each show line yields its one
		// quoted text, in the order the objects were shown.
		Assert.Equal(new[] { "\"5\"", "\"100\"", "\"Kill 5\"", "\"900\"" }, Regex.Matches(shown, "\".*\"").Select(m => m.Value));
		Run("call GameOverDialog Hide");
		Assert.False(Find("GameOverDialog").activeSelf);
	}

	[Fact]
	public void RateUsDialogDrawsItselfAndRaisesTheClickedButtonsEvent()
	{
		Start("Showcase");
		Run("wait 0.1");
		// After the time bar's three draws.
		Assert.Equal(new[] { "bg_transparent", "Dialogs/Dialog_Rateus", "button ", "button " }, EngineHost.GuiDraws.Skip(3).Select(d => d.texture));
		// Both clicks are on the same row, the left button at x 242 and the right at x 482, and
		// each prints its choice last.
		Assert.EndsWith("Rate us: sure\n", Run("clickat 242 303"));
		Assert.EndsWith("Rate us: not now\n", Run("clickat 482 303"));
	}

	static void Near(Vector3 expected, Vector3 actual)
	{
		// The actual vector serves as the failure message, and the 1e-3 tolerance absorbs float
		// rounding in positions and rotated directions.
		Assert.True(Vector3.Distance(expected, actual) < 1e-3f, actual.ToString());
	}

	[Fact]
	public void SmallBehavioursMoveTurnScaleDrawTouchAndCountDamage()
	{
		Start("Showcase");
		// The screen size is set before the first wait, so every frame below runs at 1920 by 1280.
		EngineHost.SetScreen(1920, 1280);
		string shown = Run("wait 0.5", "gizmos");
		Transform fast = Find("MoveFast").transform;
		// After half a second MoveFast stands at (10.5, 0, 14) facing the unit vector (0.6, 0,
		// 0.8). TargetPod faces -x, TargetPod1 faces -z, and Weapon faces forward turned by Euler
		// (30, 15, 0).
		Near(new Vector3(10.5f, 0, 14), fast.position);
		Near(new Vector3(0.6f, 0, 0.8f), fast.rotation * Vector3.forward);
		Near(new Vector3(-1, 0, 0), Find("TargetPod").transform.rotation * Vector3.forward);
		Near(new Vector3(0, 0, -1), Find("TargetPod1").transform.rotation * Vector3.forward);
		Near(Quaternion.Euler(30, 15, 0) * Vector3.forward, Find("Weapon").transform.rotation * Vector3.forward);
		Assert.Equal("(x:20.0, y:40.0, w:128.0, h:64.0)", Find("Inset").GetComponent<GUITexture>().pixelInset.ToString());
		// The gizmos command prints the drawn lines; the last two must join (1, -3, 0) to (3, -3,
		// 0) through (2, -3, 0).
		Assert.EndsWith("line (1.00, -3.00, 0.00) -> (2.00, -3.00, 0.00)\nline (2.00, -3.00, 0.00) -> (3.00, -3.00, 0.00)\n", shown);
		// One click prints one press by default and two once the platform is Android.
		Assert.Single(Regex.Matches(Run("click TouchButton"), "pressed"));
		Assert.Equal(2, Regex.Matches(Run("platform Android", "click TouchButton"), "pressed").Count);
		// Two fingers land at once, the first on the button: the pointer is at the second.
		EngineHost.Press(Camera.main.WorldToScreenPoint(Find("TouchButton").transform.position));
		EngineHost.Press(new Vector2(10, 10));
		Assert.Single(Regex.Matches(Run("wait 0.03"), "pressed"));
		Vehicle vehicle = Find("Vehicle").GetComponent<Vehicle>();
		// DoDamage returns false on its first four calls and true on the fifth.
		Assert.Equal(new[] { false, false, false, false, true }, Enumerable.Range(0, 5).Select(i => vehicle.DoDamage()));
	}
}

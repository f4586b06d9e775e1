/*
 * Plays the cargo levels and the parking scene end to end. Each test starts a scene with Start and
 * feeds Run command strings: waits, method calls, moves, clicks, axis and drag input, key presses,
 * platform switches and loads. It then checks the objects fetched by name with Find, along with
 * Time.timeScale, PlayerPrefs and the loaded Scene. Run also returns printed output, which the
 * steering test searches.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CargoTests : Play
{
	static bool On(string name) { return Find(name).activeSelf; }

	[Fact]
	public void BriefingTypesAndHidesASecondMessageStartsCleanPlayStartsTheLevel()
	{
		Start("Level1");
		Run("wait 1");
		TextMesh label = Find("MissionText").GetComponent<TextMesh>();
		// One second into the briefing only 8 to 10 characters show, so the message is typed out
		// over time.
		Assert.InRange(label.text.Length, 8, 10);
		Run("wait 28");
		Assert.EndsWith("into the cargo plane.", label.text);
		Assert.False(label.gameObject.activeSelf);
		Assert.True(Find("Missions").GetComponent<AudioSource>().playCount > label.text.Length);
		Run("call Missions StartMissionMessage", "wait 1");
		Assert.True(label.gameObject.activeSelf);
		Assert.StartsWith("Crimin", label.text);
		Run("wait 10");
		Assert.Equal("Criminal is Breaking Out his Gang Members", label.text);
		Assert.False(label.gameObject.activeSelf);
		Run("call HudCamera Btn_Play");
		Assert.False(On("mission"));
		Assert.True(On("pause") && On("time") && On("gearpad") && On("breakpad") && On("racepad"));
		Assert.True(Find("truck").GetComponent<Rotation>().enabled);
		// Started while the briefing types, the second message takes its place.
		Run("load Level1", "wait 1", "call Missions StartMissionMessage", "wait 1");
		Assert.StartsWith("Criminal", Find("MissionText").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void TimeCountsDownAndThePauseButtonFreezesItUntilResume()
	{
		Start("Level2");
		Run("call HudCamera Btn_Play", "wait 2");
		TextMesh time = Find("time").GetComponent<TextMesh>();
		// Two seconds into play the readout shows 497/500, and three paused seconds must leave it
		// unchanged.
		Assert.Equal("497/500", time.text);
		Run("click pause", "wait 3");
		Assert.Equal("497/500", time.text);
		Assert.True(On("paused"));
		Assert.False(On("gearpad"));
		Assert.Equal(0f, Time.timeScale);
		Run("call HudCamera Btn_Resume", "wait 1");
		Assert.Equal("496/500", time.text);
		Assert.False(On("paused"));
		// On Android the Escape key pauses as well, stopping the count again.
		Run("platform Android", "key Escape", "wait 3");
		Assert.Equal("496/500", time.text);
		Assert.True(On("paused"));
		Assert.Equal(0f, Time.timeScale);
	}

	[Theory]
	[InlineData("Level1", "place", 1, 1, 1, 1)]
	[InlineData("Level2", "los", 1, 1, 1, 1, 1)]
	[InlineData("Level3", "parked", 1, 2, 5, 6)]
	[InlineData("Level4", "parked", 1, 2, 5, 6, 7, 8)]
	public void EachCargoKindIsCarriedToItsPlacesAndCompletesTheLevel(string level, string place, params int[] drops)
	{
		Start(level);
		// Each drop drives the fork lifter to x 40, then to x 10 times the drop number. For Level3
		// the drops 1, 2, 5, 6 stop at x 10, 20, 50 and 60, after which parked1 to parked4 must be
		// shown.
		foreach (int d in drops) Run("move ForkLifter 40 0.5 0", "wait 0.7", "move ForkLifter " + 10 * d + " 0.5 0", "wait 0.3");
		Run("wait 1");
		Assert.All(Enumerable.Range(1, drops.Length), i => Assert.True(On(place + i)));
		Assert.True(On("success") && On("allBG"));
		Assert.Equal(0f, Time.timeScale);
		// Winning stores the level's build index as LevelOpen and (index - 2) * 1000 as Cash, so
		// index 4 gives 2000.
		Assert.Equal(Application.loadedLevel, PlayerPrefs.GetInt("LevelOpen"));
		Assert.Equal((Application.loadedLevel - 2) * 1000, PlayerPrefs.GetInt("Cash"));
	}

	[Fact]
	public void GroundIsNotCountedTheThirdCollisionEndsTheLevelAndRestartCountsAfresh()
	{
		Start("Level1");
		// Lifting to y 5 and dropping back onto the ground must count no collision.
		Run("wait 0.1", "move ForkLifter 0 5 0", "move ForkLifter 0 0.5 0");
		Assert.Equal(0, ForkLifterTargetDetection.count);
		// Each move to z 5 counts one collision. Moving back to z 0 ends the contact, so the next
		// move counts again.
		Run("move ForkLifter 0 0.5 5", "move ForkLifter 0 0.5 0", "move ForkLifter 0 0.5 5", "move ForkLifter 0 0.5 0");
		Assert.False(On("gameover"));
		Run("move ForkLifter 0 0.5 5");
		Assert.True(On("gameover"));
		Run("call HudCamera Btn_Restart", "wait 0.1", "move ForkLifter 0 0.5 5");
		// The count starts afresh after a restart, so one collision leaves it at 1 with no
		// gameover.
		Assert.Equal(1, ForkLifterTargetDetection.count);
		Assert.False(On("gameover"));
	}

	[Fact]
	public void FirstResultDialogWinsGameOverAlwaysShowsAndTheButtonsLoad()
	{
		Start("Level3");
		// Failed arrives first and keeps success and timesup from showing. Gameover still shows,
		// and LevelOpen is never written.
		Run("call MainCamera Dia_Failed", "call MainCamera Dia_Success", "call MainCamera Dia_TimesUp", "call MainCamera Dia_GameOver");
		Assert.True(On("failed") && On("gameover"));
		Assert.False(On("success") || On("timesup"));
		Assert.False(PlayerPrefs.HasKey("LevelOpen"));
		Run("call HudCamera Btn_Restart");
		Assert.False(On("failed"));
		Run("call HudCamera Btn_Next");
		Assert.Equal("Level4", Scene);
		Run("call HudCamera Btn_Main");
		Assert.Equal("main", Scene);
	}

	[Fact]
	public void WheelTurnsWithTheAxisOnceSteeringIsOnAndSpringsBackOnRelease()
	{
		Start("Level1");
		CarController truck = Find("truck").GetComponent<CarController>();
		Run("axis Horizontal 1 0.5");
		// Steering input is ignored until play starts. After that, a full axis gives a steer of 4,
		// and the gui output reports turned 120.0.
		Assert.Equal(0f, truck.steer);
		Run("call HudCamera Btn_Play", "axis Horizontal 1 0.5");
		Assert.Equal(4f, truck.steer);
		Assert.Contains("turned 120.0", Run("gui"));
		// Clicking away from the wheel releases it, and the steer springs back to 0 within half a
		// second.
		Run("clickat 100 100", "wait 0.5");
		Assert.Equal(0f, truck.steer);
		Run("drag 120 300 40 228");
		Assert.Equal(-2.267f, truck.steer, 0.001f);
		// Pausing removes the steering wheel from the gui listing.
		Assert.DoesNotContain("steering", Run("click pause", "gui"));
	}

	[Fact]
	public void ParkedCarEasesInAndTheNextCarTakesOver()
	{
		Start("Parking");
		Run("wait 0.1");
		Assert.False(On("Car2") || On("Parking2"));
		Run("move Car1 -1 0.5 0", "wait 0.1");
		GameObject car = Find("Car1");
		// Reaching x -1 parks Car1. Its driving, rotation and parking marker switch off, Target1
		// is destroyed, ActiveCar becomes 1, and Car2 with Parking2 appears.
		Assert.False(car.GetComponent<CarController>().enabled || car.GetComponent<Rotation>().enabled || On("Parking1"));
		Assert.DoesNotContain(EngineHost.Objects, g => g.name == "Target1");
		Assert.Equal(1, PlayerPrefs.GetInt("ActiveCar"));
		Assert.True(On("Car2") && On("Parking2"));
		// The parked car then eases toward x 0: it is partway there after 0.1 s and within two
		// decimals after 3 s more.
		Assert.InRange(car.transform.position.x, -0.9f, -0.1f);
		Run("wait 3");
		Assert.Equal(0f, car.transform.position.x, 2);
	}
}

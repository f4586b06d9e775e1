/*
 * Checks the menu scenes (splash, loading, main menus, mode, mission and level selection) through
 * the same Play harness. Scenes are started and driven with Run commands such as clicks, waits,
 * key presses, platform switches and loads. The tests then check active panels, PlayerPrefs
 * values, the Scene name and printed output. Some tests seed PlayerPrefs before Start. The restore
 * test fills Billing.bought and empties it again in a finally block.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void SplashFadesInTheLogoAndLoadsMainAfterTwoSeconds()
	{
		Start("Splash");
		// After 1.1 s the logo has fully faded in. The scene is still Splash at 1.9 s and is main
		// by 2.1 s, which pins the load near two seconds.
		Run("wait 1.1");
		Assert.Equal(1f, Find("Logo").GetComponent<SpriteRenderer>().color.a);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Run("wait 0.8");
		Assert.Equal("Splash", Scene);
		Run("wait 0.2");
		Assert.Equal("main", Scene);
	}

	[Fact]
	public void LoadingPulsesItsBlocksInTurnAndLoadsMainMenuAfterFiveSeconds()
	{
		Start("Loading");
		Run("wait 0.3");
		// Block1 has grown by 0.3 s while Block2 still sits at scale 1; Block2 grows by 0.8 s.
		Assert.True(Find("Block1").transform.localScale.x > 1f);
		Assert.Equal(1f, Find("Block2").transform.localScale.x);
		Run("wait 0.5");
		Assert.True(Find("Block2").transform.localScale.x > 1f);
		// The switch to MainMenu falls between 4.9 and 5.1 s after start.
		Run("wait 4.1");
		Assert.Equal("Loading", Scene);
		Run("wait 0.2");
		Assert.Equal("MainMenu", Scene);
	}

	[Fact]
	public void MainMenuButtonsAreHitThroughTheHudCameraAndEscapeShowsTheExitMenu()
	{
		Start("main");
		// The more-apps press shows up only as the OpenURL log line, since the stub just logs the
		// address.
		Assert.Contains("OpenURL market://search?q=Allaro+-+3D+Games+Master", Run("click music", "click moreappsbutton"));
		// Each music click toggles MusicValue: the first click sets 1 and the second sets 0.
		Assert.Equal(1, PlayerPrefs.GetInt("MusicValue"));
		Run("click music", "click playbutton");
		Assert.Equal(0, PlayerPrefs.GetInt("MusicValue"));
		Assert.Equal("LevelSelection", Scene);
		Run("load main", "call playbutton Btn_Play");
		Assert.Equal("LevelSelection", Scene);
		Run("load main", "key Escape");
		Assert.True(Find("exitmenu").activeSelf);
		// After No, Escape reopens the exit menu, and Yes both loads MainMenuLive and asks to
		// quit.
		Run("click nobutton", "key Escape", "click yesbutton");
		Assert.Equal("MainMenuLive", Scene);
		Assert.True(EngineHost.QuitRequested);
	}

	[Fact]
	public void MainMenuPlaysItsSoundsBouncesTheLogoAndSwitchesPanels()
	{
		Start("MainMenu");
		// With timeScale at 0 the logo must still have shrunk after a second, so its bounce cannot
		// depend on scaled time.
		Time.timeScale = 0;
		string output = Run("wait 1", "click MoreButton", "click FeedbackButton", "click RateusButton", "click StoreButton");
		Assert.Contains("com.fenrevel.emailcompose.EmailActivity", output);
		Assert.Equal(4, Find("ButtonSoundObject").audio.playCount);
		Assert.True(Find("Logo").transform.localScale.x < 1f);
		Assert.True(Find("WeaponPanel").activeSelf);
		// On Android the freshly loaded MainMenu prints that ad networks loaded and creates the
		// exit dialog.
		output = Run("platform Android", "load MainMenu", "wait 0.1", "click PlayButton");
		Assert.Contains("Loaded AdNetworks", output);
		Assert.Contains("CreateExitDialog", output);
		Assert.True(Find("ModePanel").activeSelf);
		Assert.False(Find("MainPanel").activeSelf);
	}

	[Fact]
	public void RestoreChangesNothingUnpaidAndRestoresWhatWasBought()
	{
		Start("MainMenu");
		// With nothing bought, restore sets neither removeads nor unlocked and leaves the button
		// shown.
		Assert.Contains("queryInventoryFailedEvent  nothing bought", Run("wait 0.1", "click RestoreButton"));
		Assert.Equal(0, PlayerPrefs.GetInt("removeads") + PlayerPrefs.GetInt("unlocked"));
		Assert.True(Find("RestoreButton").activeSelf);
		// Billing.bought is static, so the finally clears it even when Run throws and later tests
		// start with nothing bought.
		Billing.bought.AddRange(new[] { "removeads", "unlockall" });
		try { Run("click RestoreButton"); }
		finally { Billing.bought.Clear(); }
		Assert.Equal(2, PlayerPrefs.GetInt("removeads") + PlayerPrefs.GetInt("unlocked"));
		Assert.False(Find("RestoreButton").activeSelf);
		// Once ads are removed, reloading MainMenu loads no ad networks and keeps the restore
		// button hidden.
		Assert.DoesNotContain("Loaded AdNetworks", Run("load MainMenu", "wait 0.1"));
		Assert.False(GameConstants.isAdsEnabled);
		Assert.False(Find("RestoreButton").activeSelf);
	}

	[Fact]
	public void AnUnlockedMissionTakesTheSelectionALockedOneShowsTheDialogUntilOk()
	{
		// Set before Start: with l1m2 and l1m3 at 1, Mission3 takes the selection from Mission2,
		// while Mission1 opens the locked dialog.
		PlayerPrefs.SetInt("l1m2", 1);
		PlayerPrefs.SetInt("l1m3", 1);
		Start("MainMenu");
		Run("wait 0.1", "click PlayButton", "click CareerModeButton", "click Mission2", "click Mission3");
		DialogButton[] missions = new[] { "Mission1", "Mission2", "Mission3" }.Select(n => Find(n).GetComponent<DialogButton>()).ToArray();
		Assert.False(missions[1].isSelected);
		Assert.True(missions[2].isSelected);
		Run("click Mission1");
		Assert.True(Find("LockedMissionDialog").activeSelf);
		// While the dialog is up every mission button is inactive, and OK makes them all active
		// again.
		Assert.All(missions, m => Assert.False(m.isActive));
		Run("click OkButton");
		Assert.False(Find("LockedMissionDialog").activeSelf);
		Assert.All(missions, m => Assert.True(m.isActive));
		Run("click GameStartButton");
		Assert.Equal("Level1", PlayerPrefs.GetString("selectedLevel"));
		Assert.Equal("WeaponSelectionScene", Scene);
	}

	[Fact]
	public void ModeSelectionStartsFreeModeOrShowsCareerLevelsOrGoesBack()
	{
		Start("MainMenu");
		Run("wait 0.1", "click PlayButton", "click FreeModeButton");
		// Free mode sets the game mode and loads Game directly, without the level panel.
		Assert.Equal(GameMode.FreeMode, GameConstants.CurrentGameMode);
		Assert.Equal("Game", Scene);
		Run("load MainMenu", "wait 0.1", "click PlayButton", "click BackButton");
		Assert.True(Find("MainPanel").activeSelf);
		Assert.False(Find("ModePanel").activeSelf);
		Run("click PlayButton", "click CareerModeButton");
		Assert.Equal(GameMode.CareerMode, GameConstants.CurrentGameMode);
		Assert.True(Find("LevelPanel").activeSelf);
	}

	[Fact]
	public void LevelSelectionOpensTheFirstLevelOnAFirstRunAndLoadsItByName()
	{
		Start("LevelSelection");
		Run("wait 0.1");
		// A first run writes LevelOpen 1. Level1 gets its collider on and its sprite off, and
		// Level2 the reverse.
		Assert.Equal(1, PlayerPrefs.GetInt("LevelOpen"));
		Assert.True(Find("Level1").GetComponent<BoxCollider>().enabled);
		Assert.False(Find("Level1").GetComponent<SpriteRenderer>().enabled);
		Assert.False(Find("Level2").GetComponent<BoxCollider>().enabled);
		Assert.True(Find("Level2").GetComponent<SpriteRenderer>().enabled);
		Run("click Level1");
		Assert.Equal("Level1", Scene);
	}

	[Fact]
	public void LevelSelectionCapsLevelOpenAtFiveAndAnyOtherHitGoesBack()
	{
		// A stored LevelOpen of 9 is cut down to 5, which enables the Game button.
		PlayerPrefs.SetInt("LevelOpen", 9);
		Start("LevelSelection");
		Run("wait 0.1");
		Assert.Equal(5, PlayerPrefs.GetInt("LevelOpen"));
		Assert.True(Find("Game").GetComponent<BoxCollider>().enabled);
		Run("click BackButton");
		Assert.Equal("main", Scene);
	}

	[Fact]
	public void SelectLevelUnlocksTheFirstLevelLoadsItASecondAfterTheClickAndGoesBack()
	{
		Start("SelectLevel");
		Run("wait 0.1");
		// SelectLevel writes levelsUnlocked 1: Lock1 hides, Lock2 shows, and Level2 gets no
		// collider at all.
		Assert.Equal(1, PlayerPrefs.GetInt("levelsUnlocked"));
		Assert.False(Find("Lock1").activeSelf);
		Assert.True(Find("Lock2").activeSelf);
		Assert.Null(Find("Level2").GetComponent<BoxCollider>());
		Run("click Level1");
		// The click shows Loading at once. It loads Level1 between 0.8 and 1 s later and stores
		// CurrentLevel 1.
		Assert.True(Find("Loading").activeSelf);
		Run("wait 0.8");
		Assert.Equal("SelectLevel", Scene);
		Run("wait 0.2");
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.Equal("Level1", Scene);
		// back leads to MainMenuLive, while BackButton and Escape lead to MainMenu.
		Run("load SelectLevel", "click back");
		Assert.Equal("MainMenuLive", Scene);
		Run("load SelectLevel", "click BackButton");
		Assert.Equal("MainMenu", Scene);
		Run("load SelectLevel", "key Escape");
		Assert.Equal("MainMenu", Scene);
	}
}

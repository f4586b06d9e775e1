using System.Linq;
using UnityEngine;

// The menu scenes: loading, main menus, mode and level selection.
public static partial class Scenes
{
	// A hud button found by its tag (named after it), seen by the hud camera.
	static GameObject HudButton(string tag, float x, float y, GameObject parent = null)
	{
		return Obj(tag, x, y, 0, parent, tag).Box();
	}

	// DialogButtons under a panel, three a row.
	static GameObject[] MenuButtons(GameObject panel, params string[] names)
	{
		return names.Select((n, i) => { GameObject g = Obj(n, i % 3 * 3 - 3, 2 - i / 3 * 3, 0, panel).Box(); g.Add<DialogButton>(); return g; }).ToArray();
	}

	static void Loading()
	{
		GameObject blocks = Obj("LoadingBlocks");
		for (int i = 1; i <= 3; i++) Obj("Block" + i, i - 2, 0, 0, blocks);
		blocks.Add<LoadingScript>();
	}

	static GameObject MainMenuLive()
	{
		MainMenuController menu = Obj("MainMenuController").Add<MainMenuController>();
		menu.hudcamera = Cam("HudCamera");
		menu.exitmenu = Obj("exitmenu").Off();
		HudButton("yesbutton", -2, 2, menu.exitmenu);
		HudButton("nobutton", 2, 2, menu.exitmenu);
		HudButton("moreappsbutton", -3, -2);
		HudButton("music", 3, -2);
		return HudButton("playbutton", 0, -2);
	}

	static void main()
	{
		MainMenuLive().Add<MainButtons>();
	}

	// MainMenuScript's panel comes first: its Start finds the level panel's buttons before
	// SceneSwitcher's Start hides that panel.
	static void MainMenu()
	{
		Cam("Camera");
		Obj("ButtonSoundObject").Add<AudioSource>();
		Obj("Logo");
		GameObject main = Obj("MainPanel"), mode = Obj("ModePanel"), level = Obj("LevelPanel");
		main.Add<MainMenuScript>();
		MenuButtons(main, "PlayButton", "MoreButton", "FeedbackButton", "RestoreButton", "StoreButton", "RateusButton");
		GameObject[] m = MenuButtons(mode, "CareerModeButton", "FreeModeButton", "BackButton");
		ModeSelection modes = mode.Add<ModeSelection>();
		modes.CareerModeButton = m[0];
		modes.FreeModeButton = m[1];
		modes.BackButton = m[2];
		GameObject[] l = MenuButtons(level, "Mission1", "Mission2", "Mission3", "GameStartButton", "OkButton");
		l[4].transform.parent = Obj("LockedMissionDialog", 0, 0, 0, level).transform;
		for (int i = 0; i < 3; i++)
		{
			l[i].tag = "Button";
			l[i].GetComponent<DialogButton>().Tagging = i + 1;
		}
		SceneSwitcher s = Obj("SceneSwitcher").Add<SceneSwitcher>();
		s.MainMenuScene = main;
		s.ModeSelectionScene = mode;
		s.LevelSelectionScene = level;
		s.WeaponSelectionScene = Obj("WeaponPanel").Off();
		s.LoadingBackground = Obj("LoadingPanel").Off();
	}

	// Level buttons named after their scenes, locked (collider off, lock sprite on).
	static void LevelSelection()
	{
		Cam("Main Camera", "MainCamera");
		LevelSelection select = Obj("LevelSelection").Add<LevelSelection>();
		select.gameObject.Add<AudioSource>();
		select.bsound = new AudioClip { name = "button" };
		select.backBtn = Obj("BackButton", 0, -3).Box();
		select.loading = Obj("Loading").Off();
		select.levels = new[] { "Level1", "Level2", "Level3", "Level4", "Game" }.Select((n, i) =>
		{
			GameObject g = Obj(n, i * 3 - 6, 1).Box();
			g.GetComponent<BoxCollider>().enabled = false;
			g.Add<SpriteRenderer>();
			return g;
		}).ToArray();
	}

	// Levels' children Level1..Level10, each with its lock as child 0.
	static void SelectLevel()
	{
		Cam("Main Camera", "MainCamera");
		SelectLevel select = Obj("SelectLevel").Add<SelectLevel>();
		select.hudcamera = Cam("HudCamera");
		select.loading = Obj("Loading").Off();
		select.levels = Obj("Levels");
		for (int i = 0; i < 10; i++)
		{
			float x = i % 5 * 3 - 6, y = 2 - i / 5 * 3;
			Obj("Lock" + (i + 1), x, y, 0, Obj("Level" + (i + 1), x, y, 0, select.levels));
		}
		Obj("BackButton", -3, -4, 0, null, "backbutton").Box();
		HudButton("back", 3, -4);
	}
}

using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh at a scene, with no saved preferences, and drives it with the
// host's commands, as a player types them; Run returns what the commands printed.
public abstract class Play : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	protected Play()
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		GameConstants.isAdsEnabled = true;
		GameConstants.isGameOver = GameConstants.isGamePaused = GameConstants.isMissionFailed = false;
		GameConstants.IsLevelCompleted = GameConstants.isCrashed = false;
		GameConstants.totalCoins = GameConstants.levelNo = 0;
		GameConstants.CurrentGameMode = GameMode.CareerMode;
		TimeController.isTimeOver = TimeController.isGamePaused = false;
		Rotation.stopsteer = true;
	}

	protected void Start(string scene)
	{
		Shell.Start(scene);
	}

	protected string Run(params string[] commands)
	{
		int from = output.GetStringBuilder().Length;
		foreach (string c in commands) Shell.Execute(c);
		return output.ToString().Substring(from);
	}

	protected static GameObject Find(string name)
	{
		return EngineHost.Objects.First(g => g.name == name);
	}

	protected static string Scene { get { return Application.loadedLevelName; } }

	public void Dispose()
	{
		Console.SetOut(console);
	}
}

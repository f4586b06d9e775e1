using System;
using UnityEngine;

// The Unity player's part: registers the build list, loads the first scene and runs typed commands.
public static class Program
{
	public static void Main(string[] args)
	{
		Shell.Start(args.Length > 0 ? args[0] : "Splash");
		string line;
		while (!Shell.Quit && (line = Console.ReadLine()) != null)
			Shell.Execute(line);
		// As the Unity player does when the application quits.
		PlayerPrefs.Save();
	}
}

using System;
using System.Reflection;
using UnityEngine;

// The build list. Scene files are not written: each scene is a static method of this class named
// after it, which builds in code the objects, names, tags, children, colliders and script fields
// that its scripts look up. A name with no method is an empty scene.
public static partial class Scenes
{
	public static readonly string[] BuildList =
	{
		"main", "LevelSelection", "Level1", "Level2", "Level3", "Level4", "Game", "Splash", "Loading",
		"MainMenu", "MainMenuLive", "SelectLevel", "Parking", "Train", "Excavator", "Showcase",
		"WeaponSelectionScene", "Level5", "Level6", "Level7", "Level8", "Level9", "Level10", "Scene6",
	};

	static bool registered;

	public static void Register()
	{
		if (registered) return;
		registered = true;
		foreach (string name in BuildList)
		{
			MethodInfo build = typeof(Scenes).GetMethod(name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
			EngineHost.Register(name, build == null ? (Action)(() => { }) : () => build.Invoke(null, null));
		}
	}

	// An object at a position, under a parent, with a tag.
	static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, string tag = null)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.position = new Vector3(x, y, z);
		if (tag != null) g.tag = tag;
		return g;
	}

	static T Add<T>(this GameObject g) where T : Component, new()
	{
		return g.AddComponent<T>();
	}

	static GameObject Box(this GameObject g, float width = 1, float height = 1, float depth = 1, bool trigger = false)
	{
		BoxCollider box = g.AddComponent<BoxCollider>();
		box.size = new Vector3(width, height, depth);
		box.isTrigger = trigger;
		return g;
	}

	static GameObject Off(this GameObject g)
	{
		g.SetActive(false);
		return g;
	}

	// An orthographic camera at the origin looking along z, as every scene's cameras are.
	static Camera Cam(string name, string tag = null)
	{
		return Obj(name, 0, 0, -10, null, tag).Add<Camera>();
	}

	static void Splash()
	{
		SpriteRenderer logo = Obj("Logo").Add<SpriteRenderer>();
		logo.color = new Color(1, 1, 1, 0);
		Obj("SplashScreen").Add<SpalshScreen>().logo = logo.gameObject;
	}
}

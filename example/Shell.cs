/*
 * Turns text lines into host actions: Start registers the scenes, resets EngineHost and loads the
 * first scene. Execute strips anything after '#', splits on whitespace, echoes the words and hands
 * them to Run, which switches on the first word. Input commands press, move, key or set axes on
 * EngineHost and advance it with Frame after each step, so scripts see each change in its own
 * frame. Named, Click and Hits find objects and their screen points; Show and Format print public
 * script fields.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

// The host's commands, one a line; each is echoed before its output. See the README for the list.
public static class Shell
{
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

	/// <summary>
	/// Read afresh on each call, so Program's loop stops after the first command that sets
	/// EngineHost.QuitRequested.
	/// </summary>
	public static bool Quit { get { return EngineHost.QuitRequested; } }

	public static void Start(string scene)
	{
		Scenes.Register();
		// Register returns at once after its first run, but Reset runs on every Start.
		EngineHost.Reset();
		if (!EngineHost.Load(scene)) Console.WriteLine("no scene " + scene);
	}

	public static void Execute(string line)
	{
		int hash = line.IndexOf('#');
		// A null separator array splits on any whitespace, and RemoveEmptyEntries drops repeated
		// blanks: "  click  PlayButton # go" becomes ["click", "PlayButton"] and is echoed as ">
		// click PlayButton".
		string[] a = (hash >= 0 ? line.Substring(0, hash) : line).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return;
		Console.WriteLine("> " + string.Join(" ", a));
		// Only parse, argument and index errors are reported as "bad command", for example a
		// missing word or an unknown key name from Enum.Parse. Any other exception reaches Main.
		try { Run(a); }
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) { Console.WriteLine("bad command: " + e.Message); }
	}

	/// <summary>
	/// Invariant culture, so "0.5" parses the same way under any system locale.
	/// </summary>
	static float F(string s) { return float.Parse(s, Inv); }

	static void Run(string[] a)
	{
		GameObject g;
		switch (a[0])
		{
			case "load": if (!EngineHost.Load(a[1])) Console.WriteLine("no scene " + a[1]); break;
			case "wait": EngineHost.Run(F(a[1])); break;
			case "click": if ((g = Named(a[1], true)) != null) Click(g, null, null); break;
			case "clickat": Click(null, new Vector2(F(a[1]), F(a[2])), null); break;
			case "drag":
				// With five or more words the drag goes between two screen points; otherwise it
				// runs from the named object's screen point to the given point.
				if (a.Length > 4) Click(null, new Vector2(F(a[1]), F(a[2])), new Vector2(F(a[3]), F(a[4])));
				else if ((g = Named(a[1], true)) != null) Click(g, null, new Vector2(F(a[2]), F(a[3])));
				break;
			case "key":
				// The key is down for one frame and up in the next.
				KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), a[1]);
				EngineHost.KeyDown(key);
				EngineHost.Frame();
				EngineHost.KeyUp(key);
				EngineHost.Frame();
				break;
			case "axis":
				// The axis keeps its value for the waited seconds, then goes back to 0.
				EngineHost.Axis(a[1], F(a[2]));
				EngineHost.Run(F(a[3]));
				EngineHost.Axis(a[1], 0f);
				break;
			case "move":
				if ((g = Named(a[1], false)) == null) break;
				g.transform.position = new Vector3(F(a[2]), F(a[3]), F(a[4]));
				EngineHost.Frame();
				break;
			case "call":
				if ((g = Named(a[1], false)) == null) break;
				// The remaining words are joined into one argument: "call Plane Fly 2.5" sends the
				// float 2.5, and "call X Say hi there" sends the string "hi there".
				if (a.Length > 3) g.SendMessage(a[2], Arg(string.Join(" ", a.Skip(3))));
				else g.SendMessage(a[2]);
				EngineHost.Frame();
				break;
			case "platform": EngineHost.Platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), a[1]); break;
			case "show": if ((g = Named(a[1], false)) != null) Show(g); break;
			case "prefs": foreach (var p in EngineHost.Prefs) Console.WriteLine(p.Key + " = " + p.Value); break;
			case "gui": foreach (GUIDraw d in EngineHost.GuiDraws) Console.WriteLine(d); break;
			case "gizmos": foreach (var l in EngineHost.GizmoLines) Console.WriteLine("line " + l.Key + " -> " + l.Value); break;
			case "scene": Console.WriteLine("scene " + Application.loadedLevelName + " (" + Application.loadedLevel + "), timeScale " + Time.timeScale.ToString(Inv)); break;
			default: Console.WriteLine("unknown command " + a[0]); break;
		}
	}

	static object Arg(string s)
	{
		bool b; int i; float f;
		if (bool.TryParse(s, out b)) return b;
		// Order matters: "true" becomes a bool, "1" an int rather than a float, "1e3" fails as an
		// int and becomes the float 1000, and anything else stays a string.
		if (int.TryParse(s, NumberStyles.Integer, Inv, out i)) return i;
		if (float.TryParse(s, NumberStyles.Float, Inv, out f)) return f;
		return s;
	}

	// The active object of that name, or, unless only active ones will do, an inactive one.
	static GameObject Named(string name, bool activeOnly)
	{
		// OrderBy on the bool puts false first, so active objects come first. The sort is stable,
		// so among them EngineHost.Objects order decides.
		GameObject g = EngineHost.Objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();
		// The same message is printed when no object of that name exists at all.
		if (g == null || (activeOnly && !g.activeInHierarchy)) { Console.WriteLine("no active object " + name); return null; }
		return g;
	}

	// Presses on the object (through the first enabled camera whose ray there hits it) or at the
	// point, drags to the second point when one is given, and releases.
	static void Click(GameObject g, Vector2? from, Vector2? to)
	{
		Vector2 at = from ?? new Vector2();
		if (g != null)
		{
			// Cameras are tried in object order, and the ray must hit g itself. A camera whose ray
			// first meets another collider, or a collider on a child of g, is passed over.
			Camera cam = EngineHost.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>())
				.FirstOrDefault(c => c != null && c.enabled && Hits(c, g));
			if (cam == null) { Console.WriteLine("no camera sees " + g.name); return; }
			at = cam.WorldToScreenPoint(g.transform.position);
		}
		EngineHost.Press(at);
		EngineHost.Frame();
		if (to.HasValue)
			for (int i = 1; i <= 5; i++)
			{
				// Five steps of one frame each: from (0, 0) to (10, 0) the pointer goes to 2, 4,
				// 6, 8 and 10. A drag takes seven frames and a click two.
				EngineHost.Move(Vector3.Lerp(at, to.Value, i / 5f));
				EngineHost.Frame();
			}
		EngineHost.Release();
		EngineHost.Frame();
	}

	static bool Hits(Camera cam, GameObject g)
	{
		RaycastHit hit;
		// Projecting the position to the screen and back gives a ray through the object's centre.
		return Physics.Raycast(cam.ScreenPointToRay(cam.WorldToScreenPoint(g.transform.position)), out hit) && hit.collider.gameObject == g;
	}

	static void Show(GameObject g)
	{
		TextMesh text = g.GetComponent<TextMesh>();
		Console.WriteLine(g.name + ": active " + g.activeInHierarchy + ", position " + g.transform.position + (text != null ? ", text \"" + text.text + "\"" : ""));
		foreach (MonoBehaviour m in g.GetComponents<MonoBehaviour>())
			foreach (FieldInfo f in m.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				Console.WriteLine("  " + m.GetType().Name + "." + f.Name + " = " + Format(f.GetValue(m)));
	}

	static string Format(object v)
	{
		// The cast makes the check use UnityEngine.Object's ==, so an object Unity counts as null
		// prints "null" instead of reading its name.
		if (v == null || (v is UnityEngine.Object && (UnityEngine.Object)v == null)) return "null";
		if (v is UnityEngine.Object) return ((UnityEngine.Object)v).name;
		// "0.###" gives 2.5 for 2.5, 1.235 for 1.23456 and 3 for 3.
		if (v is float) return ((float)v).ToString("0.###", Inv);
		// Strings are excluded because they enumerate as chars. Other collections are formatted
		// item by item, recursively, so an array of objects prints as "[Car1, Car2]".
		if (v is IEnumerable && !(v is string)) return "[" + string.Join(", ", ((IEnumerable)v).Cast<object>().Select(Format)) + "]";
		return Convert.ToString(v, Inv);
	}
}

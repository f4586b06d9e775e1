// Stand-in for the Unity player loop (no Unity code here): the frame, scene loading from the build
// list, and the few host calls (EngineHost) that a host program or a test uses to drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	internal static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<KeyValuePair<string, Action>> buildList = new List<KeyValuePair<string, Action>>();
		internal static readonly List<KeyValuePair<float, Object>> destroyQueue = new List<KeyValuePair<float, Object>>();
		internal static readonly List<KeyValuePair<float, Action>> invokes = new List<KeyValuePair<float, Action>>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static bool building, quit;
		internal static int pendingLoad = -1, frameCount;

		internal static IEnumerable<GameObject> Active() { return objects.Where(g => g.activeInHierarchy).ToList(); }

		static List<MonoBehaviour> Scripts() { return Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList(); }

		static bool Runs(MonoBehaviour m) { return m.enabled && !m.destroyed && m.gameObject.activeInHierarchy; }

		// Runs a coroutine to its next yield: null waits a frame, WaitForSeconds waits in scaled time.
		internal static void Step(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message + " in a coroutine of " + c.owner.GetType().Name + "\n" + e.StackTrace); more = false; }
			if (!more) { coroutines.Remove(c); return; }
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.frame = frameCount;
			c.resumeAt = Time.time + (wait == null ? 0f : wait.seconds);
		}

		internal static void Frame(float dt)
		{
			frameCount++;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Time.realtimeSinceStartup += dt;
			foreach (MonoBehaviour m in Scripts()) if (Runs(m) && !m.started) { m.started = true; m.Call("Start"); }
			Physics.Step();
			if (Input.down[0]) MouseDown();
			foreach (MonoBehaviour m in Scripts()) if (Runs(m) && m.started) m.Call("Update");
			foreach (KeyValuePair<float, Action> i in invokes.Where(i => i.Key <= Time.time).ToList()) { invokes.Remove(i); i.Value(); }
			foreach (Coroutine c in coroutines.ToList())
				if (coroutines.Contains(c) && !c.owner.destroyed && c.owner.gameObject.activeInHierarchy && c.frame < frameCount && c.resumeAt <= Time.time) Step(c);
			GUI.draws.Clear();
			foreach (MonoBehaviour m in Scripts()) if (Runs(m)) { GUI.angle = 0; m.Call("OnGUI"); }
			Gizmos.lines.Clear();
			foreach (MonoBehaviour m in Scripts()) m.Call("OnDrawGizmos");
			foreach (KeyValuePair<float, Object> d in destroyQueue.Where(d => d.Key <= Time.time).ToList()) { destroyQueue.Remove(d); DestroyNow(d.Value); }
			if (pendingLoad >= 0) Load(pendingLoad);
			Input.down[0] = Input.up[0] = false;
			Input.keysDown.Clear();
			Input.keysUp.Clear();
			Input.touchList = Input.touchList.Where(t => t.phase != TouchPhase.Ended).Select(t => { t.phase = TouchPhase.Stationary; return t; }).ToList();
			GUI.click = null;
		}

		// A press sends OnMouseDown to the object hit under the pointer through the enabled cameras.
		static void MouseDown()
		{
			foreach (Camera cam in Active().Select(g => g.GetComponent<Camera>()).Where(c => c != null && c.enabled).ToList())
			{
				RaycastHit hit;
				if (!Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit)) continue;
				foreach (MonoBehaviour m in hit.collider.gameObject.components.OfType<MonoBehaviour>().ToList()) m.Call("OnMouseDown");
				return;
			}
		}

		internal static void DestroyNow(Object o)
		{
			if (o == null) return;
			GameObject g = o as GameObject;
			if (g == null)
			{
				Component c = (Component)o;
				MonoBehaviour m = c as MonoBehaviour;
				if (m != null && m.enabled && m.awake && m.gameObject.activeInHierarchy) m.Call("OnDisable");
				if (m != null) m.StopAllCoroutines();
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			if (g.activeInHierarchy) g.SetActive(false);
			foreach (Transform child in g.transform.children.ToList()) DestroyNow(child.gameObject);
			foreach (Component c in g.components) c.destroyed = true;
			g.destroyed = true;
			objects.Remove(g);
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
		}

		internal static void Load(int index)
		{
			Unload();
			Application.loadedLevel = index;
			Application.loadedLevelName = buildList[index].Key;
			Time.timeSinceLevelLoad = 0;
			building = true;
			try { buildList[index].Value(); }
			finally { building = false; }
			foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToList()) g.Activate();
		}

		// Destroys the scene's objects and drops what was pending on them.
		internal static void Unload()
		{
			pendingLoad = -1;
			foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToList()) DestroyNow(g);
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			destroyQueue.Clear();
			Physics.Clear();
		}
	}

	// The host's calls, not Unity's: the build list, loading, frames, pointer, keys, axes, platform
	// and what the frame drew.
	public static class EngineHost
	{
		public const float FrameLength = 1f / 30f;

		public static void Register(string sceneName, Action build) { Engine.buildList.Add(new KeyValuePair<string, Action>(sceneName, build)); }

		// Back to a fresh start: no scene, clocks at zero, no input, the default platform and screen.
		public static void Reset()
		{
			Engine.Unload();
			Engine.quit = false;
			Time.timeScale = 1f;
			Time.time = Time.timeSinceLevelLoad = Time.realtimeSinceStartup = 0f;
			Input.held[0] = Input.down[0] = Input.up[0] = false;
			Input.keysHeld.Clear();
			Input.axes.Clear();
			Input.touchList.Clear();
			Input.mousePosition = Vector3.zero;
			Application.platform = RuntimePlatform.WindowsEditor;
			Screen.width = 960;
			Screen.height = 640;
		}

		// Loads a scene of the build list at once, by name or index; false when there is none.
		public static bool Load(string scene)
		{
			int index;
			if (!int.TryParse(scene, out index)) index = Engine.buildList.FindIndex(s => s.Key == scene);
			if (index < 0 || index >= Engine.buildList.Count) return false;
			Engine.Load(index);
			return true;
		}

		public static void Frame() { Engine.Frame(FrameLength); }

		public static void Run(float seconds)
		{
			for (int i = 0, n = Math.Max(1, (int)Math.Round(seconds / FrameLength)); i < n && !Engine.quit; i++) Frame();
		}

		static bool Mobile { get { return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer; } }

		public static void Press(Vector2 point)
		{
			Input.mousePosition = point;
			Input.held[0] = Input.down[0] = true;
			GUI.click = new Vector2(point.x, Screen.height - point.y);
			if (Mobile) Input.touchList.Add(new Touch { position = point, phase = TouchPhase.Began });
		}

		public static void Move(Vector2 point)
		{
			Input.mousePosition = point;
			Input.touchList = Input.touchList.Select(t => { t.position = point; t.phase = TouchPhase.Moved; return t; }).ToList();
		}

		public static void Release()
		{
			Input.held[0] = false;
			Input.up[0] = true;
			Input.touchList = Input.touchList.Select(t => { t.phase = TouchPhase.Ended; return t; }).ToList();
		}

		public static void KeyDown(KeyCode key) { Input.keysHeld.Add(key); Input.keysDown.Add(key); }
		public static void KeyUp(KeyCode key) { Input.keysHeld.Remove(key); Input.keysUp.Add(key); }
		public static void Axis(string axisName, float value) { Input.axes[axisName] = value; }

		public static RuntimePlatform Platform { get { return Application.platform; } set { Application.platform = value; } }
		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
		public static bool QuitRequested { get { return Engine.quit; } }

		// Every object of the scene, inactive ones too, in the order they were made.
		public static IEnumerable<GameObject> Objects { get { return Engine.objects.ToList(); } }

		// Takes an object and its children out of the scene, to be copied with Instantiate as a prefab.
		public static void MakePrefab(GameObject prefab)
		{
			Engine.objects.Remove(prefab);
			foreach (Transform child in prefab.transform.children) MakePrefab(child.gameObject);
		}

		public static IList<GUIDraw> GuiDraws { get { return GUI.draws; } }
		public static IList<KeyValuePair<Vector3, Vector3>> GizmoLines { get { return Gizmos.lines; } }
		public static IEnumerable<KeyValuePair<string, object>> Prefs { get { return PlayerPrefs.All; } }
	}
}

// Stand-in for the Unity engine's cameras, GUI, gizmos, sound, animation, text and sprites, and
// the Android bridge (no Unity code here). Nothing is drawn or heard: each records what it was asked.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// An orthographic camera: the screen maps onto a box of orthographicSize half-height.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main { get { return Engine.Active().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); } }

		float Unit { get { return orthographicSize * 2f / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Transform t = transform;
			return t.position + t.rotation * new Vector3((p.x - Screen.width / 2f) * Unit, (p.y - Screen.height / 2f) * Unit, p.z);
		}

		public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), transform.rotation * Vector3.forward); }

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3(local.x / Unit + Screen.width / 2f, local.y / Unit + Screen.height / 2f, local.z);
		}
	}

	public class AudioListener : Behaviour { }

	public enum AudioRolloffMode { Linear = 1 }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool playOnAwake = true;
		public bool loop;
		public AudioRolloffMode rolloffMode;
		public bool isPlaying;
		public int playCount;
		public string lastPlayed;

		/// <summary>
		/// isPlaying stays true until Stop, however long the clip is; Unity clears it when a clip
		/// that does not loop has ended.
		/// </summary>
		public void Play() { isPlaying = true; playCount++; lastPlayed = clip == null ? null : clip.name; }
		public void PlayOneShot(AudioClip oneShot) { playCount++; lastPlayed = oneShot == null ? null : oneShot.name; }
		public void Stop() { isPlaying = false; }
	}

	public class AnimationState
	{
		public float speed = 1f;
		public float time;
		public float length = 1f;
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public bool isPlaying;
		public string playing;
		public int playCount;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				// An unknown name gets a new state here, where Unity gives null.
				if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState();
				return s;
			}
		}

		public bool Play() { return Play(clip == null ? "" : clip.name); }
		/// <summary>
		/// Returns true for any name; Unity returns false when it cannot play the animation.
		/// </summary>
		public bool Play(string animation) { isPlaying = true; playing = animation; playCount++; return true; }
		public void Stop() { isPlaying = false; }
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public class GUIStyleState
	{
		public Texture2D background = new Texture2D { name = "background" };
	}

	public class GUIStyle
	{
		public GUIStyleState active = new GUIStyleState();
	}

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle();
	}

	// What OnGUI drew this frame: the rectangle, the texture's name and the angle it was turned by.
	public struct GUIDraw
	{
		public Rect rect;
		public string texture;
		public float angle;
		public override string ToString() { return texture + " " + rect + (angle != 0 ? " turned " + angle.ToString("0.0") : ""); }
	}

	public static class GUI
	{
		public static int depth;
		public static Color color = Color.white;
		public static GUISkin skin;
		internal static float angle;
		internal static readonly List<GUIDraw> draws = new List<GUIDraw>();
		internal static Vector2? click;

		public static void DrawTexture(Rect position, Texture image)
		{
			draws.Add(new GUIDraw { rect = position, texture = image == null ? null : image.name, angle = angle });
		}

		// True when the host clicked inside the rectangle this frame (GUI space: y runs down).
		public static bool Button(Rect position, string text)
		{
			draws.Add(new GUIDraw { rect = position, texture = "button " + text });
			// True on the frame of the press itself, where Unity's button returns true when the
			// mouse is released over it.
			return click.HasValue && position.Contains(click.Value);
		}
	}

	public static class GUIUtility
	{
		/// <summary>
		/// Only the angle is summed and the pivot is ignored, where Unity turns the GUI matrix
		/// around that point.
		/// </summary>
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { GUI.angle += angle; }
	}

	public static class Gizmos
	{
		internal static readonly List<KeyValuePair<Vector3, Vector3>> lines = new List<KeyValuePair<Vector3, Vector3>>();
		public static void DrawLine(Vector3 from, Vector3 to) { lines.Add(new KeyValuePair<Vector3, Vector3>(from, to)); }
	}

	// No device here: the Java calls are logged.
	public class AndroidJavaObject
	{
		protected readonly string className;
		public AndroidJavaObject(string className) { this.className = className; }
		public void Call(string methodName, params object[] args) { Debug.Log("Java " + className + "." + methodName + "(" + string.Join(", ", args) + ")"); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public T CallStatic<T>(string methodName, params object[] args)
		{
			Debug.Log("Java static " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className) : default(T);
		}
	}
}

// Stand-in for the Unity engine's object model (no Unity code here): objects, game objects,
// components, scripts and their lifecycle, coroutines, Invoke and messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here: any other Object, such as a component, fails
			// this cast, where Unity copies it together with its object.
			GameObject source = (GameObject)original;
			GameObject copy = source.Clone(null);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.Activate();
			return copy;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (obj != null) Engine.destroyQueue.Add(new KeyValuePair<float, Object>(Time.time + t, obj)); }

		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool activeSelfField = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return activeSelfField; } }
		public bool activeInHierarchy { get { return activeSelfField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public void SetActive(bool value)
		{
			if (value == activeSelfField) return;
			bool was = activeInHierarchy;
			if (!value) Deactivate();
			activeSelfField = value;
			if (value && !was) Activate();
		}

		// Awakes and enables the scripts of this object and its children once they are active.
		internal void Activate()
		{
			if (!activeInHierarchy || Engine.building) return;
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList()) m.Wake();
			foreach (Transform child in transform.children.ToList()) child.gameObject.Activate();
		}

		void Deactivate()
		{
			if (!activeInHierarchy || Engine.building) return;
			foreach (Transform child in transform.children.ToList()) if (child.gameObject.activeSelf) child.gameObject.Deactivate();
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList())
			{
				m.StopAllCoroutines();
				if (m.enabled && m.awake) m.Call("OnDisable");
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			MonoBehaviour m = c as MonoBehaviour;
			if (m != null && activeInHierarchy && !Engine.building) m.Wake();
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed); }
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().Where(c => !c.destroyed).ToArray(); }

		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList())
					received |= m.Call(methodName, value == null ? new object[0] : new[] { value });
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// Matches the whole name only; Unity also takes a path of names split by '/'.
		/// </summary>
		public static GameObject Find(string name) { return Engine.Active().FirstOrDefault(g => g.name == name); }
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.Active().FirstOrDefault(g => g.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Active().Where(g => g.tag == tag).ToArray(); }

		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.activeSelfField = activeSelfField;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components.Where(c => !(c is Transform))) copy.components.Add(c.CloneFor(copy));
			foreach (Transform child in transform.children.ToList()) child.gameObject.Clone(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Collider collider { get { return gameObject.collider; } }
		public Animation animation { get { return gameObject.animation; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			Collect(transform, found);
			return found.ToArray();
		}

		static void Collect<T>(Transform t, List<T> found) where T : Component
		{
			if (!t.gameObject.activeInHierarchy) return;
			found.AddRange(t.gameObject.components.OfType<T>());
			foreach (Transform child in t.children) Collect(child, found);
		}

		internal virtual Component CloneFor(GameObject owner)
		{
			// A shallow copy: fields that point at other objects or components of the copied
			// hierarchy still point at the originals, where Unity redirects such references to the
			// matching copies.
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component
	{
		bool enabledField = true;
		public bool enabled
		{
			get { return enabledField; }
			set
			{
				if (value == enabledField) return;
				enabledField = value;
				MonoBehaviour m = this as MonoBehaviour;
				if (m != null && m.awake && gameObject.activeInHierarchy) m.Call(value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
		internal int frame;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static void print(object message) { Debug.Log(message); }

		// Calls a method by name with any visibility, as Unity calls messages; false when there is none.
		internal bool Call(string methodName, params object[] args)
		{
			MethodInfo method = Find(methodName, args.Length);
			if (method == null) return false;
			object[] converted = args.Select((a, i) => Convert(a, method.GetParameters()[i].ParameterType)).ToArray();
			try { method.Invoke(this, converted); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + GetType().Name + "." + methodName + "\n" + e.InnerException.StackTrace); }
			return true;
		}

		static object Convert(object value, Type type)
		{
			return value == null || type.IsInstanceOfType(value) ? value : System.Convert.ChangeType(value, type);
		}

		MethodInfo Find(string methodName, int count)
		{
			string key = GetType().FullName + "." + methodName + "/" + count;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type t = GetType(); t != null && method == null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == count);
				methods[key] = method;
			}
			return method;
		}

		internal void Wake()
		{
			if (destroyed) return;
			if (!awake) { awake = true; Call("Awake"); }
			if (enabled && gameObject.activeInHierarchy) Call("OnEnable");
		}

		public Coroutine StartCoroutine(string methodName)
		{
			// A name with no method taking no arguments throws here, where Unity logs an error
			// instead.
			return StartCoroutine((IEnumerator)Find(methodName, 0).Invoke(this, null));
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			// Starts even when the object is inactive, where Unity refuses with an error.
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(c);
			Engine.Step(c);
			return c;
		}

		public void StopAllCoroutines() { Engine.coroutines.RemoveAll(c => c.owner == this); }

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new KeyValuePair<float, Action>(Time.time + time, () => { if (this != null) Call(methodName); }));
		}

		internal override Component CloneFor(GameObject owner)
		{
			MonoBehaviour m = (MonoBehaviour)base.CloneFor(owner);
			m.awake = m.started = false;
			return m;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

	/// <summary>
	/// Only marks the class: AddComponent here adds no required component, unlike Unity.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}

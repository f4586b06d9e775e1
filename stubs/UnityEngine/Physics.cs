// Stand-in for the Unity engine's physics (no Unity code here): box colliders (axis-aligned,
// scaled), raycasts, rigidbodies moved by their velocity, and trigger and collision messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = Vector3.one;

		public Rigidbody attachedRigidbody
		{
			get { for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.GetComponent<Rigidbody>(); if (r != null) return r; } return null; }
		}

		internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }

		/// <summary>
		/// Bounds ignore rotation, so every collider here, MeshCollider included, is an
		/// axis-aligned box of the scaled size. In Unity a BoxCollider turns with its transform and
		/// a MeshCollider follows its mesh.
		/// </summary>
		internal void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 s = transform.lossyScale;
			Vector3 c = transform.position + Vector3.Scale(s, center);
			Vector3 e = Vector3.Scale(s, size) / 2f;
			e = new Vector3(Mathf.Abs(e.x), Mathf.Abs(e.y), Mathf.Abs(e.z));
			min = c - e;
			max = c + e;
		}

		internal bool Overlaps(Collider other)
		{
			Vector3 a0, a1, b0, b1;
			Bounds(out a0, out a1);
			other.Bounds(out b0, out b1);
			return a0.x < b1.x && b0.x < a1.x && a0.y < b1.y && b0.y < a1.y && a0.z < b1.z && b0.z < a1.z;
		}

		// Distance along the ray to the box, or -1 when the ray misses it or starts inside it, as in Unity.
		internal float Hit(Ray ray)
		{
			Vector3 min, max;
			Bounds(out min, out max);
			Vector3 o0 = ray.origin;
			if (o0.x > min.x && o0.x < max.x && o0.y > min.y && o0.y < max.y && o0.z > min.z && o0.z < max.z) return -1f;
			float near = 0f, far = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Mathf.Abs(d[i]) < 1e-9f) { if (o[i] < lo[i] || o[i] > hi[i]) return -1f; continue; }
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = System.Math.Max(near, System.Math.Min(t1, t2));
				far = System.Math.Min(far, System.Math.Max(t1, t2));
			}
			return near <= far ? near : -1f;
		}
	}

	public class BoxCollider : Collider { }

	public class MeshCollider : Collider { }

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
		/// <summary>
		/// drag is never applied and there is no gravity in this stub. Unity's Rigidbody slows
		/// under drag and falls under gravity by default.
		/// </summary>
		public float drag;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
	}

	public class Collision
	{
		public Collider collider { get; private set; }
		internal Collision(Collider other) { collider = other; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		static readonly HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit, float.MaxValue); }

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			Ray ray = new Ray(origin, direction);
			hit = new RaycastHit();
			float best = float.MaxValue;
			foreach (Collider c in Live())
			{
				float d = c.Hit(ray);
				if (d >= 0 && d <= distance && d < best) { best = d; hit = new RaycastHit { collider = c }; }
			}
			return hit.collider != null;
		}

		static List<Collider> Live() { return Engine.objects.SelectMany(g => g.components.OfType<Collider>()).Where(c => c.Live).ToList(); }

		internal static void Clear() { touching.Clear(); }

		// Moves free bodies by their velocity, then reports the pairs that began to overlap.
		internal static void Step()
		{
			foreach (Rigidbody r in Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
				if (!r.isKinematic) r.position += r.velocity * Time.deltaTime;
			List<Collider> live = Live();
			List<KeyValuePair<Collider, Collider>> now = new List<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
				{
					Rigidbody ra = live[i].attachedRigidbody, rb = live[j].attachedRigidbody;
					if ((ra != null || rb != null) && ra != rb && live[i].Overlaps(live[j])) now.Add(new KeyValuePair<Collider, Collider>(live[i], live[j]));
				}
			List<KeyValuePair<Collider, Collider>> began = now.Where(p => !touching.Contains(p)).ToList();
			touching.Clear();
			touching.UnionWith(now);
			foreach (KeyValuePair<Collider, Collider> p in began)
			{
				bool trigger = p.Key.isTrigger || p.Value.isTrigger;
				Report(p.Key, p.Value, trigger);
				Report(p.Value, p.Key, trigger);
			}
		}

		/// <summary>
		/// Only enter messages are ever sent here. Unity also sends the stay and exit messages for
		/// triggers and collisions.
		/// </summary>
		static void Report(Collider self, Collider other, bool trigger)
		{
			if (!self.Live) return;
			object arg = trigger ? (object)other : new Collision(other);
			string message = trigger ? "OnTriggerEnter" : "OnCollisionEnter";
			List<GameObject> receivers = new List<GameObject> { self.gameObject };
			Rigidbody body = self.attachedRigidbody;
			if (body != null && body.gameObject != self.gameObject) receivers.Add(body.gameObject);
			foreach (GameObject g in receivers)
				foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList()) m.Call(message, arg);
		}
	}
}

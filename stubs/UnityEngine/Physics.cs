// Stand-in for the Unity engine (host): physics - raycasts and overlaps against collider bounds, a simple AABB rigidbody step with collision and trigger messages, layers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64 }

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public float distance { get; internal set; }
		public Collider collider { get; internal set; }
	}

	public class Collision
	{
		internal Collision(Collider other) { collider = other; }
		public Collider collider { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 extents { get { return size * 0.5f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
		internal static Bounds MinMax(Vector3 lo, Vector3 hi) { return new Bounds((lo + hi) * 0.5f, hi - lo); }
		internal Vector3 Closest(Vector3 p) { return Vector3.Max(min, Vector3.Min(max, p)); }

		internal bool Touches(Bounds b, float eps)
		{
			Vector3 a0 = min, a1 = max, b0 = b.min, b1 = b.max;
			return a0.x <= b1.x + eps && b0.x <= a1.x + eps && a0.y <= b1.y + eps && b0.y <= a1.y + eps && a0.z <= b1.z + eps && b0.z <= a1.z + eps;
		}

		// Slab test; a ray starting inside the box does not hit it.
		internal bool Ray(Vector3 o, Vector3 d, out float t)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] O = { o.x, o.y, o.z }, D = { d.x, d.y, d.z }, L = { min.x, min.y, min.z }, H = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (D[i] == 0) { if (O[i] < L[i] || O[i] > H[i]) { t = 0; return false; } continue; }
				float a = (L[i] - O[i]) / D[i], b = (H[i] - O[i]) / D[i];
				near = Mathf.Max(near, Mathf.Min(a, b)); far = Mathf.Min(far, Mathf.Max(a, b));
			}
			t = near;
			return near >= 0 && near <= far;
		}
	}

	public struct LayerMask
	{
		/// <summary>
		/// This starts empty, so NameToLayer returns -1 for every name, even Unity's built-in ones
		/// such as Default, until the host calls SetLayerNames.
		/// </summary>
		static string[] names = new string[0];
		int mask;
		public static implicit operator int(LayerMask mask) { return mask.mask; }
		public static implicit operator LayerMask(int intVal) { return new LayerMask { mask = intVal }; }
		public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }
		// Host: the project's layer table, index = layer number.
		public static void SetLayerNames(params string[] layerNames) { names = layerNames; }
	}

	public static class Physics
	{
		const int DefaultRaycastLayers = ~(1 << 2), AllLayers = -1;
		const float Skin = 0.01f, Friction = 0.6f;
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Raycast(ray.origin, ray.direction, out hitInfo, distance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask) { return Raycast(ray.origin, ray.direction, out hitInfo, distance, layerMask); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) { return Raycast(origin, direction, out hitInfo, distance, DefaultRaycastLayers); }

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			var hits = Cast(origin, direction, distance, layerMask);
			hitInfo = hits.FirstOrDefault();
			return hits.Count > 0;
		}

		public static RaycastHit[] RaycastAll(Ray ray) { return Cast(ray.origin, ray.direction, Mathf.Infinity, DefaultRaycastLayers).ToArray(); }

		public static Collider[] OverlapSphere(Vector3 position, float radius) { return OverlapSphere(position, radius, AllLayers); }

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			return Colliders(layerMask).Where(c => (c.bounds.Closest(position) - position).sqrMagnitude <= radius * radius).ToArray();
		}

		static IEnumerable<Collider> Colliders(int mask) { return Engine.All<Collider>().Where(c => c.enabled && (mask & 1 << c.gameObject.layer) != 0); }

		static List<RaycastHit> Cast(Vector3 origin, Vector3 direction, float distance, int mask)
		{
			var d = direction.normalized;
			var hits = new List<RaycastHit>();
			foreach (var c in Colliders(mask))
				if (c.bounds.Ray(origin, d, out float t) && t <= distance) hits.Add(new RaycastHit { point = origin + d * t, distance = t, collider = c });
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits;
		}

		// One fixed step: integrate bodies, stand them on static colliders below, send contact messages, then stop their fall.
		internal static void Simulate(float dt)
		{
			var cols = Engine.All<Collider>().Where(c => c.enabled).ToArray();
			var body = cols.Select(c => c.Body).ToArray();
			var moving = Engine.All<Rigidbody>().Where(r => !r.isKinematic).ToList();
			var before = cols.Select((c, i) => body[i] != null && !body[i].isKinematic ? c.bounds.min.y : 0).ToArray();
			foreach (var r in moving) r.Step(dt);
			var box = cols.Select(c => c.bounds).ToArray();
			var landed = new List<Rigidbody>();
			// Only vertical overlap with a static or kinematic collider below is resolved, by
			// lifting the body onto its top. Unlike Unity, bodies are not pushed out sideways, so
			// they can pass through walls, and two dynamic bodies pass through each other and get
			// only the contact messages.
			foreach (var r in moving)
			{
				float lift = 0;
				for (int i = 0; i < cols.Length; i++)
				{
					if (body[i] != r || cols[i].isTrigger) continue;
					for (int j = 0; j < cols.Length; j++)
					{
						if (cols[j].isTrigger || (body[j] != null && !body[j].isKinematic)) continue;
						Bounds a = box[i], s = box[j];
						float top = s.max.y;
						if (a.min.x < s.max.x && s.min.x < a.max.x && a.min.z < s.max.z && s.min.z < a.max.z && a.min.y < top
							&& (before[i] >= top - 0.05f || a.center.y >= top)) lift = Mathf.Max(lift, top - a.min.y);
					}
				}
				if (lift <= 0) continue;
				r.transform.position += Vector3.up * lift;
				for (int i = 0; i < cols.Length; i++) if (body[i] == r) box[i] = cols[i].bounds;
				landed.Add(r);
			}
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < cols.Length; i++)
				for (int j = i + 1; j < cols.Length; j++)
				{
					Rigidbody a = body[i], b = body[j];
					if (a == null && b == null || a == (object)b) continue;
					bool trigger = cols[i].isTrigger || cols[j].isTrigger;
					if (!trigger && !(a != null && !a.isKinematic || b != null && !b.isKinematic)) continue;
					if (box[i].Touches(box[j], Skin)) now.Add((cols[i], cols[j]));
				}
			foreach (var p in now)
				Contact(p, contacts.Contains(p) || contacts.Contains((p.Item2, p.Item1)) ? "Stay" : "Enter");
			foreach (var p in contacts)
				if (!now.Contains(p) && !now.Contains((p.Item2, p.Item1)) && Alive(p.Item1) && Alive(p.Item2)) Contact(p, "Exit");
			contacts = now;
			// A landed body that was falling loses all vertical speed, and its horizontal speed is
			// cut by Friction times the fall speed. For example, a fall speed of 5 gives a cut of
			// 3, so a sideways speed of 2 stops completely. There is no bounce and no physic
			// material, unlike Unity.
			foreach (var r in landed)
			{
				var v = r.velocity;
				if (v.y >= 0) continue;
				var h = new Vector3(v.x, 0, v.z);
				float m = h.magnitude, cut = Friction * -v.y;
				r.velocity = m <= cut ? Vector3.zero : h * ((m - cut) / m);
			}
		}

		static bool Alive(Collider c) { return c && c.enabled && c.gameObject.activeInHierarchy; }

		static void Contact((Collider, Collider) p, string phase)
		{
			var (a, b) = p;
			if (a.isTrigger || b.isTrigger)
			{
				a.gameObject.SendMessage("OnTrigger" + phase, b, SendMessageOptions.DontRequireReceiver);
				b.gameObject.SendMessage("OnTrigger" + phase, a, SendMessageOptions.DontRequireReceiver);
				return;
			}
			Target(a).SendMessage("OnCollision" + phase, new Collision(b), SendMessageOptions.DontRequireReceiver);
			Target(b).SendMessage("OnCollision" + phase, new Collision(a), SendMessageOptions.DontRequireReceiver);
		}

		static GameObject Target(Collider c) { var r = c.Body; return r != null ? r.gameObject : c.gameObject; }

		internal static void ResetState()
		{
			gravity = new Vector3(0, -9.81f, 0);
			contacts.Clear();
		}
	}
}

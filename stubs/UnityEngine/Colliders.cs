// Stand-in for the Unity engine (host): colliders as world-space bounding boxes for the simple physics.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

		public Vector3 ClosestPointOnBounds(Vector3 position) { return bounds.Closest(position); }

		// The rigidbody on this object or the nearest parent.
		internal Rigidbody Body
		{
			get
			{
				for (var t = transform; t != null; t = t.parent) { var r = t.GetComponent<Rigidbody>(); if (r != null) return r; }
				return null;
			}
		}

		// World box around a local box turned and scaled by the transform.
		protected Bounds Box(Vector3 center, Vector3 size)
		{
			Vector3 lo = Vector3.one * float.PositiveInfinity, hi = -lo;
			for (int i = 0; i < 8; i++)
			{
				var p = transform.TransformPoint(center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) * 2 - 1, (i & 2) - 1, (i & 4) / 2 - 1)));
				lo = Vector3.Min(lo, p); hi = Vector3.Max(hi, p);
			}
			return Bounds.MinMax(lo, hi);
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		public override Bounds bounds { get { return Box(center, size); } }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;

		public override Bounds bounds
		{
			get
			{
				var s = transform.lossyScale;
				float r = radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
				return new Bounds(transform.TransformPoint(center), Vector3.one * r * 2);
			}
		}
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, height = 2;
		public int direction = 1;

		public override Bounds bounds
		{
			get
			{
				float d = radius * 2, h = Mathf.Max(height, d);
				return Box(center, new Vector3(direction == 0 ? h : d, direction == 1 ? h : d, direction == 2 ? h : d));
			}
		}
	}

	// The flat terrain's surface over its size, from the transform corner.
	public class TerrainCollider : Collider
	{
		public override Bounds bounds
		{
			get
			{
				var t = GetComponent<Terrain>();
				if (t == null) return base.bounds;
				var p = transform.position;
				var lo = new Vector3(p.x, t.SampleHeight(p), p.z);
				return Bounds.MinMax(lo, lo + new Vector3(t.size.x, 0, t.size.z));
			}
		}
	}
}

// Stand-in for the Unity engine (host): the base of engine objects - name, == null after Destroy, Instantiate, Find.
using System;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }
		public HideFlags hideFlags { get; set; }

		/// <summary>
		/// Gives the bare type name, as "Cube (GameObject)", unlike Unity, which writes the full
		/// type name, as "Cube (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		internal Object Copy()
		{
			var o = (Object)MemberwiseClone();
			o.destroyed = false;
			o.name = name + "(Clone)";
			return o;
		}

		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static implicit operator bool(Object exists) { return !Dead(exists); }

		public static bool operator ==(Object x, Object y)
		{
			if (ReferenceEquals(x, y)) return true;
			if (ReferenceEquals(y, null)) return x.destroyed;
			if (ReferenceEquals(x, null)) return y.destroyed;
			return false;
		}

		public static bool operator !=(Object x, Object y) { return !(x == y); }

		public static void Destroy(Object obj)
		{
			if (!Dead(obj)) Engine.doomed.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			var g = target as GameObject ?? (target as Component)?.gameObject;
			if (g != null) g.keep = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (var g in Engine.objects)
			{
				if (!g.Live) continue;
				if (type.IsInstanceOfType(g)) return g;
				foreach (var c in g.comps) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		public static Object Instantiate(Object original) { return Engine.Clone(original, null, Quaternion.identity); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone(original, position, rotation);
		}
	}
}

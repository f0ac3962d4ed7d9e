// Stand-in for the Unity engine (host): GameObject - components, active state through the hierarchy, tags, Find, messages.
using System;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// GameObject keeps its components in comps, with its Transform first, and registers itself
	/// with Engine when it is made. activeInHierarchy is found by walking up the parents. Live and
	/// Running add the destroyed, prefab-asset and pending-build checks that Engine relies on.
	/// </summary>
	public sealed class GameObject : Object
	{
		internal readonly System.Collections.Generic.List<Component> comps = new System.Collections.Generic.List<Component>();
		internal bool self = true, pending, asset, keep;
		readonly Transform tr;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			tr = new Transform { go = this };
			comps.Add(tr);
			Engine.Register(this);
		}

		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any string is taken as a tag here, and CompareTag and FindWithTag only compare strings,
		/// whereas Unity rejects tags missing from its tag list and FindWithTag throws for them.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public bool activeSelf { get { return self; } }

		public bool activeInHierarchy
		{
			get
			{
				for (var t = tr; t != null; t = t.p) if (!t.go.self) return false;
				return true;
			}
		}

		internal bool IsAsset { get { return tr.root.go.asset; } }
		internal bool Live { get { return !destroyed && activeInHierarchy && !IsAsset; } }
		internal bool Running { get { return !pending && Live; } }

		public void SetActive(bool value)
		{
			if (self == value) return;
			self = value;
			Engine.Refresh(this);
		}

		public bool CompareTag(string tag) { return this.tag == tag; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			var c = Add(componentType);
			if (c is MonoBehaviour b && Running) Engine.Wake(b);
			return c;
		}

		internal Component Add(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			comps.Add(c);
			if (c is MonoBehaviour b) Engine.behaviours.Add(b);
			return c;
		}

		public Component GetComponent(Type type) { return comps.FirstOrDefault(type.IsInstanceOfType); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() where T : Component { return comps.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() where T : Component { return GetComponentsInChildren<T>().FirstOrDefault(); }

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component
		{
			return tr.Tree().Where(t => includeInactive || t.go.activeInHierarchy).SelectMany(t => t.go.comps.OfType<T>()).ToArray();
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public void SendMessage(string methodName) { Engine.SendMessage(this, methodName, false, null, SendMessageOptions.RequireReceiver, false); }
		public void SendMessage(string methodName, SendMessageOptions options) { Engine.SendMessage(this, methodName, false, null, options, false); }
		public void SendMessage(string methodName, object value) { Engine.SendMessage(this, methodName, true, value, SendMessageOptions.RequireReceiver, false); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Engine.SendMessage(this, methodName, true, value, options, false); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { Engine.SendMessage(this, methodName, false, null, options, true); }

		// By name among active objects; "a/b" finds child b of an object named a.
		public static GameObject Find(string name)
		{
			var parts = name.TrimStart('/').Split(new[] { '/' }, 2);
			foreach (var g in Engine.objects)
			{
				if (g.name != parts[0] || !g.Live) continue;
				var t = parts.Length == 1 ? g.transform : g.transform.Find(parts[1]);
				if (t != null && t.go.Live) return t.go;
			}
			return null;
		}

		public static GameObject FindWithTag(string tag) { return Engine.objects.FirstOrDefault(g => g.tag == tag && g.Live); }
	}
}

// Stand-in for the Unity engine (host): the host contract - frame loop, messages, coroutines, invokes, destruction, copies, builds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class Engine
	{
		public static float FrameDelta = 1f / 30;
		public static Action<string> Log = Console.WriteLine;
		public static bool QuitRequested { get; private set; }
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Object> doomed = new List<Object>();
		static readonly List<GameObject> pending = new List<GameObject>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static readonly object nextFrame = new object();
		static List<Action> posts = new List<Action>();
		static int building;
		static double fixedAcc;
		internal static bool inFixed;

		public static void Reset()
		{
			foreach (var g in objects.ToArray()) if (!g.destroyed && g.transform.p == null) DestroyNow(g);
			foreach (var g in objects) { g.destroyed = true; foreach (var c in g.comps) c.destroyed = true; }
			objects.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); doomed.Clear(); posts.Clear(); pending.Clear();
			building = 0; fixedAcc = 0; inFixed = false; QuitRequested = false; FrameDelta = 1f / 30;
			Application.ResetState(); Resources.ResetState(); PlayerPrefs.ResetState(); Time.ResetState();
			Input.ResetState(); Physics.ResetState(); UnityPurchaseActivity.ResetState(); Random.seed = 1;
		}

		public static void Frame()
		{
			// Each frame gets FrameDelta as its time step, whereas Unity measures the real time
			// that passed between frames.
			Time.Advance(FrameDelta);
			var p = posts; posts = new List<Action>();
			foreach (var a in p) Guard(a);
			for (int i = 0; i < behaviours.Count; i++)
			{
				var b = behaviours[i];
				if (!b.started && b.Ready) { b.started = true; Send(b, "Start"); }
			}
			fixedAcc += Time.deltaTime;
			while (Time.fixedDeltaTime > 0 && fixedAcc >= Time.fixedDeltaTime)
			{
				fixedAcc -= Time.fixedDeltaTime;
				inFixed = true;
				Each("FixedUpdate");
				Guard(() => Physics.Simulate(Time.fixedDeltaTime));
				inFixed = false;
			}
			Each("Update");
			RunInvokes();
			for (int i = 0; i < coroutines.Count; i++) Step(coroutines[i]);
			coroutines.RemoveAll(c => c.done);
			Each("LateUpdate");
			Guard(Camera.Render);
			// OnGUI is sent once per frame here, while Unity calls it several times a frame, once
			// for each GUI event such as layout and repaint.
			Each("OnGUI");
			Input.EndFrame();
			for (int i = 0; i < doomed.Count; i++) DestroyNow(doomed[i]);
			doomed.Clear();
			objects.RemoveAll(g => g.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
		}

		public static void Run(float seconds)
		{
			for (double t = 0; t < seconds - 1e-4; t += FrameDelta) Frame();
		}

		public static void Post(Action a) { posts.Add(a); }

		// Objects made inside get Awake/OnEnable after the action returns, in creation order (as after a scene load).
		public static void Build(Action build)
		{
			building++;
			try { build(); }
			finally
			{
				if (--building == 0)
				{
					var list = pending.ToArray();
					pending.Clear();
					foreach (var g in list) g.pending = false;
					foreach (var g in list) if (g.Running) Activate(g);
				}
			}
		}

		public static GameObject NewPrefab(string name)
		{
			var g = new GameObject(name);
			g.asset = true;
			return g;
		}

		public static void Quit()
		{
			foreach (var b in behaviours.ToArray()) if (b.awoken && !b.destroyed && b.gameObject.Running) Send(b, "OnApplicationQuit");
			PlayerPrefs.Save();
			QuitRequested = true;
		}

		public static void Pause(bool paused)
		{
			foreach (var b in behaviours.ToArray()) if (b.awoken && !b.destroyed && b.gameObject.Running) Send(b, "OnApplicationPause", true, paused);
			if (paused) PlayerPrefs.Save();
		}

		// What the cameras show of the world: each active, enabled renderer on a layer a camera draws and inside its view,
		// by path, at the screen point where it appears (where a touch aims at it), its colour where not white, and for the
		// hero (tag Player) the way he faces on the screen in degrees (0 up, 90 right).
		public static IEnumerable<string> DescribeWorld()
		{
			var lines = new List<string>();
			foreach (var c in Camera.allCameras)
				foreach (var r in All<Renderer>())
				{
					var p = c.WorldToScreenPoint(r.transform.position);
					if (!r.enabled || (c.cullingMask & 1 << r.gameObject.layer) == 0 || !c.orthographic && p.z <= 0 || p.x < 0 || p.y < 0 || p.x > Screen.width || p.y > Screen.height) continue;
					var s = PathOf(r.transform) + "  " + r.GetType().Name + " at " + (int)p.x + " " + (int)p.y;
					var col = r.material.color;
					if (col.r != 1 || col.g != 1 || col.b != 1) s += string.Format(CultureInfo.InvariantCulture, " color={0:0.00},{1:0.00},{2:0.00}", col.r, col.g, col.b);
					var hero = r.transform;
					while (hero != null && !hero.CompareTag("Player")) hero = hero.parent;
					if (hero != null)
					{
						var f = c.WorldToScreenPoint(hero.position + hero.forward) - c.WorldToScreenPoint(hero.position);
						s += " facing " + (int)Math.Round(Mathf.Repeat(Mathf.Atan2(f.x, f.y) * Mathf.Rad2Deg, 360)) % 360;
					}
					lines.Add(s);
				}
			lines.Sort(string.CompareOrdinal);
			return lines;
		}

		internal static string PathOf(Transform t)
		{
			string s = t.name;
			for (t = t.parent; t != null; t = t.parent) s = t.name + "/" + s;
			return s;
		}

		// Components of type T on live objects (active, not destroyed, not prefab assets), for the other engine parts.
		internal static IEnumerable<T> All<T>() where T : Component
		{
			return objects.Where(g => g.Live).SelectMany(g => g.comps.OfType<T>()).Where(c => !c.destroyed).ToList();
		}

		internal static void Register(GameObject g)
		{
			objects.Add(g);
			if (building > 0) { g.pending = true; pending.Add(g); }
		}

		static void Guard(Action a)
		{
			try { a(); } catch (Exception e) { Log("[Exception] " + e); }
		}

		static void Each(string message)
		{
			int n = behaviours.Count;
			for (int i = 0; i < n; i++) { var b = behaviours[i]; if (b.started && b.Ready) Send(b, message); }
		}

		internal static MethodInfo Method(Type type, string name, int argc)
		{
			if (methods.TryGetValue((type, name, argc), out var m)) return m;
			for (var t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && !x.IsGenericMethodDefinition && x.GetParameters().Length == argc);
			return methods[(type, name, argc)] = m;
		}

		// Calls a message by name (1 argument if given and taken, else none); an IEnumerator result runs as a coroutine.
		internal static bool Send(Object target, string name, bool hasArg = false, object arg = null)
		{
			var t = target.GetType();
			object[] args = null;
			var m = hasArg ? Method(t, name, 1) : null;
			if (m != null) args = new[] { arg }; else m = Method(t, name, 0);
			if (m == null) return false;
			try
			{
				if (m.Invoke(target, args) is IEnumerator e && target is MonoBehaviour b) StartCoroutine(b, e, name);
			}
			catch (TargetInvocationException e) { Log("[Exception] " + e.InnerException); }
			catch (ArgumentException e) { Log("[Exception] " + name + ": " + e.Message); }
			return true;
		}

		internal static void SendMessage(GameObject g, string name, bool hasArg, object arg, SendMessageOptions options, bool down)
		{
			bool found = false;
			if (g.Live)
				foreach (var t in down ? g.transform.Tree() : new List<Transform> { g.transform })
					if (t.go.Live)
						foreach (var c in t.go.comps.ToArray())
							if (c is MonoBehaviour b && !b.destroyed) found |= Send(b, name, hasArg, arg);
			if (!found && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		internal static void Activate(GameObject g)
		{
			foreach (var c in g.comps.ToArray()) if (c is MonoBehaviour b && !b.destroyed) Wake(b);
		}

		internal static void Wake(MonoBehaviour b)
		{
			if (!b.gameObject.Running) return;
			if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
			if (b.enabled && !b.enableCalled && !b.destroyed && b.gameObject.Running) { b.enableCalled = true; Send(b, "OnEnable"); }
		}

		static void Deactivate(GameObject g)
		{
			foreach (var c in g.comps.ToArray())
				if (c is MonoBehaviour b)
				{
					StopCoroutines(b, null);
					if (b.enableCalled) { b.enableCalled = false; Send(b, "OnDisable"); }
				}
		}

		// After an object's active state or parent changed: wake or disable its subtree.
		internal static void Refresh(GameObject g)
		{
			foreach (var t in g.transform.Tree()) if (t.go.Running) Activate(t.go); else if (!t.go.pending) Deactivate(t.go);
		}

		internal static void EnabledChanged(MonoBehaviour b)
		{
			if (!b.awoken || b.destroyed || !b.gameObject.Running) return;
			if (b.enabled && !b.enableCalled) { b.enableCalled = true; Send(b, "OnEnable"); }
			else if (!b.enabled && b.enableCalled) { b.enableCalled = false; Send(b, "OnDisable"); }
		}

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject g)
			{
				var tree = g.transform.Tree();
				foreach (var t in tree) Deactivate(t.go);
				foreach (var t in tree) foreach (var c in t.go.comps.ToArray()) Kill(c);
				foreach (var t in tree) t.go.destroyed = true;
				g.transform.p?.kids.Remove(g.transform);
			}
			else if (o is Component c)
			{
				// Destroying a Transform is ignored here without a word, whereas Unity refuses it
				// and logs an error.
				if (c is Transform) return;
				if (c is MonoBehaviour b && b.enableCalled) { b.enableCalled = false; Send(b, "OnDisable"); }
				Kill(c);
				c.go.comps.Remove(c);
			}
			else o.destroyed = true;
		}

		static void Kill(Component c)
		{
			if (c.destroyed) return;
			if (c is MonoBehaviour b && b.awoken) Send(b, "OnDestroy");
			c.destroyed = true;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator e, string name)
		{
			if (e == null) return null;
			if (!b.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + b.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = b, name = name };
			c.stack.Push(e);
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour b, string name)
		{
			foreach (var c in coroutines) if (c.owner == (object)b && (name == null || c.name == name)) c.done = true;
		}

		// Every yield waits at least for the next frame; WaitForSeconds in scaled time, a Coroutine or AsyncOperation until done.
		static void Step(Coroutine c)
		{
			while (!c.done)
			{
				if (c.owner.destroyed) { c.done = true; return; }
				if (c.wait != null)
				{
					if (Time.frameCount < c.frame) return;
					if (c.wait is WaitForSeconds && Time.time < c.until) return;
					if (c.wait is Coroutine w && !w.done) return;
					if (c.wait is AsyncOperation op && !op.isDone) return;
					c.wait = null;
				}
				var top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Log("[Exception] " + e); c.done = true; return; }
				if (!more)
				{
					c.stack.Pop();
					if (c.stack.Count == 0) c.done = true;
					continue;
				}
				var y = top.Current;
				if (y is IEnumerator inner) { c.stack.Push(inner); continue; }
				c.wait = y ?? nextFrame;
				c.frame = Time.frameCount + 1;
				if (y is WaitForSeconds s) c.until = Time.time + s.seconds;
				return;
			}
		}

		static void RunInvokes()
		{
			for (int i = 0; i < invokes.Count; i++)
			{
				var v = invokes[i];
				if (v.dead || v.owner.destroyed) { v.dead = true; continue; }
				if (Time.time < v.time) continue;
				if (v.rate > 0) v.time += v.rate; else v.dead = true;
				if (!Send(v.owner, v.name)) Debug.LogError("Trying to Invoke method: " + v.owner.GetType().Name + "." + v.name + " couldn't be called.");
			}
			invokes.RemoveAll(v => v.dead);
		}

		// Instantiate: deep copy of the hierarchy; references into it are remapped to the copy.
		internal static Object Clone(Object o, Vector3? position, Quaternion rotation)
		{
			var src = o as GameObject ?? (o as Component)?.gameObject;
			if (src == null) return o.Copy();
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var comps = new List<Component>();
			GameObject root = null;
			Build(() =>
			{
				root = CopyTree(src, null, map, comps);
				root.name = src.name + "(Clone)";
				root.transform.lp = position ?? src.transform.position;
				root.transform.lr = position.HasValue ? rotation : src.transform.rotation;
				foreach (var c in comps) CopyFields(c, map[c], c.GetType(), typeof(Component), map);
			});
			return o is GameObject ? root : (Object)map[o];
		}

		static GameObject CopyTree(GameObject s, Transform parent, Dictionary<object, object> map, List<Component> comps)
		{
			var g = new GameObject(s.name) { tag = s.tag, layer = s.layer, self = s.self };
			var t = g.transform;
			map[s] = g; map[s.transform] = t;
			t.lp = s.transform.lp; t.lr = s.transform.lr; t.ls = s.transform.ls;
			if (parent != null) { t.p = parent; parent.kids.Add(t); }
			foreach (var c in s.comps) if (!(c is Transform)) { map[c] = g.Add(c.GetType()); comps.Add(c); }
			foreach (var k in s.transform.kids) CopyTree(k.go, t, map, comps);
			return g;
		}

		static void CopyFields(object src, object dst, Type from, Type stop, Dictionary<object, object> map)
		{
			// Every instance field below Component is copied, private and NonSerialized ones
			// included, while Unity's Instantiate copies only serialized fields and leaves the
			// rest at their initial values; fields declared on MonoBehaviour itself are skipped,
			// so the copy gets its own lifecycle flags.
			for (var t = from; t != null && t != stop; t = t.BaseType)
				if (t != typeof(MonoBehaviour))
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(dst, CopyValue(f.GetValue(src), map));
		}

		// Engine objects of the copied hierarchy remapped; arrays, Lists, dictionaries and [Serializable] classes copied; others
		// shared. Delegate fields keep the new instance's own value, as Unity does not copy them.
		static object CopyValue(object v, Dictionary<object, object> map)
		{
			if (v == null || v is string || v is Delegate || v.GetType().IsValueType) return v;
			if (map.TryGetValue(v, out var m)) return m;
			if (v is Object) return v;
			var t = v.GetType();
			if (v is Array a)
			{
				var na = (Array)a.Clone();
				if (a.Rank == 1) for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map), i);
				return na;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var l = (IList)Activator.CreateInstance(t);
				foreach (var x in (IList)v) l.Add(CopyValue(x, map));
				return l;
			}
			// Unity does not serialize dictionaries, so in its copies such a field keeps its
			// initial value, while here the entries are copied across.
			if (v is IDictionary d && t.GetConstructor(Type.EmptyTypes) != null)
			{
				var nd = (IDictionary)Activator.CreateInstance(t);
				foreach (DictionaryEntry e in d) nd[CopyValue(e.Key, map)] = CopyValue(e.Value, map);
				return nd;
			}
			if (t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly)
			{
				var c = RuntimeHelpers.GetUninitializedObject(t);
				map[v] = c;
				CopyFields(v, c, t, typeof(object), map);
				return c;
			}
			return v;
		}

		internal static void LoadScene(string name, Action build)
		{
			foreach (var g in objects.ToArray())
				if (!g.destroyed && g.transform.p == null && !g.asset && !g.transform.Tree().Any(t => t.go.keep || t.go.hideFlags != 0 || t.hideFlags != 0))
					DestroyNow(g);
			Build(() => { build(); Application.loadedLevelName = name; });
		}
	}
}

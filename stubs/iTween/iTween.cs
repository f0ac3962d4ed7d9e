// Small working replacement for iTween: move/path, scale, rotate, shake and value tweens run by a component on the target.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only three ease types exist here, while the real iTween defines many more; any other value,
	/// such as an int cast to EaseType, falls to the default branch of Ease and runs linearly.
	/// </summary>
	public enum EaseType { easeInQuad = 0, easeOutExpo = 16, linear = 21 }
	public enum LoopType { none = 0, loop = 1, pingPong = 2 }
	enum Kind { Move, Scale, Rotate, RotateAdd, Shake, Value }

	Kind kind;
	Hashtable args;
	float time, delay, elapsed;
	EaseType ease;
	LoopType loop;
	bool realTime, isFrom, started, reverse, stopped;
	Vector3 from, to, offset;
	Vector3[] path;
	Quaternion baseRot;

	public static Hashtable Hash(params object[] args)
	{
		var h = new Hashtable();
		// With an odd number of arguments the last one is silently dropped here, whereas the real
		// iTween.Hash logs an error and returns null.
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, false); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, true); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, false); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, true); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate, false); }
	public static void RotateAdd(GameObject target, Hashtable args) { Launch(target, args, Kind.RotateAdd, false); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, Kind.Shake, false); }
	public static void ShakePosition(GameObject target, Vector3 amount, float time) { Launch(target, Hash("amount", amount, "time", time), Kind.Shake, false); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Value, false); }

	public static void Stop(GameObject target)
	{
		foreach (iTween t in target.GetComponents<iTween>()) { t.stopped = true; Destroy(t); }
	}

	static void Launch(GameObject target, Hashtable args, Kind kind, bool isFrom)
	{
		iTween t = target.AddComponent<iTween>();
		t.kind = kind; t.args = args; t.isFrom = isFrom;
		t.time = t.F("time", 1f); t.delay = t.F("delay", 0f);
		t.realTime = args["ignoretimescale"] is bool b && b;
		t.ease = Parse(args["easetype"], EaseType.easeOutExpo);
		t.loop = Parse(args["looptype"], LoopType.none);
		if (isFrom) { t.to = t.Current(); t.from = t.Target(); t.Apply(0f); }
	}

	static E Parse<E>(object o, E d) where E : struct, Enum
	{
		return o is E e ? e : o is string s && Enum.TryParse(s, true, out E r) ? r : d;
	}

	float F(string key, float d) { return args[key] == null ? d : Convert.ToSingle(args[key]); }

	Vector3 Current()
	{
		switch (kind)
		{
			case Kind.Move: return transform.position;
			case Kind.Scale: return transform.localScale;
			case Kind.Rotate: return transform.eulerAngles;
			case Kind.Value: return new Vector3(F("from", 0f), 0f, 0f);
			default: return Vector3.zero;
		}
	}

	Vector3 Target()
	{
		switch (kind)
		{
			case Kind.Move: return args["position"] is Vector3 p ? p : transform.position;
			case Kind.Scale: return (Vector3)args["scale"];
			case Kind.Value: return new Vector3(F("to", 0f), 0f, 0f);
			case Kind.Shake: return (Vector3)args["amount"];
			default:
				Vector3 v = args["amount"] is Vector3 a ? a : Current();
				return new Vector3(F("x", v.x), F("y", v.y), F("z", v.z));
		}
	}

	void Begin()
	{
		started = true;
		if (!isFrom) { from = Current(); to = Target(); }
		baseRot = transform.localRotation;
		if (kind == Kind.Move && args["path"] is Vector3[] pts && pts.Length > 0)
			path = pts[0] == transform.position ? pts : [transform.position, .. pts];
		Send("onstart", null);
	}

	void Update()
	{
		if (stopped) return;
		elapsed += realTime ? Engine.FrameDelta : Time.deltaTime;
		if (!started) { if (elapsed < delay) return; elapsed -= delay; Begin(); }
		float f = time > 0f ? Math.Min(1f, elapsed / time) : 1f;
		float p = reverse ? 1f - f : f;
		Apply(kind == Kind.Shake ? p : Ease(p));
		if (f < 1f) return;
		if (loop == LoopType.none) { stopped = true; Send("oncomplete", null); Destroy(this); return; }
		elapsed -= time;
		if (loop == LoopType.pingPong) reverse = !reverse;
	}

	float Ease(float t)
	{
		switch (ease)
		{
			case EaseType.easeInQuad: return t * t;
			case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
			default: return t;
		}
	}

	void Apply(float p)
	{
		Vector3 v = from + (to - from) * p;
		switch (kind)
		{
			case Kind.Move: transform.position = path != null ? PathAt(p) : v; break;
			case Kind.Scale: transform.localScale = v; break;
			case Kind.Rotate: transform.eulerAngles = v; break;
			case Kind.RotateAdd: transform.localRotation = baseRot * Quaternion.Euler(v); break;
			case Kind.Value: Send("onupdate", v.x); break;
			case Kind.Shake:
				transform.position -= offset;
				offset = new Vector3(R() * to.x, R() * to.y, R() * to.z) * (1f - p);
				transform.position += offset;
				break;
		}
	}

	static float R() { return UnityEngine.Random.Range(-1f, 1f); }

	/// <summary>
	/// Paths are followed as straight segments at constant speed along their summed length, whereas
	/// the real iTween moves along a curved Catmull-Rom path through the points.
	/// </summary>
	Vector3 PathAt(float p)
	{
		float total = 0f;
		for (int i = 1; i < path.Length; i++) total += Vector3.Distance(path[i - 1], path[i]);
		float d = p * total;
		for (int i = 1; i < path.Length; i++)
		{
			float s = Vector3.Distance(path[i - 1], path[i]);
			if (d <= s || i == path.Length - 1) return s > 0f ? path[i - 1] + (path[i] - path[i - 1]) * Math.Min(1f, d / s) : path[i];
			d -= s;
		}
		return path[0];
	}

	void Send(string key, object val)
	{
		if (!(args[key] is string method)) return;
		GameObject target = args[key + "target"] as GameObject ?? gameObject;
		object arg = args.ContainsKey(key + "params") ? args[key + "params"] : val;
		if (arg == null) target.SendMessage(method, SendMessageOptions.DontRequireReceiver);
		else target.SendMessage(method, arg, SendMessageOptions.DontRequireReceiver);
	}
}

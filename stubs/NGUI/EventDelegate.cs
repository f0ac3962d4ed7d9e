// Small working replacement for NGUI: EventDelegate (callbacks held in lists, also by target behaviour + method name).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	public delegate void Callback();
	// A method of a behaviour is kept as target + name, like the inspector does, and bound when run.
	public MonoBehaviour target;
	public string methodName;
	[NonSerialized] Callback mCall;

	public EventDelegate(Callback call)
	{
		MonoBehaviour mb = call.Target as MonoBehaviour;
		if (mb != null) { target = mb; methodName = call.Method.Name; } else mCall = call;
	}
	public EventDelegate(MonoBehaviour target, string methodName) { this.target = target; this.methodName = methodName; }

	public bool Execute()
	{
		if (!ReferenceEquals(target, null))
		{
			if (target == null) return false;
			if (mCall == null || !ReferenceEquals(mCall.Target, target))
			{
				MethodInfo mi = null;
				// Only a method with no parameters is found here, unlike NGUI's EventDelegate,
				// which can also bind methods that take parameters.
				for (Type t = target.GetType(); t != null && mi == null; t = t.BaseType)
					mi = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (mi == null) return false;
				mCall = (Callback)Delegate.CreateDelegate(typeof(Callback), target, mi);
			}
		}
		if (mCall == null) return false;
		mCall();
		return true;
	}
	bool Same(Callback call)
	{
		MonoBehaviour mb = call.Target as MonoBehaviour;
		return mb != null ? ReferenceEquals(target, mb) && methodName == call.Method.Name : mCall == call;
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate d in list.ToArray()) if (d != null) d.Execute();
	}
	public static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return null;
		EventDelegate d = new EventDelegate(callback);
		list.Clear();
		list.Add(d);
		return d;
	}
	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return null;
		foreach (EventDelegate e in list) if (e != null && e.Same(callback)) return e;
		EventDelegate d = new EventDelegate(callback);
		list.Add(d);
		return d;
	}
}

// Stand-in for the Unity engine (host): MonoBehaviour (Invoke, coroutines) and the yield instructions.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, enableCalled, started;

		internal bool Ready { get { return !destroyed && enabled && awoken && go.Running; } }

		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Invocation { owner = this, name = methodName, time = Time.time + time }); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Invocation { owner = this, name = methodName, time = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke() { CancelInvoke(null); }

		public void CancelInvoke(string methodName)
		{
			foreach (var v in Engine.invokes) if (v.owner == (object)this && (methodName == null || v.name == methodName)) v.dead = true;
		}

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, false, null); }
		public Coroutine StartCoroutine(string methodName, object value) { return StartCoroutine(methodName, true, value); }

		Coroutine StartCoroutine(string methodName, bool hasArg, object value)
		{
			var m = hasArg ? Engine.Method(GetType(), methodName, 1) : null;
			var e = m != null ? m.Invoke(this, new[] { value }) : Engine.Method(GetType(), methodName, 0)?.Invoke(this, null);
			if (e is IEnumerator routine) return Engine.StartCoroutine(this, routine, methodName);
			Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
			return null;
		}

		public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, methodName); }

		public static void print(object message) { Debug.Log(message); }
	}

	class Invocation
	{
		public MonoBehaviour owner;
		public string name;
		public float time, rate;
		public bool dead;
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string name;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal int frame;
		internal float until;
		internal bool done;
		internal Coroutine() { }
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}
}

// Stand-in for the Unity engine (host): Animator parameters and legacy Animation clips that play for their length in game time.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		List<string> triggers = new List<string>();

		public bool GetBool(string name) { return bools.TryGetValue(name, out var b) && b; }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public void SetTrigger(string name) { if (!triggers.Contains(name)) triggers.Add(name); }
	}

	// A clip's state: its time runs with game time while enabled and the clip ends (disables) at its length.
	[Serializable]
	public class AnimationState
	{
		readonly string clip;
		readonly float length;
		bool on;
		float t, stamp;
		float s = 1;

		internal AnimationState(string name, float length) { clip = name; this.length = length; }

		public string name { get { return clip; } }
		public float speed { get { return s; } set { Advance(); s = value; } }
		public bool enabled { get { Advance(); return on; } set { Advance(); on = value; } }
		public float time { get { Advance(); return t; } set { Advance(); t = value; } }

		void Advance()
		{
			if (on) { t += (Time.time - stamp) * s; if (t >= length) on = false; }
			stamp = Time.time;
		}
	}

	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState>();

		// Host: a clip of this name and length in seconds; the first one is the default clip.
		public void AddClip(string name, float length) { states.Add(new AnimationState(name, length)); }

		public bool Play() { return states.Count > 0 && Play(states[0].name); }

		// Stops the other clips; a clip already playing goes on, else it starts from 0.
		public bool Play(string animation)
		{
			var s = states.Find(x => x.name == animation);
			if (s == null) return false;
			foreach (var o in states) if (o != s) o.enabled = false;
			if (!s.enabled) { s.time = 0; s.enabled = true; }
			return true;
		}

		public void CrossFade(string animation) { Play(animation); }
		public void Stop() { foreach (var s in states) { s.enabled = false; s.time = 0; } }
		public bool IsPlaying(string name) { return states.Exists(s => s.name == name && s.enabled); }
		public bool isPlaying { get { return states.Exists(s => s.enabled); } }
		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }
	}
}

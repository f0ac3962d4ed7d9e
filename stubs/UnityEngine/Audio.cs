// Stand-in for the Unity engine (host): audio as state - a source plays its clip for the clip's length in real time (forever when looping).
namespace UnityEngine
{
	public class AudioClip : Object
	{
		// Host: a blank clip of this name and length in seconds.
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
		public float length { get; private set; }
	}

	public class AudioSource : Behaviour
	{
		bool playing;
		float end, shotEnd;
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1;
		public float pitch { get; set; } = 1;
		public bool loop { get; set; }

		static float Now { get { return Time.realtimeSinceStartup; } }
		float Length(AudioClip c) { return c.length / Mathf.Abs(pitch); }

		public void Play()
		{
			if (clip == null) return;
			playing = true;
			end = Now + Length(clip);
		}

		public void PlayOneShot(AudioClip clip) { if (clip != null) shotEnd = Mathf.Max(shotEnd, Now + Length(clip)); }
		public void Stop() { playing = false; shotEnd = 0; }
		public bool isPlaying { get { return !destroyed && (playing && (loop || Now < end) || Now < shotEnd); } }
	}
}

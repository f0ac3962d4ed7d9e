// Stand-in for the Unity engine (host): Time, advanced by Engine.Frame.
namespace UnityEngine
{
	public static class Time
	{
		static double now, real;
		static float delta, fixedDelta = 0.02f;

		public static float time { get { return (float)now; } }
		public static float deltaTime { get { return Engine.inFixed ? fixedDelta : delta; } }
		public static float timeScale { get; set; } = 1;
		public static float fixedDeltaTime { get { return fixedDelta; } set { fixedDelta = value; } }
		/// <summary>
		/// Moves only by the deltas given to Advance, unlike Unity's wall-clock time, which also
		/// moves within a frame.
		/// </summary>
		public static float realtimeSinceStartup { get { return (float)real; } }
		public static int frameCount { get; private set; }

		internal static void Advance(float realDelta)
		{
			frameCount++;
			real += realDelta;
			delta = realDelta * timeScale;
			now += delta;
		}

		internal static void ResetState()
		{
			now = real = 0; delta = 0; fixedDelta = 0.02f; timeScale = 1; frameCount = 0;
		}
	}
}

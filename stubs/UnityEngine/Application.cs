// Stand-in for the Unity engine (host): Application - scenes registered by the host, language, data folder, quit.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum SystemLanguage { English = 10, Japanese = 22, Korean = 23 }

	public static class Application
	{
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static string dataPath;

		public static string loadedLevelName { get; internal set; } = "";
		public static SystemLanguage systemLanguage { get; private set; } = SystemLanguage.English;
		static int frameRate = -1;

		// Frames run at the rate the game asks for (the host's default otherwise).
		public static int targetFrameRate { get { return frameRate; } set { frameRate = value; if (value > 0) Engine.FrameDelta = 1f / value; } }

		public static void SetSystemLanguage(SystemLanguage language) { systemLanguage = language; }

		public static string persistentDataPath
		{
			get
			{
				var dir = dataPath ?? Environment.GetEnvironmentVariable("GAME_DATA_DIR");
				if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Path.GetTempPath(), "game-data");
				Directory.CreateDirectory(dir);
				return dir;
			}
		}

		public static void SetPersistentDataPath(string dir) { dataPath = dir; PlayerPrefs.ResetState(); }

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		public static void LoadLevel(string name)
		{
			if (scenes.TryGetValue(name, out var build)) Engine.LoadScene(name, build);
			else Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been registered");
		}

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			var op = new AsyncOperation();
			// Progress goes straight from 0 to 1 when the posted load runs, unlike Unity, which
			// reports partial progress while the scene loads.
			Engine.Post(() => { LoadLevel(levelName); op.progress = 1; op.isDone = true; });
			return op;
		}

		public static void Quit() { Engine.Quit(); }

		internal static void ResetState()
		{
			scenes.Clear();
			loadedLevelName = "";
			systemLanguage = SystemLanguage.English;
			frameRate = -1;
		}
	}
}

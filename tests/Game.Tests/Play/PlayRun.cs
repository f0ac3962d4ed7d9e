// Runs the game as play/ starts it, with a fresh save folder, typing console commands and keeping what it printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace GameTests.Play
{
	public static class PlayRun
	{
		public static readonly List<string> Lines = new List<string>();
		public static string DataDir;

		// A first start on a new phone; keep = true starts again on the same save folder.
		public static void Start(bool keep = false)
		{
			Engine.Reset();
			if (!keep || DataDir == null) DataDir = Directory.CreateTempSubdirectory("play-").FullName;
			Application.SetPersistentDataPath(DataDir);
			Lines.Clear();
			Engine.Log = s => { Lines.Add(s); };
			Scenes.Start();
		}

		public static void Do(params string[] commands) { foreach (string c in commands) GameConsole.Do(c); }

		// Runs frames until the scene is loaded (and a second more for its fade), or fails.
		public static void Until(string scene, float seconds = 30f)
		{
			for (float t = 0; t < seconds && Application.loadedLevelName != scene; t += Engine.FrameDelta) Engine.Frame();
			if (Application.loadedLevelName != scene) throw new Exception("not in " + scene + " but " + Application.loadedLevelName + "\n" + string.Join("\n", Lines.TakeLast(40)));
			Engine.Run(1.5f);
		}

		// The title reached, then the stage chosen and loaded as the stage select's start does.
		public static void Stage(int stage = 1, int sub = 1, Action before = null)
		{
			Start();
			Until("Title");
			if (before != null) before();
			MonoSingleton<GlobalDataManager>.instance.SetStage(stage, sub);
			MonoSingleton<LoadAsyncLevel>.instance.Load("GameScene");
			Until("GameScene");
		}

		public static bool Saw(string text) { return Lines.Any(l => l.Contains(text)); }

		public static string Screen()
		{
			int from = Lines.Count;
			GameConsole.Do("screen");
			return string.Join("\n", Lines.Skip(from));
		}
	}
}

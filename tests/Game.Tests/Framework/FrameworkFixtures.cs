// Shared set-up for the framework tests: a core as the inspector wires it, a save module, an initializer hook.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace GameTests.Framework
{
	static class Fw
	{
		// An emptied data folder (unless kept) and an ST_Core whose fields are set before its Awake, as a scene does.
		public static ST_Core Core(Action<ST_Core> wire = null, bool keepData = false)
		{
			string data = Path.Combine(Path.GetTempPath(), "fw-tests");
			if (!keepData && Directory.Exists(data)) Directory.Delete(data, true);
			Application.SetPersistentDataPath(data);
			ST_Core core = null;
			Engine.Build(() =>
			{
				core = new GameObject("ST_Core").AddComponent<ST_Core>();
				core.STCoreParameters = new ST_Core.Parameters();
				core.GameDataParameters = new ST_GameData.Parameters();
				core.TimeParameters = new ST_Time.Parameters();
				if (wire != null) wire(core);
			});
			return core;
		}

		// The stand-in makes TextAssets only from files; the test makes one from text.
		public static TextAsset Text(string text)
		{
			return (TextAsset)Activator.CreateInstance(typeof(TextAsset), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic,
				null, new object[] { System.Text.Encoding.UTF8.GetBytes(text) }, null);
		}

		public static bool Near(float a, float b) { return Math.Abs(a - b) < 1e-3f; }
	}

	// A save/load module that logs its calls and keeps two values.
	class SaveModule : ST_ISaveLoad
	{
		public int Score;
		public string Name;
		public readonly List<string> Calls = new List<string>();

		public void Load(ST_GameData data) { Calls.Add("Load"); Score = data.GetInt("Score", -1); Name = data.GetString("Name", "none"); }
		public void Save(ST_GameData data) { Calls.Add("Save"); data.SetInt("Score", Score); data.SetString("Name", Name); }
		public void ResetBegin(ST_GameData data) { Calls.Add("ResetBegin " + data.GetInt("Score", -1)); }
		public void ResetEnd(ST_GameData data) { Calls.Add("ResetEnd " + Score); }
	}

	public class HookInitializer : ST_GameInitializer
	{
		public Action Hook;
		public override void Initialize() { Hook(); }
	}
}

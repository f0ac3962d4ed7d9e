// The phone's screen and touch panel: reads commands, feeds them to the game and prints what it shows.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public static class GameConsole
{
	public const string Help = "commands: tap NAME (quote names with spaces) | hold X Y SECONDS | drag NAME ONTO | slider NAME VALUE | key KEY | wait SECONDS | screen | quit";

	public static void Run(TextReader input)
	{
		Engine.Log(Help);
		string line;
		while (!Engine.QuitRequested && (line = input.ReadLine()) != null)
			Do(line);
		if (!Engine.QuitRequested) Engine.Quit();
	}

	// Runs one command, then one frame so the game sees it.
	public static void Do(string line)
	{
		string[] w = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
		if (w.Length == 0) return;
		Engine.Log("> " + line.Trim());
		bool ok = true;
		switch (w[0])
		{
			case "tap": ok = w.Length > 1 && UICamera.Tap(Find(w[1])); break;
			case "drag": ok = w.Length > 2 && UICamera.Drag(Find(w[1]), Find(w[2])); break;
			case "slider": ok = w.Length > 2 && UICamera.SetSlider(Find(w[1]), Num(w[2])); break;
			case "key": KeyCode k = KeyCode.C; ok = w.Length > 1 && Enum.TryParse(w[1], true, out k); if (ok) Input.PressKey(k); break;
			case "hold": ok = w.Length > 3; if (ok) Hold(new Vector2(Num(w[1]), Num(w[2])), Num(w[3])); break;
			case "wait": ok = w.Length > 1; if (ok) Engine.Run(Num(w[1])); break;
			case "screen": Engine.Log("scene: " + Application.loadedLevelName); foreach (string s in UICamera.DescribeScreen().Concat(Engine.DescribeWorld())) Engine.Log("  " + s); break;
			case "quit": Engine.Quit(); return;
			default: ok = false; break;
		}
		if (!ok) Engine.Log("cannot: " + line.Trim() + " (" + Help + ")");
		Engine.Frame();
	}

	static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// An active object by name or path in the loaded scenes; NAME#N is the Nth of its siblings named so.
	public static GameObject Find(string name)
	{
		int n = 1, i = name.LastIndexOf('#');
		if (i > 0 && int.TryParse(name.Substring(i + 1), out n)) name = name.Substring(0, i);
		GameObject go = GameObject.Find(name);
		if (go == null || n == 1 || go.transform.parent == null) return n == 1 ? go : null;
		foreach (Transform t in go.transform.parent)
			if (t.name == go.name && t.gameObject.activeSelf && --n == 0) return t.gameObject;
		return null;
	}

	// A finger put down at a screen point, held, then lifted (the mouse follows it as in the editor).
	static void Hold(Vector2 at, float seconds)
	{
		Input.SetMouse(at, true);
		Input.SetTouches(new Touch(0, at, TouchPhase.Began));
		Engine.Frame();
		Input.SetTouches(new Touch(0, at, TouchPhase.Stationary));
		Engine.Run(seconds);
		Input.SetTouches(new Touch(0, at, TouchPhase.Ended));
		Input.SetMouse(at, false);
		Engine.Frame();
		Input.ClearTouches();
	}
}

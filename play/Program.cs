// The start: registers the scenes, loads the first one and hands the console to the player.
using System;
using UnityEngine;

static class Program
{
	static int Main(string[] args)
	{
		for (int i = 0; i + 1 < args.Length; i++)
			if (args[i] == "--data") Application.SetPersistentDataPath(args[i + 1]);
		Scenes.Start();
		GameConsole.Run(Console.In);
		return 0;
	}
}

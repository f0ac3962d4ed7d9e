// The Lobby scene.
using UnityEngine;

public static partial class Scenes
{
	static void Lobby() { }
}

// The first scene (expansion file check, persistent managers), the title scene and the interstitial scene.
using UnityEngine;

public static partial class Scenes
{
	static void Boot() { }
	static void Title() { }
	static void Interstitial() { }
}

// The StageSelect scene.
using UnityEngine;

public static partial class Scenes
{
	static void StageSelect() { }
}

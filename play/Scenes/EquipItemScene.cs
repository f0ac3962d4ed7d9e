// The EquipItemScene scene.
using UnityEngine;

public static partial class Scenes
{
	static void EquipItemScene() { }
}

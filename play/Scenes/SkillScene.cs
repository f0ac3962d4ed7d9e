// The SkillScene scene.
using UnityEngine;

public static partial class Scenes
{
	static void SkillScene() { }
}

// The action stage: GameManager, the hero, the camera, the base camp, the HUD and the map prefabs.
using UnityEngine;

public static partial class Scenes
{
	static void GameScene()
	{
		GameSceneEnemies();
	}
}

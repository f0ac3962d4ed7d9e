// The action stage's enemies: EnemyManager, the "Enemy" pool, enemy, formation and wagon prefabs, towers, drops.
using UnityEngine;

public static partial class Scenes
{
	static void GameSceneEnemies() { }
}

// The action stage's enemies: EnemyManager, the "Enemy" pool, enemy, formation and wagon prefabs, towers, drops.
using UnityEngine;
using PathologicalGames;
using GoogleFu;

public static partial class Scenes
{
	static void GameSceneEnemies()
	{
		GameObject missile = GameEnemiesShot("Missile", false), ball = GameEnemiesShot("MagicBall", true);
		GameObject[] units = new GameObject[enemy_index.Instance.rowNames.Length];
		for (int i = 0; i < units.Length; i++) units[i] = GameEnemiesUnit((enemy_index.rowIds)i, missile, ball);

		EnemyManager em = Kit.Go("EnemyManager").AddComponent<EnemyManager>();
		em.prefabList = units;
		em.formationPrefab = GameEnemiesFormation("Formation", false);
		em.wagonformationPrefab = GameEnemiesFormation("Wagon", true);
		em.enemyCountLabel = GameObject.Find("EnemyCountLabel").GetComponent<UILabel>();
		Kit.Go("EnemyPool").AddComponent<SpawnPool>().poolName = "Enemy";

		GameObject coin = Engine.NewPrefab("Coin");
		coin.AddComponent<Rigidbody>();
		coin.AddComponent<SphereCollider>().radius = 0.3f;
		coin.AddComponent<BaseDropItem>();
		coin.AddComponent<MeshRenderer>();
		Kit.Go("DropManager").AddComponent<DropManager>().coinPrefab = coin;

		// A tower by the upper gate: it lobs arrows at the hero when he comes within 40.
		GameObject tower = Kit.Go("Tower");
		tower.transform.position = new Vector3(12f, 0f, 48f);
		BoxCollider box = tower.AddComponent<BoxCollider>();
		box.center = new Vector3(0, 3, 0);
		box.size = new Vector3(3, 6, 3);
		tower.AddComponent<MeshRenderer>();
		Tower t = tower.AddComponent<Tower>();
		t.projectile = missile.GetComponent<Rigidbody>();
		t.spawnTarget = Kit.Go("Muzzle", tower).transform;
		t.spawnTarget.localPosition = new Vector3(0, 8, 0);
		t.predictionLine = tower.AddComponent<LineRenderer>();
	}

	// One prefab per enemy kind of enemy_index: melee, ranged (arrows or magic balls), healer, toge.
	static GameObject GameEnemiesUnit(enemy_index.rowIds id, GameObject missile, GameObject ball)
	{
		string n = id.ToString();
		GameObject go = Engine.NewPrefab(n);
		go.tag = "Enemy";
		go.layer = LayerMask.NameToLayer("enemy");
		EnemyBase e;
		if (n.Contains("archer") || n.StartsWith("wizard"))
		{
			EnemyRange r = go.AddComponent<EnemyRange>();
			r.missilePrefab = n.StartsWith("wizard") ? ball : missile;
			r.shootPosition = Kit.Go("ShootPosition", go).transform;
			r.shootPosition.localPosition = new Vector3(0, 2.6f, 0);
			e = r;
		}
		else if (n.StartsWith("healer")) e = go.AddComponent<EnemyHealer>();
		else if (n.StartsWith("toge")) e = go.AddComponent<EnemyToge>();
		else e = go.AddComponent<EnemyApproach>();
		e.index = id;
		go.AddComponent<Rigidbody>();
		CapsuleCollider c = go.AddComponent<CapsuleCollider>();
		c.center = new Vector3(0, 1, 0);
		Animation a = go.AddComponent<Animation>();
		a.AddClip(e.animationWalk, 1f);
		a.AddClip(e.animationAttack, 0.5f);
		e.meshRendererList = new MeshRenderer[] { Kit.Go("Body", go).AddComponent<MeshRenderer>() };
		return go;
	}

	// An arrow (a physics body) or a magic ball (a trigger moved by its script).
	static GameObject GameEnemiesShot(string name, bool magic)
	{
		GameObject go = Engine.NewPrefab(name);
		SphereCollider c = go.AddComponent<SphereCollider>();
		c.radius = 0.25f;
		c.isTrigger = magic;
		go.AddComponent<MeshRenderer>();
		if (magic) go.AddComponent<MagicBall>();
		else { go.AddComponent<Rigidbody>(); go.AddComponent<Missile>(); }
		return go;
	}

	// A formation centre (or a wagon carrying its units) that walks the path to the base camp.
	static GameObject GameEnemiesFormation(string name, bool wagon)
	{
		GameObject go = Engine.NewPrefab(name);
		SphereCollider c = go.AddComponent<SphereCollider>();
		c.isTrigger = true;
		c.radius = 3f;
		go.layer = LayerMask.NameToLayer("formation");
		go.AddComponent<Pathfinding>();
		if (!wagon) { go.AddComponent<Formation>(); return go; }
		WagonUnit w = go.AddComponent<WagonUnit>();
		w.wagonObject = Kit.Go("WagonBody", go);
		w.wagonObject.AddComponent<MeshRenderer>();
		w.spawnPoint = Kit.Go("SpawnPoint", go).transform;
		return go;
	}
}

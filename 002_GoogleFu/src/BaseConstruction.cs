using UnityEngine;

/// <summary>
/// A breakable construction (a spawn gate's Portal, a built block): the hero's landings take its
/// HP, at 0 it explodes.
/// </summary>
public class BaseConstruction : MonoBehaviour {
	public int maxHp = 200;

	int curHp;
	bool bBroken = false;

	void Start() {
		curHp = maxHp;
	}

	public void SetMaxHp(int hp) {
		maxHp = hp;
		curHp = hp;
	}

	// Returns true only for the hit that breaks it; the object is then removed, so a gate without children counts as broken.
	public bool Damage(int damage) {
		if (bBroken)
			return false;

		curHp -= damage;
		if (curHp > 0)
			return false;

		bBroken = true;
		gameObject.tag = "Exploder";
		ExploderObject exploder = MonoSingleton<GameManager>.instance.exploder;
		exploder.gameObject.SetActive(true);
		exploder.gameObject.transform.position = ExploderUtils.GetCentroid(gameObject);
		exploder.Explode();

		MonoSingleton<SoundManager>.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_BROKEN_OBJECT);
		MonoSingleton<StatisticsManager>.instance.AddObstacleDestroyCount();
		Destroy(gameObject);
		return true;
	}
}

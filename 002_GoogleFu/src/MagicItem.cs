using UnityEngine;

/// <summary>
/// A field item the hero picks up; the types follow the field_item rows of other_setting, whose
/// VALUEINT1 is the seconds or HP.
/// </summary>
public class MagicItem : BaseDropItem {
	public enum MAGIC_ITEM_TYPE {
		FREEZE,
		PLAYER_NODAMAGE,
		HP_RECOVERY,
		BASECAMP_NODAMAGE,
	}

	public MAGIC_ITEM_TYPE type;

	void OnTriggerEnter(Collider col) {
		GetItem(col.gameObject);
	}

	void OnCollisionEnter(Collision collision) {
		GetItem(collision.gameObject);
	}

	void GetItem(GameObject ob) {
		if (!ob.CompareTag("Player"))
			return;

		int value = GoogleFu.other_setting.Instance.GetRow(GoogleFu.other_setting.rowIds.field_item_freeze + (int)type)._VALUEINT1;
		Player player = MonoSingleton<GameManager>.instance.player;
		switch (type) {
			case MAGIC_ITEM_TYPE.FREEZE:
				MonoSingleton<EnemyManager>.instance.FreezeAllEnemy(value);
				break;
			case MAGIC_ITEM_TYPE.PLAYER_NODAMAGE:
				player.ForceMuteki(value);
				break;
			case MAGIC_ITEM_TYPE.HP_RECOVERY:
				player.HpRecovery(value);
				break;
			case MAGIC_ITEM_TYPE.BASECAMP_NODAMAGE:
				MonoSingleton<GameManager>.instance.BasecampMuteki(value);
				break;
		}

		MonoSingleton<SoundManager>.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_GET_ITEM);
		MonoSingleton<EffectManager>.instance.PlayEffect(EffectManager.EFFECT_INDEX.EFFECT_GET_ITEM, transform.position);
		VirtualDestroy();
	}

	// Field items are made one by one, not pooled.
	public override void VirtualDestroy() {
		Destroy(gameObject);
	}
}

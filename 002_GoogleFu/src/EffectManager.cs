/*
 * Pools effect objects per EFFECT_INDEX when Start runs, with the pool size and prefab depending
 * on the player's skill upgrade levels. PlayEffect reuses an inactive pooled object whose name
 * matches the requested index. The land-boom, invincible and build-object effects are instead
 * instantiated on every call, and land booms are scaled by the player's attack. Pooled objects are
 * looked up by name, so the name given at creation must stay equal to the enum's string.
 * PlayEffect returns null while the list is null, or when no matching pooled object is free.
 */
using UnityEngine;
using System.Collections.Generic;

public class EffectManager : MonoSingleton<EffectManager> {

	/// <summary>
	/// Pool size for every effect whose case below does not set its own count.
	/// </summary>
	private const int DEFAULT_POOL_COUNT = 20;
	/// <summary>
	/// Land-boom scale range: the minimum applies at attack 10 or below, and the maximum at the
	/// highest item attack plus 10 or above.
	/// </summary>
	private const float MIN_LANDING_IMPACT_SCALE = 6f;
	private const float MAX_LANDING_IMPACT_SCALE = 10f;

	/// <summary>
	/// Values index effectPrefabList, so the prefab array must follow this order. EFFECT_MAX_COUNT
	/// is the number of effects.
	/// </summary>
	public enum EFFECT_INDEX
	{
		EFFECT_TEST_HIT,
		EFFECT_LAND_BOOM,
		EFFECT_FREEZE,
		EFFECT_PULL,
		EFFECT_POISON,
		EFFECT_LAND_ROCKS_DEFAULT,
		EFFECT_LAND_ROCKS_FREEZE,
		EFFECT_LAND_ROCKS_POISON,
		EFFECT_LAND_BOOM_SMALL,
		EFFECT_GET_ITEM,
		EFFECT_INVINCIBLE,
		EFFECT_BUILDOBJECT,
		EFFECT_LANDING_ADD,		// 지면 착지
		EFFECT_LANDING_IMPACT,			// [ 내려찍기 ] 업그레이드
		EFFECT_LANDING_IMPACT_SKILL,	// [ 내려찍기 ] 스킬

		EFFECT_MAX_COUNT,
	}
	
	public GameObject[] effectPrefabList;
	private List<GameObject> effectPoolList;

	public GameObject[] pullPrefab;
	public GameObject[] freezePrefab;
	public GameObject[] poisonPrefab;

	public GameObject[] impactPrefab;

	public GameObject invincibleEffectPrefab;

	public override void Init ()
	{
		base.Init();
		
		effectPoolList = new List<GameObject>();
	}

	// Use this for initialization
	void Start () {
	
		CreateEffectPool();
	}

	void CreateEffectPool()
	{
		// Invincible and build-object effects get no pool, because PlayEffect always instantiates
		// them directly.
		for(int i=0; i<(int)EFFECT_INDEX.EFFECT_MAX_COUNT;++i)
		{
			if(i == (int)EFFECT_INDEX.EFFECT_INVINCIBLE )
				continue;
			if(i == (int)EFFECT_INDEX.EFFECT_BUILDOBJECT )
				continue;

			int effectPoolCount = DEFAULT_POOL_COUNT;
			GameObject prefab = effectPrefabList[i];

			switch(i)
			{
				// skill level에 따른 효과 다름 
			case (int)EFFECT_INDEX.EFFECT_FREEZE:
				// A skill effect at upgrade level 0 gets no pool at all. At level N the pool uses
				// prefab N-1: freeze level 2, for example, pools 2 copies of freezePrefab[1].
				if(MonoSingleton<SkillManager>.instance.GetUpgradeCount(GoogleFu.skill_upgrade.rowIds.freeze) == 0)
					continue;
				effectPoolCount = 2;
				prefab = freezePrefab[ MonoSingleton<SkillManager>.instance.GetUpgradeCount(GoogleFu.skill_upgrade.rowIds.freeze) -1 ];
				break;
		
			case (int)EFFECT_INDEX.EFFECT_POISON:
				if(MonoSingleton<SkillManager>.instance.GetUpgradeCount(GoogleFu.skill_upgrade.rowIds.poison) == 0)
					continue;
				effectPoolCount = 5;
				prefab = poisonPrefab[ MonoSingleton<SkillManager>.instance.GetUpgradeCount(GoogleFu.skill_upgrade.rowIds.poison) -1 ];
				break;
			case (int)EFFECT_INDEX.EFFECT_PULL:
				if(MonoSingleton<SkillManager>.instance.GetUpgradeCount(GoogleFu.skill_upgrade.rowIds.pull_enemy) == 0)
					continue;
				effectPoolCount = 2;
				prefab = pullPrefab[ MonoSingleton<SkillManager>.instance.GetUpgradeCount(GoogleFu.skill_upgrade.rowIds.pull_enemy) -1 ];
				break;
			case (int)EFFECT_INDEX.EFFECT_LAND_BOOM:				// 고정
			case (int)EFFECT_INDEX.EFFECT_LAND_BOOM_SMALL:	
				// No copies are pooled, because PlayEffect instantiates land booms on each call
				// and never reads the pool for them.
				effectPoolCount = 0;
				break;
			case (int)EFFECT_INDEX.EFFECT_LAND_ROCKS_DEFAULT:
			case (int)EFFECT_INDEX.EFFECT_LAND_ROCKS_FREEZE:
			case (int)EFFECT_INDEX.EFFECT_LAND_ROCKS_POISON:	
				effectPoolCount = 3;
				break;

			case (int)EFFECT_INDEX.EFFECT_GET_ITEM:	
				effectPoolCount = 2;
				break;
			case (int)EFFECT_INDEX.EFFECT_LANDING_ADD:	
				effectPoolCount = 3;
				break;
			case (int)EFFECT_INDEX.EFFECT_LANDING_IMPACT:	
				effectPoolCount = 3;
				break;
			case (int)EFFECT_INDEX.EFFECT_LANDING_IMPACT_SKILL:
				if(MonoSingleton<SkillManager>.instance.GetUpgradeCount(GoogleFu.skill_upgrade.rowIds.jump_fall) == 0)
					continue;
				effectPoolCount = 3;
				prefab = impactPrefab[ MonoSingleton<SkillManager>.instance.GetUpgradeCount(GoogleFu.skill_upgrade.rowIds.jump_fall) -1 ];
				break;
			default:
				break;
			}



			// Each copy is named after its enum value, which is the key PlayEffect matches on, and
			// it stays inactive until played.
			for(int j=0 ; j< effectPoolCount ; ++j)
			{
				GameObject obj = Instantiate(prefab) as GameObject;
				obj.name = ((EFFECT_INDEX)i).ToString();
				obj.transform.parent = transform;
				obj.SetActive(false);
				effectPoolList.Add(obj);
			}
		}
	}
	
	public GameObject PlayEffect(EFFECT_INDEX _index, Vector3 pos)
	{
		if(effectPoolList == null)
			return null;

		// special effect
		if(_index == EFFECT_INDEX.EFFECT_LAND_BOOM || _index == EFFECT_INDEX.EFFECT_LAND_BOOM_SMALL)
		{
			// Spawns 2 units above pos. Its scale comes from the player's attack placed between 10
			// and the highest item attack plus 10.
			GameObject obj = Instantiate(effectPrefabList[(int)_index])as GameObject;

			// fix transform
			pos.y += 2;
			obj.transform.position = pos;

			//  atk와 FEVER ATK 차이 만큼 해주기

			int maxAtk = 0;
			// Worked example: highest _ATK 40 gives maxAtk 50. A player attack of 30 then maps
			// through InverseLerp to 0.5, and Lerp(6, 10, 0.5) gives a scale of 8. InverseLerp
			// clamps, so attack outside that range stays at 6 or 10.
			for(int i=0;i<GoogleFu.item_table.Instance.Rows.Count; ++i)
			{
				if( maxAtk < GoogleFu.item_table.Instance.GetRow( ((GoogleFu.item_table.rowIds)i) )._ATK )
				{
					maxAtk = GoogleFu.item_table.Instance.GetRow( ((GoogleFu.item_table.rowIds)i) )._ATK;
				}
			}
			maxAtk += 10;


			float feverPercen = Mathf.InverseLerp(10, maxAtk, MonoSingleton<GameManager>.instance.player.GetAtk() );

			float lerpValue = Mathf.Lerp(MIN_LANDING_IMPACT_SCALE, MAX_LANDING_IMPACT_SCALE, feverPercen);
			obj.transform.localScale = Vector3.one * lerpValue;

			Debug.Log("landing scale is " + lerpValue);
			return obj;
		}

		if(_index == EFFECT_INDEX.EFFECT_INVINCIBLE)
		{
			return Instantiate(invincibleEffectPrefab,pos, Quaternion.identity)as GameObject;
		}
		if(_index == EFFECT_INDEX.EFFECT_BUILDOBJECT)
		{
			return Instantiate(effectPrefabList[(int)_index],pos, Quaternion.identity)as GameObject;
		}


		// Linear scan for the first inactive copy with this name. Activating it marks it busy for
		// later calls. A skill effect at level 0 has no copies, so it always returns null here.
		foreach(GameObject obj in effectPoolList)
		{
			if(obj.activeSelf == false && obj.name == _index.ToString())
			{
				obj.transform.position = pos;
				obj.SetActive(true);

				return obj;
			}
		}
		
		return null;
	}
}

/*
 * Carries enemies for a formation. Once targetPoint is within 30 units, one inactive enemy from
 * unitList is released at spawnPoint every 0.5 s, and OnUpdate returns false while this goes on.
 * When none are left, the wagon is hidden. Damage lowers hp and updates a gauge bar created on the
 * first hit. When hp drops below zero, the wagon disappears and the remaining enemies appear at
 * its position 0.5 s later.
 */
using UnityEngine;

public class WagonUnit : Formation {

	public GameObject wagonObject;

	public int maxhp = 200;
	private int hp = 200;

	private float curTime;
	private float targetTime = 0.5f; 
	private bool bSpawnEnd = false;

	public Transform spawnPoint;

	UISlider hpGuagebar;

	public override void OnStart()
	{
		hp = maxhp;		
	}
	
	public override bool OnUpdate()
	{
		if(bSpawnEnd)
			return true;
		if(Vector3.Distance(targetPoint.position, transform.position) < 30f)
		{
			curTime += Time.deltaTime;

			if(curTime > targetTime)
			{
				curTime = 0;
				if(SpawnOneEnemy() == false)
				{
					bSpawnEnd = true;
					wagonObject.SetActive(false);
				}
			}
			return false;
		}
		return true;
	}

	public override void OnFormationSetting()
	{
		base.OnFormationSetting();
		foreach(GameObject unit in formationList)
		{
			// The placed units and their stored formation positions both move 10 units forward, so
			// the two lists stay in agreement.
			unit.transform.localPosition += Vector3.forward * 10f;
		}

		for(int i = 0; i < foramtionPositionList.Count; ++i)
		{
			foramtionPositionList[i] += Vector3.forward * 10f;
		}
	}

	public override bool FormationCenterDamage(int damage, Vector3 position)	
	{
		// A wagon already broken takes no more hits.
		if(hp < 0)
			return true;

		hp = hp - damage;

		if(hpGuagebar == null)
		{
			GameObject go = UISpawnManager.instance.GuageBarSpawn(gameObject);
			hpGuagebar = go.GetComponent<UISlider>();
		}
		if(hpGuagebar != null)
		{
			hpGuagebar.value = (float)hp / (float)maxhp;
		}
		
		if(hp < 0){
			hpGuagebar.gameObject.SetActive(false);
			hpGuagebar = null;
			wagonObject.SetActive(false);
			// After the 0.5 s delay, InvokeSpawnEnemy activates every remaining inactive enemy and
			// sets bSpawnEnd, so OnUpdate stops spawning.
			Invoke("InvokeSpawnEnemy", 0.5f);
			aiType = AI_TYPE.AI_BALANCE;
			return true;
		}
		return true;
	}

	//유닛들을 소환한다.
	bool SpawnOneEnemy()
	{
		foreach(EnemyBase ebase in unitList)
		{
			if(ebase.gameObject.activeSelf == false)
			{
				ebase.transform.position = spawnPoint.position;
				ebase.VirtualCreate();
				return true;
			}
		}

		return false;
	}

	void InvokeSpawnEnemy()
	{
		foreach(EnemyBase ebase in unitList)
		{
			if(ebase != null)
			{
				if(ebase.gameObject.activeSelf == false)
				{
					ebase.transform.position = transform.position;
					ebase.VirtualCreate();
				}
			}
		}
		bSpawnEnd = true;
	}

}

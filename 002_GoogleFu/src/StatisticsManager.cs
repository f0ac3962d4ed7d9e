/*
 * Keeps running play counters in memory: enemy kills, criticals, coins, destroyed obstacles and
 * fevers. It also keeps kill counts for each sub-stage, and persists everything with ES2 under
 * tagged keys in one file. Init keeps the object across scene loads and fills a 100-entry zero
 * list (10 stages × 10 sub-stages). Load then replaces those values if the file exists. The Add
 * methods change only memory; nothing is written until Save is called.
 */
using UnityEngine;
using System.Collections.Generic;

public class StatisticsManager : MonoSingleton<StatisticsManager> {
	const string FILE_NAME = "statistics.user";

	int totalEnemykillCount;
	int totalCriticalCount;

	int totalCoinCount;
	int totalObstacleDestroyCount;
	int totalFeverCount;

	List<int> stageEnemyKillCountList;

	public string MakeFileTag(string _tag)
	{
		// For example, "total_coin_count" becomes "statistics.user?tag=total_coin_count", so every
		// value lives in the same file under its own tag.
		return string.Format("{0}?tag={1}", FILE_NAME, _tag);
	}

	public override void Init() {
		DontDestroyOnLoad(this);

		Debug.Log("statistic manager call int");
		stageEnemyKillCountList = new List<int>();
		// The flat list uses index (stage-1)*10 + (subStage-1), which covers stages and sub-stages
		// 1 to 10.
		for(int i=0; i<10;i++)
		{
			for(int j=0; j<10; j++)
			{
				stageEnemyKillCountList.Add(0);
			}
		}

		Load();
	}

	private void Load() {
		//check load file
		if(!ES2.Exists(FILE_NAME)) {
			Debug.Log("statisticl file null");
			return;
		}

		totalEnemykillCount        = ES2.Load<int>(MakeFileTag("total_enemy_kill_count"));	
		// The loaded list replaces the default one and has whatever length was saved.
		stageEnemyKillCountList    = ES2.LoadList<int>(MakeFileTag("stage_enemy_kill_count"));
		totalCriticalCount         = ES2.Load<int>(MakeFileTag("total_critical_count"));
		totalCoinCount             = ES2.Load<int>(MakeFileTag("total_coin_count"));
		totalObstacleDestroyCount  = ES2.Load<int>(MakeFileTag("obstacle_destroy_count"));
		totalFeverCount            = ES2.Load<int>(MakeFileTag("total_fever_count"));

		Debug.Log("statistics load ok");
		Debug.Log(GetEnemyKillCount(1,1));
	}
	
	public void Save() {
		ES2.Save<int>(totalEnemykillCount, MakeFileTag("total_enemy_kill_count"));
		// Each Save call writes the list and all five totals, one tag each.
		ES2.Save<int>(stageEnemyKillCountList, MakeFileTag("stage_enemy_kill_count"));
		ES2.Save<int>(totalCriticalCount, MakeFileTag("total_critical_count"));
		ES2.Save<int>(totalCoinCount, MakeFileTag("total_coin_count"));
		ES2.Save<int>(totalObstacleDestroyCount, MakeFileTag("obstacle_destroy_count"));
		ES2.Save<int>(totalFeverCount, MakeFileTag("total_fever_count"));

		Debug.Log("save ok");
	}
	public void AddObstacleDestroyCount()
	{
		totalObstacleDestroyCount++;
	}
	public int GetObstacleDestroyCount()
	{
		return totalObstacleDestroyCount;
	}
	public void AddFeverCount()
	{
		totalFeverCount++;
	}
	public int GetFeverCount()
	{
		return totalFeverCount;
	}
	
	public void AddEnemyKillCount(int count, int stage, int subStage)
	{
		// The total is increased even when the per-stage list is null; only the per-stage entry is
		// skipped.
		totalEnemykillCount += count;
		Debug.Log ("stage  " + stage + "sub "+subStage);
		Debug.Log ("add kill count " + count);
		if(stageEnemyKillCountList == null)
		{
			return;
		}

		Debug.Log ("ok");
		// Stage 2, sub-stage 3 writes index (2-1)*10 + 3-1 = 12. Both arguments must be in 1 to 10
		// to stay inside the 100-entry list.
		stageEnemyKillCountList[(stage-1)*10 + subStage-1 ] += count;
	}
	public void AddCoinCount(int coin)
	{
		totalCoinCount += coin;
	}
	
	public int GetTotalCoinCount()
	{
		return totalCoinCount;
	}
	
	public int GetTotalEnemyKillCount()
	{
		return totalEnemykillCount;
	}
	
	public int GetEnemyKillCount(int stage, int subStage)
	{
		if(stageEnemyKillCountList == null)
		{
			Debug.LogError("stage enemy count list null");
			return 0;
		}
		
		// A subStage of -1 asks for the whole stage, so the call goes to the single-argument
		// overload.
		if(subStage == -1)
		{	
			return GetEnemyKillCount (stage);
		}
		
		return stageEnemyKillCountList[(stage-1)*10 + (subStage-1) ];
	}
	
	public int GetEnemyKillCount(int stage)
	{
		if(stageEnemyKillCountList == null)
		{
			Debug.LogError("stage enemy count list null");
			return 0;
		}
		
		int sum= 0;
		// A stage of -1 returns the separately kept grand total, not a sum over the list.
		if(stage == -1)
		{
			return GetTotalEnemyKillCount();
		}
		
		// Sums the stage's ten sub-stage slots; stage 2 adds indices 10 through 19.
		for(int i=0; i<10; i++)
		{
			sum += stageEnemyKillCountList[(stage-1)*10 + i];
		}
		return sum;
	}
	
	public void AddCriticalCount(int count)
	{
		totalCriticalCount += count;
	}
	
	public int GetCriticalCount()
	{
		return totalCriticalCount;
	}
}

/*
 * Holds one queued spawn entry: a group name, its sheet time and a gate name, set together by
 * SetData. GetGroupInfo fetches the group row by name on each call. The time is a running total
 * that EnemyManager.Update turns into gaps.
 */
using UnityEngine;

public class SPAWN_DATA{

	string groupName;
	int spawnTime;
	string spawnPositionName;

    public SPAWN_DATA()
    {
    }


	public void SetData(string _groupname, int _spawnTime, string _position)
	{
		this.groupName = _groupname;
		this.spawnTime = _spawnTime;
		this.spawnPositionName = _position;
	}

	public GoogleFu.group_seetRow GetGroupInfo()
	{
		return GoogleFu.group_seet.Instance.GetRow(this.groupName);
	}


	public int GetSpawnTime()
	{
		return this.spawnTime;
	}


	public string GetSpawnPositionName()
	{
		return this.spawnPositionName;
	}

	
}

/*
 * Defines missions that count progress from a baseline. When a mission starts, it takes a snapshot
 * of a running total from StatisticsManager into startCount, and its current count is that total
 * minus the snapshot, so only what happens after the start counts. MissionBase holds the shared
 * state and saves the started and ended flags through ES2 under keys built from missionNumber;
 * each subclass chooses the statistic and also saves its baseline under "start_count". Load
 * restores the flags and then calls the subclass's OnLoad to restore the baseline, so
 * missionNumber must be set before Load or StartMission. A mission reports itself complete once
 * the counted amount reaches targetCount.
 */
using UnityEngine;
using Moon;

public abstract class MissionBase
{
    public enum MISSION_TYPE
    {
        MONSTER_KILL,
        CRITICAL_COUNT,
        COIN_COUNT,
        OBSTACLE_COUNT,
        FEVER_COUNT,
    }

    /// <summary>
    /// Stored as the "start_mission" flag; subclasses treat a mission as incomplete until it is
    /// true.
    /// </summary>
    protected bool bStartMission = false;
    protected int missionNumber;
    protected bool bEndMission = false;
    /// <summary>
    /// Value of the tracked statistic when the mission started; counts are measured relative to it.
    /// </summary>
    protected int startCount;
    protected int targetCount;
    protected int rewardCoin;
    /// <summary>
    /// Set when a mission starts, but neither StartMission nor Load stores it, so it is false again
    /// after a reload.
    /// </summary>
    public bool   bNewIcon = false;

    public MISSION_TYPE missiontype;
   
    
    public virtual void Load()
	{
		 
		// Each flag is read only if its key exists, so a mission that was never saved keeps its
		// default of false.
		if (ES2.Exists(MissionManager.MakeFileTag(missionNumber, "start_mission"))) {
			bStartMission = ES2.Load<bool>(MissionManager.MakeFileTag(missionNumber, "start_mission"));
		}
		if (ES2.Exists(MissionManager.MakeFileTag(missionNumber, "end_mission"))) {
			bEndMission = ES2.Load<bool>(MissionManager.MakeFileTag(missionNumber, "end_mission"));
		}
        // OnLoad runs after the flags are read because subclasses check bStartMission before they
        // load their baseline.
        OnLoad();
    }
	public void SetMissionNumber(int num)
	{
		missionNumber = num;
	}
	
    public virtual void OnLoad()
	{
	}
    
    /// <summary>
    /// The base answer is true; every subclass here overrides it to require a started mission that
    /// has reached its target.
    /// </summary>
    public virtual bool CheckMissionComplete()
	{
		return true;
	}
	
	public virtual void MissionUpdate()
	{
	}

    public virtual int GetCurrentCount()
    {
        return 0;
    }

	public virtual int GetTargetCount()
	{
		return targetCount;
    }

    public virtual float GetCurrentProgress()
    {
        // A zero count returns 0 without dividing. Otherwise the result is current over target,
        // e.g. 30 of 100 gives 0.3, and values above 1 are not capped.
        if (GetCurrentCount() == 0)
        {
            return 0f;
        }
        else
        {
            return (float)GetCurrentCount()/ (float)GetTargetCount();
        }
    }


    public virtual void StartMission()
    {        
        bStartMission = true;
        // Saving the flag here lets Load resume a started mission after a restart.
        ES2.Save<bool>(bStartMission , MissionManager.MakeFileTag( missionNumber, "start_mission"));
		bNewIcon = true;
	}

    public int GetRewardCoin()
	{
		return rewardCoin;
	}

    public bool IsStartMission()
    {
        return bStartMission;
    }

	public bool IsNewIcon()
    {
        return bNewIcon;
    }
            
    public virtual void EndMission()
    {
        bEndMission = true;
        ES2.Save<bool>(bEndMission, MissionManager.MakeFileTag(missionNumber, "end_mission"));
	}
	
	public virtual string GetMissionDesc()
	{
		string str = string.Empty;
		switch (missiontype) {
			case MISSION_TYPE.COIN_COUNT :
				str = Localization.Get("mission_coin_count");
			break;
			case MISSION_TYPE.CRITICAL_COUNT :
				str = Localization.Get("mission_critical_count");
			break;
			case MISSION_TYPE.FEVER_COUNT :
				str = Localization.Get("mission_fever");
			break;
			case MISSION_TYPE.MONSTER_KILL :
				str = Localization.Get("mission_monster_kill");
			break;
			case MISSION_TYPE.OBSTACLE_COUNT :
				str = Localization.Get("mission_obstacle");
			break;
		}
		// The localized text is used as a format string, with the target count as {0}; a type with
		// no case leaves the string empty.
		str = string.Format(str, GetTargetCount());
		return str;
	}
    public bool IsEndMission()
    {
        return bEndMission;
    }
}

public class MissionCoinCount : MissionBase
{

    /// <summary>
    /// The constructor stores the number used for save keys, so SetMissionNumber is only needed to
    /// change it.
    /// </summary>
    public MissionCoinCount ( int missionIndex,int _targetCount, int rewardcoin)
    {
		missionNumber = missionIndex;
		targetCount = _targetCount;
        missiontype = MISSION_TYPE.COIN_COUNT;
		rewardCoin = rewardcoin;
		Debug.Log("mission coin "+ _targetCount);
	}

	public override bool CheckMissionComplete()
    {
        if (bStartMission == false)
            return false;

        // Complete once the coins gained since the start reach the target: e.g. a start total of
        // 500, a current total of 800 and a target of 300 give a count of 300, which completes.
        if (targetCount <= GetCurrentCount())
        {
            return true;
        }
        return false;
    }

    public override void StartMission()
    {
        base.StartMission();
        // The baseline is taken after base.StartMission has saved the started flag, and it is
        // saved too, so the count survives a reload.
        startCount = MonoSingleton<StatisticsManager>.instance.GetTotalCoinCount();


        ES2.Save<int>( startCount, MissionManager.MakeFileTag( missionNumber, "start_count"));
	}

    public override int GetCurrentCount()
    {
        // Based on the lifetime coin total, so coins earned before the mission started are
        // excluded.
        return MonoSingleton<StatisticsManager>.instance.GetTotalCoinCount() - startCount;
    }

    public override void EndMission()
    {
        base.EndMission();
    }

    public override void OnLoad()
    {
        // For a mission that was not started, nothing is loaded and startCount stays 0.
        if (bStartMission == false)
            return;
        base.OnLoad();

        if (ES2.Exists(MissionManager.MakeFileTag(missionNumber, "start_count")))
        {
            startCount = ES2.Load<int>(MissionManager.MakeFileTag(missionNumber, "start_count"));
        }
        
    }
}


/// <summary>
/// Same baseline scheme as MissionCoinCount, measured on StatisticsManager's critical count.
/// </summary>
public class MissionCriticalCount : MissionBase
{

    public MissionCriticalCount (int missionIndex, int _targetCount, int rewardcoin)
    {
		missionNumber = missionIndex;
        targetCount = _targetCount;
        missiontype = MissionBase.MISSION_TYPE.CRITICAL_COUNT;
        rewardCoin = rewardcoin;
        Debug.Log("mission critical " + _targetCount);

	}

	public override bool CheckMissionComplete()
    {
        if (bStartMission == false)
            return false;

        if (targetCount <= GetCurrentCount())
        {
            return true;
        }
        return false;
    }

    public override void StartMission()
    {
        base.StartMission();
        startCount = MonoSingleton<StatisticsManager>.instance.GetCriticalCount();
        ES2.Save<int>( startCount, MissionManager.MakeFileTag( missionNumber, "start_count"));
	}

    public override int GetCurrentCount()
    {
        return MonoSingleton<StatisticsManager>.instance.GetCriticalCount()- startCount;
    }

    public override void EndMission()
    {
        base.EndMission();
    }

    public override void OnLoad()
    {
        if (bStartMission == false)
            return;
        base.OnLoad();
        if (ES2.Exists(MissionManager.MakeFileTag(missionNumber, "start_count")))
        {
            startCount = ES2.Load<int>(MissionManager.MakeFileTag(missionNumber, "start_count"));
        }        
    }
}


/// <summary>
/// Same baseline scheme, measured on StatisticsManager's fever count.
/// </summary>
public class MissionFeverCount : MissionBase
{
    public MissionFeverCount(int missionIndex, int _targetCount, int rewardcoin)
	{
		missionNumber = missionIndex;
        targetCount = _targetCount;
        rewardCoin = rewardcoin;
        missiontype = MissionBase.MISSION_TYPE.FEVER_COUNT;
        Debug.Log("mission fevercount " + _targetCount);

    }

	public override bool CheckMissionComplete()
    {
        if (bStartMission == false)
            return false;

        if (targetCount <= GetCurrentCount())
        {
            return true;
        }
        return false;
    }

    public override void StartMission()
    {
        base.StartMission();
        startCount = MonoSingleton<StatisticsManager>.instance.GetFeverCount();
        ES2.Save<int>( startCount, MissionManager.MakeFileTag( missionNumber, "start_count"));
	}

    public override int GetCurrentCount()
    {
        return MonoSingleton<StatisticsManager>.instance.GetFeverCount() - startCount;
    }

    public override void EndMission()
    {
        base.EndMission();
    }

    public override void OnLoad()
    {
        if (bStartMission == false)
            return;
        base.OnLoad();

        if (ES2.Exists(MissionManager.MakeFileTag(missionNumber, "start_count")))
        {
            startCount = ES2.Load<int>(MissionManager.MakeFileTag(missionNumber, "start_count"));
        }        
    }
}


/// <summary>
/// Same baseline scheme, but the kill count is read for one targetStage and targetSubStage pair, so
/// only kills recorded for that pair count.
/// </summary>
public class MissionKillMonster : MissionBase
{
    int targetStage;
    int targetSubStage;

	public MissionKillMonster(int missionIndex, int _targetCount, int _targetStage, int _targetSubStage, int rewardcoin)
	{
		missionNumber = missionIndex;
        targetCount = _targetCount;
        targetStage = _targetStage;
        targetSubStage = _targetSubStage;
        rewardCoin = rewardcoin;
        missiontype = MissionBase.MISSION_TYPE.MONSTER_KILL;
        Debug.Log("mission kill count " + _targetCount);
	}
	
	public override bool CheckMissionComplete()
    {
        if (bStartMission == false)
            return false;

        if(targetCount <= GetCurrentCount())
        {
            return true;
        }
        return false;
    }

    public override void StartMission()
    {
        base.StartMission();
        // The baseline is taken for the same stage pair that GetCurrentCount reads later.
        startCount = MonoSingleton<StatisticsManager>.instance.GetEnemyKillCount(targetStage, targetSubStage);
        ES2.Save<int>(startCount, MissionManager.MakeFileTag(missionNumber, "start_count"));
    }

    public override int GetCurrentCount()
    {
        return MonoSingleton<StatisticsManager>.instance.GetEnemyKillCount(targetStage, targetSubStage) - startCount;
    }

    public override void EndMission()
    {
        base.EndMission();
    }

    public override void OnLoad()
    {
        Debug.Log("on load");

        if ( bStartMission == false)
            return;

        base.OnLoad();

        if (ES2.Exists(MissionManager.MakeFileTag(missionNumber, "start_count")))
        {
            startCount = ES2.Load<int>(MissionManager.MakeFileTag(missionNumber, "start_count"));
        }        
    }
}


/// <summary>
/// Same baseline scheme, measured on StatisticsManager's obstacle destroy count.
/// </summary>
public class MissionObstacleCount : MissionBase
{
    public MissionObstacleCount( int missionIndex, int _targetCount, int rewardcoin)
    {
        missionNumber = missionIndex;
        targetCount = _targetCount;
        rewardCoin = rewardcoin;
        missiontype = MissionBase.MISSION_TYPE.OBSTACLE_COUNT;
        Debug.Log("mission obstacle " + _targetCount);
    }

	public override bool CheckMissionComplete()
    {
        if (bStartMission == false)
            return false;

        if (targetCount <= GetCurrentCount())
        {
            return true;
        }
        return false;
    }

    public override void StartMission()
    {
        base.StartMission();
        startCount = MonoSingleton<StatisticsManager>.instance.GetObstacleDestroyCount();
        ES2.Save<int>(startCount, MissionManager.MakeFileTag(missionNumber, "start_count"));
	}

    public override int GetCurrentCount()
    {
        return MonoSingleton<StatisticsManager>.instance.GetObstacleDestroyCount() - startCount;
	}

    public override void EndMission()
    {
        base.EndMission();
    }

    public override void OnLoad()
    {
        if (bStartMission == false)
            return;
        base.OnLoad();

        if (ES2.Exists(MissionManager.MakeFileTag(missionNumber, "start_count")))
        {
            startCount = ES2.Load<int>(MissionManager.MakeFileTag(missionNumber, "start_count"));
        }        
    }
}

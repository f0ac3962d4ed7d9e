/*
 * Builds mission objects from the GoogleFu mission sheet at Init and lets each load its saved
 * state. A mission is created only for rows whose type matches one of five names.
 * GetCurrentMission walks the list in sheet order and returns the first mission not yet ended,
 * starting it if needed. It returns null once every mission has ended.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionManager : MonoSingleton<MissionManager> {
    const string FILE_NAME = "missiondata.troll";
    const string missionFormat = "mission_{0}_{1}";


    List<MissionBase> missionList;

    const int MAX_MISSION_COUNT = 1;

    /// <summary>
    /// Example: (2, "count") gives "missiondata.troll?tag=mission_2_count".
    /// </summary>
    public static string MakeFileTag(int missionNumber, string _tag) {
        return string.Format("{0}?tag={1}", FILE_NAME, string.Format(missionFormat, missionNumber, _tag));
    }

    public override void Init()
    {
        base.Init();

        missionList = new List<MissionBase>();

        // i serves as both row id and mission index. Rows with other types are skipped, so list
        // positions can fall behind row numbers; IsMissionComplete indexes the list, not the
        // sheet.
        for (int i = 0; i < GoogleFu.mission.Instance.Rows.Count; ++i) {
            GoogleFu.missionRow row = GoogleFu.mission.Instance.GetRow((GoogleFu.mission.rowIds)(i));
            switch (row._MISSIONTYPE) {
                case "kill_count":
                    missionList.Add(new MissionKillMonster(i, row._TARGETVALUE, row._TARGETSTAGE, row._TARGETSUBSTAGE, row._REWARDCOIN));
                    break;
                case "critical_count":
                    missionList.Add(new MissionCriticalCount(i, row._TARGETVALUE, row._REWARDCOIN));
                    break;
                case "coin_count":
                    missionList.Add(new MissionCoinCount(i, row._TARGETVALUE, row._REWARDCOIN));
                    break;
                case "obstacle_destroy_count":
                    missionList.Add(new MissionObstacleCount(i, row._TARGETVALUE, row._REWARDCOIN));
                    break;
                case "fever_count":
                    missionList.Add(new MissionFeverCount(i, row._TARGETVALUE, row._REWARDCOIN));
                    break;
            }
        }

        Debug.Log(missionList.Count);
        foreach (MissionBase mm in missionList) {
            mm.Load();
        }
    }

    /// <summary>
    /// Has side effects: the first call on a mission starts it, and a later call on an already
    /// started mission clears its bNewIcon flag.
    /// </summary>
    public MissionBase GetCurrentMission() {
        Debug.Log(missionList.Count);
        foreach (MissionBase mm in missionList) {
            Debug.Log("check mission");
            if (!mm.IsEndMission()) {
                
                if (!mm.IsStartMission()) {
                    mm.StartMission();
                } else {
                    mm.bNewIcon = false;
                }
                Debug.Log("find mission");
                return mm;
            }
        }
        return null;
    }

    public bool IsMissionComplete(int _index) {
        return missionList[_index].CheckMissionComplete();
    }
}

using System;
using UnityEngine;

/// <summary>
/// One achievement entry: a local ID, the ID reported to the game service, a type, and a Parameter
/// holding either a target count or a stage number.
/// </summary>
[Serializable]
public class Achievement2
{
    public string ID;							// 개발자가 관리하는 고유 ID
    public string GameServiceID;                // 구글 게임서버의 업적ID
    public AchievementType Type;
    public int Parameter;

    public Achievement2()
    {
    }
	public string GetReportID()
    {
        return GameServiceID;
    }
}

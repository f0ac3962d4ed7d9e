/*
 * Periodically reports achievement progress to the game service. Update adds up frame time, and
 * once CHECK_SECONDS has passed, CheckAchievements reads the player's current statistics from
 * UserInfoManager and reports a 0–100 percentage for each entry in List. Each entry's Type picks
 * which statistic is used, and its Parameter is the target that statistic is divided by. The
 * mSeconds timer is reset by Initialize and after every check.
 */
using System;
using UnityEngine;


public class Achievements : ST_XMLSingleton<Achievements>
{
    const float CHECK_SECONDS = 30;
    // 초단위로 업적상황을 체크해서 업데이트한다.

    public Achievement2[] List;
    float mSeconds = 0;
    public Achievement2[] GetAchievements() { return List; }

    /// <summary>
    /// Any index out of range, negative ones included, gives null instead of throwing.
    /// </summary>
    public Achievement2 GetAchievement(int iIndex) { return (0 <= iIndex && iIndex < List.Length) ? List[iIndex] : null; }

    public void CheckAchievements()
    {
        // Without a game center instance nothing is reported, but Update still resets the timer
        // afterwards.
        ST_GameCenter gameCenter = ST_GameCenter.GetInstance();
        if (gameCenter == null)
            return;

        UserInfoManager user = UserInfoManager.instance;
        bool	bStageComplete = false;

		// The statistics are read once, before the loop, so every achievement in one pass sees the
		// same snapshot; GetBlowAwayEnemies also saves its result as a side effect.
		int completeRankStage = user.GetStageCompleteByTopRank();
		int maxSkillCount = user.GetMaxSkillCount();
		int maxGradeEquipCount = user.GetMaxGradeEquipCount();
		int userCoin = user.GetUserCoin();
		int blowAwayEnemies = user.GetBlowAwayEnemies();

		foreach (var _temp in this.GetAchievements())
        {
			float fProgress = 0.0f;
            switch (_temp.Type)
            {
                case AchievementType.TUTORIAL_CLEAR:
                    {
                        if (!MonoSingleton<GlobalDataManager>.instance.IsTutorial())
                        {
                            // Reported only once the tutorial is over; with Parameter 1 this gives
                            // 10000, which is clamped to 100.
                            fProgress = Mathf.Clamp((100f / _temp.Parameter) * 100f, 0f, 100f);
                            gameCenter.ReportAchievement(_temp.GetReportID(), fProgress);
                        }
                    }
                    break;
                case AchievementType.STAGE_CLEAR:
                    {
						bStageComplete = user.IsStageComplete(_temp.Parameter);
						// Clamping 10000 always yields 100, so this type is all-or-nothing: 100
						// once the stage is complete, otherwise 0.
						if (bStageComplete) 
							fProgress = Mathf.Clamp(10000f, 0f, 100f);
						else
							fProgress = Mathf.Clamp(0f, 0f, 100f);
                        gameCenter.ReportAchievement(_temp.GetReportID(), fProgress);
                    }
                    break;
                case AchievementType.GET_LEGENDARY_GUARDIAN:
					// The statistic over the target, as a percentage: e.g. 3 top-ranked substages
					// against Parameter 10 gives 30, and anything past the target stays at 100.
					fProgress = Mathf.Clamp((float)completeRankStage/(float)_temp.Parameter * 100f, 0f, 100f);
					gameCenter.ReportAchievement(_temp.GetReportID(), fProgress);
                    break;
                case AchievementType.GET_SKILL_MASTER:
					fProgress = Mathf.Clamp((float)maxSkillCount / (float)_temp.Parameter * 100f, 0f, 100f);
					gameCenter.ReportAchievement(_temp.GetReportID(), fProgress);
                    break;
                case AchievementType.ITEM_COLLECTOR:
					fProgress = Mathf.Clamp((float)maxGradeEquipCount / (float)_temp.Parameter * 100f, 0f, 100f);
					gameCenter.ReportAchievement(_temp.GetReportID(), fProgress);
                    break;
                case AchievementType.COIN_TOTAL:
					fProgress = Mathf.Clamp((float)userCoin / (float)_temp.Parameter * 100f, 0f, 100f);
					gameCenter.ReportAchievement(_temp.GetReportID(), fProgress);
                    break;
                case AchievementType.COUNT_BLOW_AWAY_ENEMIES:
					fProgress = Mathf.Clamp((float)blowAwayEnemies / (float)_temp.Parameter * 100f, 0f, 100f);
					gameCenter.ReportAchievement(_temp.GetReportID(), fProgress);
                    break;
            }

            // Logged for every entry, including types with no case above, which keep a progress of
            // 0.
            Debug.Log("### Achievements.ReportAchievement ID=" + _temp.ID + ", iProgress=" + fProgress);
        }
    }

    protected override void Initialize()
    {
        mSeconds = 0f;
    }

    void Update()
    {
        // The frame that triggers the check adds no deltaTime, so checks run about every 30
        // seconds plus one frame.
        if (mSeconds >= CHECK_SECONDS)
        {
            this.CheckAchievements();
            mSeconds = 0f;
        }
        else
        {
            mSeconds += Time.deltaTime;
        }
    }
}

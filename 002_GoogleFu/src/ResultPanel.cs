using UnityEngine;

/// <summary>
/// Stage result: saves the rank, credits the run's coins and the mission reward, then leads to the
/// next stage or the lobby.
/// </summary>
public class ResultPanel : MonoBehaviour {
	const int STAGE_COUNT = 10;
	const int SUBSTAGE_MAX = 3;

	public UILabel coinLabel;
	public UILabel killLabel;
	public UILabel criticalLabel;
	public UILabel rewardLabel;
	public GameObject[] rankStarList;

	public UIButton nextButton;
	public UIButton lobbyButton;
	public string stageSelectSceneName = "StageSelectScene";

	void Start() {
		EventDelegate.Set(nextButton.onClick, OnNextStage);
		EventDelegate.Set(lobbyButton.onClick, OnLobby);
	}

	// Base camp HP left: 70 % or more gives 3, 40 % or more 2, else 1.
	public static int GetRank(float hpRate) {
		if (hpRate >= 0.7f) return 3;
		if (hpRate >= 0.4f) return 2;
		return 1;
	}

	public void ShowPanel() {
		GameManager game = MonoSingleton<GameManager>.instance;
		UserInfoManager user = MonoSingleton<UserInfoManager>.instance;
		int stage = MonoSingleton<GlobalDataManager>.instance.GetStage();
		int substage = MonoSingleton<GlobalDataManager>.instance.GetSubStage();

		// The best rank is kept, so a weaker replay does not take gems away.
		int rank = GetRank(game.GetBasecamp().GetHpRemainRate());
		if (rank > user.GetStageRank(stage, substage)) {
			user.SetStageRank(stage, substage, rank);
		}

		user.AddUserCoin(game.GetCoin());

		int reward = 0;
		MissionBase mission = MonoSingleton<MissionManager>.instance.GetCurrentMission();
		if (mission != null && mission.CheckMissionComplete()) {
			reward = mission.GetRewardCoin();
			user.AddUserCoin(reward);
			mission.EndMission();
			MonoSingleton<SoundManager>.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_CLEAR_MISSION);
		}

		coinLabel.text = string.Format("{0:N0}", game.GetCoin());
		killLabel.text = string.Format("{0:N0}", game.GetEnemyKillCount());
		criticalLabel.text = string.Format("{0:N0}", game.GetCriticalHit());
		rewardLabel.text = string.Format("{0:N0}", reward);

		for (int i = 0; i < rankStarList.Length; ++i) {
			rankStarList[i].GetComponent<UISprite>().color = i < rank ? Color.white : Color.black;
		}

		gameObject.SetActive(true);
		MonoSingleton<SoundManager>.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_POPUP);
	}

	// The stage select opens on the next sub-stage (after 3 comes the next stage; the last one stays).
	void OnNextStage() {
		int stage = MonoSingleton<GlobalDataManager>.instance.GetStage();
		int substage = MonoSingleton<GlobalDataManager>.instance.GetSubStage();
		if (substage < SUBSTAGE_MAX) {
			substage++;
		} else if (stage < STAGE_COUNT) {
			stage++;
			substage = 1;
		}
		MonoSingleton<GlobalDataManager>.instance.SetStage(stage, substage);
		MonoSingleton<GlobalDataManager>.instance.NextStageSetting(true);
		LoadScene(stageSelectSceneName);
	}

	void OnLobby() {
		LoadScene("Lobby");
	}

	void LoadScene(string sceneName) {
		nextButton.collider.enabled = false;
		lobbyButton.collider.enabled = false;
		MonoSingleton<SoundManager>.instance.PlayBGM(SoundManager.BGM_SOUND_TYPE.BGM_LOBBY);
		MonoSingleton<LoadAsyncLevel>.instance.Load(sceneName);
	}
}

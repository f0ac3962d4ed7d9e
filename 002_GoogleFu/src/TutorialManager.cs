/*
 * Runs a step-by-step tutorial in one of three modes chosen by type: in-game, skill equip or item
 * equip. Each step pauses time and queues a localized message box addressed to this object. In the
 * in-game mode, a step also spawns enemy groups that do not move. The box's reply arrives as
 * OnMessageBox, which resumes time and then either schedules NextStep after a delay or loads the
 * next scene. The first three in-game steps instead advance from Update once their enemies are
 * gone. tutorialStep is cast to the enum that matches type, so the same number means a different
 * step in each mode.
 */
using UnityEngine;

public class TutorialManager : MonoSingleton<TutorialManager> {
	public TUTORIAL_TYPE type;
	/// <summary>
	/// A 0-based index into the step enum for the current type; StartTutorial sets it to 0 and
	/// NextStep increments it.
	/// </summary>
	int tutorialStep = 0;
	bool bTutorialStart = false;
	public GameObject tutorialPanel;				//입장시에 표시되어있내
	public GameObject skillPreviewPanel;			//비활성화 상태로 존재, 컨트롤 끊기면 표시, 버프 열었을 경우는 off
	GameObject enemyBase;

	/// <summary>
	/// While true, Update skips all checks. NextStep sets it and StepProcess clears it at its end,
	/// so checks resume only after the new step is set up.
	/// </summary>
	bool bWaitMode = true;
	
	/// <summary>
	/// Stops IngameUpdate from scheduling NextStep again during the 3-second Invoke delay; NextStep
	/// resets it.
	/// </summary>
	bool bInvokeNextStep = false;							//이거 무쪼건 fasle로

	public enum TUTORIAL_TYPE {
		INGAME,
		SKILL_EQUIP,
		ITEM_EQUIP
	}

	//인게임용 튜토리얼 스텝
	public enum INGAME_STATE {
		JUMP_CONTROL,
		JUMP_CONTROL2,
		FEVER_MODE,
		INGAME_COMPLETE,
		SKILL_SCENEMOVE,
	}
	public enum SKILL_STATE {
		SKILL_1,
		SKILL_2,
		SKILL_3,
		EQUIP_SCENEMOVE,
	}
	public enum EQUIP_STATE {
		EQUIP_1,
		EQUIP_2,
		EQUIP_3,
		COMPLETE,
	}

	public override void Init() {
		base.Init();
	}

	void Start () {
		if(MonoSingleton<GlobalDataManager>.instance.IsTutorial() == true) {
			StartTutorial();
		} else {
			if(tutorialPanel != null)
				tutorialPanel.SetActive(false);
		}
	}

	public void StartTutorial() {
		//종료배너
		Native.TerminateBanner();
		bTutorialStart = true;

		if(tutorialPanel != null)
			tutorialPanel.SetActive(true);
		
		switch(type) {
		case TUTORIAL_TYPE.INGAME:
			break;
		case TUTORIAL_TYPE.SKILL_EQUIP:
			break;
		case TUTORIAL_TYPE.ITEM_EQUIP:
			break;
		}

		// Resetting here means any call to StartTutorial begins again from the first step.
		tutorialStep = 0;
		StepProcess();
	}

	public void NextStep() {
		bWaitMode = true;
		tutorialStep++;
		bInvokeNextStep = false;
		StepProcess();
	}

	void StepProcess() {
		//일시정지
		Time.timeScale = 0;

		// Every step leaves time paused until OnMessageBox restores it, except JUMP_CONTROL, which
		// sets time back to 1 right away.
		if(type == TUTORIAL_TYPE.INGAME) {
			switch((INGAME_STATE)tutorialStep) {
			case INGAME_STATE.JUMP_CONTROL:
				Time.timeScale = 1;
				MonoSingleton<UiPanelManager>.instance.MessageBox(Localization.Get("tutorial_JUMP_CONTROL"), gameObject);
				// Each spawned group is told to stop moving immediately after it is created.
				MonoSingleton<EnemyManager>.instance.SpawnCustomGroup(CreateGroupSeet(), GameObject.Find("tutorial_spawn_right").transform.position).StopMove();
				break;
			case INGAME_STATE.JUMP_CONTROL2:
				MonoSingleton<UiPanelManager>.instance.MessageBox(Localization.Get("tutorial_JUMP_CONTROL2"), gameObject);
				MonoSingleton<EnemyManager>.instance.SpawnCustomGroup(CreateGroupSeet(), GameObject.Find("tutorial_spawn_up").transform.position).StopMove();
				
				// Activates the first child of the left spawn point. The JUMP_CONTROL2 check waits
				// until this object is destroyed, since a destroyed Unity object compares equal to
				// null.
				enemyBase = GameObject.Find ("tutorial_spawn_left").transform.GetChild(0).gameObject;
				if(enemyBase != null) {
					enemyBase.SetActive(true);
				}
				break;
			case INGAME_STATE.FEVER_MODE:
				MonoSingleton<UiPanelManager>.instance.MessageBox(Localization.Get("tutorial_FEVER_MODE"), gameObject);
				MonoSingleton<EnemyManager>.instance.SpawnCustomGroup(CreateGroupSeet(), GameObject.Find("tutorial_spawn_left").transform.position).StopMove();
				MonoSingleton<EnemyManager>.instance.SpawnCustomGroup(CreateGroupSeet(), GameObject.Find("tutorial_spawn_right").transform.position).StopMove();
				MonoSingleton<EnemyManager>.instance.SpawnCustomGroup(CreateGroupSeet(), GameObject.Find("tutorial_spawn_up").transform.position).StopMove();
				MonoSingleton<EnemyManager>.instance.SpawnCustomGroup(CreateGroupSeet(), GameObject.Find("tutorial_spawn_down").transform.position).StopMove();
				// Forces player fever mode with 99 and clears bWaitMode right away.
				OnFeverModeStart();
				break;
			case INGAME_STATE.INGAME_COMPLETE:
				MonoSingleton<UiPanelManager>.instance.MessageBox(Localization.Get("tutorial_COMPLETE"), gameObject);
				MonoSingleton<UserInfoManager>.instance.IngameTutorialComplete();
				break;
			case INGAME_STATE.SKILL_SCENEMOVE:
				MonoSingleton<UiPanelManager>.instance.MessageBox(Localization.Get("tutorial_SKILL_EQUIP_SCENEMOVE"), gameObject);
				break;
			}


		} else if (type == TUTORIAL_TYPE.SKILL_EQUIP) {
			switch((SKILL_STATE)tutorialStep) {
			case SKILL_STATE.SKILL_1:			//킬 램프 정비.. 첫번째 스킬을 장착해주세요.
				MonoSingleton<UiPanelManager>.instance.MessageBox(Localization.Get("tutorial_SKILL_0"), gameObject);
				break;
			case SKILL_STATE.SKILL_2:			//단, 하나의 스킬만 장착가능. 지금은 이것만 사용해 주세요.
				MonoSingleton<UiPanelManager>.instance.MessageBox(Localization.Get("tutorial_SKILL_1"), gameObject);
				break;
			case SKILL_STATE.SKILL_3:			//스킬을 바꿔보세요. (완료하면 한턴 쉬고 씬 전환)
				MonoSingleton<UiPanelManager>.instance.MessageBox(Localization.Get("tutorial_SKILL_2"), gameObject);
				break;
			case SKILL_STATE.EQUIP_SCENEMOVE:		//아이템 장착 씬으로 이동
				MonoSingleton<UiPanelManager>.instance.MessageBox(Localization.Get("tutorial_SKILL_3"), gameObject);
				break;
			}
			
		} else if (type == TUTORIAL_TYPE.ITEM_EQUIP) {
			switch((EQUIP_STATE)tutorialStep) {
			case EQUIP_STATE.EQUIP_1:				//장비 정비실입니다.
				MonoSingleton<UiPanelManager>.instance.MessageBox(Localization.Get("tutorial_EQUIP_0"), gameObject);
				break;
			case EQUIP_STATE.EQUIP_2:				//첫번째!
				MonoSingleton<UiPanelManager>.instance.MessageBox(Localization.Get("tutorial_EQUIP_1"), gameObject);
				break;
			case EQUIP_STATE.EQUIP_3:				//두번째!
				MonoSingleton<UiPanelManager>.instance.MessageBox(Localization.Get("tutorial_EQUIP_2"), gameObject);
				break;
			case EQUIP_STATE.COMPLETE:				//훌륭합니다!
				MonoSingleton<UiPanelManager>.instance.MessageBox(Localization.Get("tutorial_EQUIP_3"), gameObject);
				// Reaching the last item-equip step turns the global tutorial flag off.
				MonoSingleton<GlobalDataManager>.instance.SetTutorial(false);
				break;
			}
		}
		
		bWaitMode = false;
	}

	/// <summary>
	/// Reached by name as the default message-box callback, so it runs once the player answers each
	/// box.
	/// </summary>
	void OnMessageBox(bool bOk) {
		//player 조종가능케 됨.
		if(type == TUTORIAL_TYPE.INGAME) {
			MonoSingleton<GameManager>.instance.player.ControlLock(false);
		}
		Time.timeScale = 1;


		if(type == TUTORIAL_TYPE.INGAME) {
			switch((INGAME_STATE)tutorialStep) {
			case INGAME_STATE.JUMP_CONTROL:
				break;
			case INGAME_STATE.JUMP_CONTROL2:
				break;
			case INGAME_STATE.FEVER_MODE:
				break;
			case INGAME_STATE.INGAME_COMPLETE:
				// INGAME_COMPLETE advances by itself after 1 second to SKILL_SCENEMOVE, whose
				// reply loads SkillScene.
				Invoke("NextStep", 1);
				break;
			case INGAME_STATE.SKILL_SCENEMOVE:
				
				MonoSingleton<LoadAsyncLevel>.instance.Load("SkillScene");
				break;
			}
			
			
		} else if (type == TUTORIAL_TYPE.SKILL_EQUIP) {
			switch((SKILL_STATE)tutorialStep) {
			case SKILL_STATE.SKILL_1:			//킬 램프 정비.. 첫번째 스킬을 장착해주세요.
				Invoke("NextStep", 2);
				break;
			case SKILL_STATE.SKILL_2:			//단, 하나의 스킬만 장착가능. 지금은 이것만 사용해 주세요.
				Invoke("NextStep", 2);
				break;
			case SKILL_STATE.SKILL_3:			//스킬을 바꿔보세요. (완료하면 한턴 쉬고 씬 전환)
				Invoke("NextStep", 1);
				break;
			case SKILL_STATE.EQUIP_SCENEMOVE:		//아이템 장착 씬으로 이동
				if(tutorialPanel != null)
					tutorialPanel.SetActive(false);

				// Hides the tutorial panel before the equip scene loads.
				MonoSingleton<LoadAsyncLevel>.instance.Load("EquipItemScene");
				break;
			}
			
		} else {
			// This else branch handles ITEM_EQUIP, the only remaining type.
			switch((EQUIP_STATE)tutorialStep) {
			case EQUIP_STATE.EQUIP_1:				//장비 정비실입니다.
				Invoke("NextStep", 1);
				break;
			case EQUIP_STATE.EQUIP_2:				//첫번째!
				Invoke("NextStep", 1);
				break;
			case EQUIP_STATE.EQUIP_3:				//두번째!
				Invoke("NextStep", 1);
				break;
			case EQUIP_STATE.COMPLETE:			
				if(tutorialPanel != null)
					tutorialPanel.SetActive(false);
				
				MonoSingleton<LoadAsyncLevel>.instance.Load("Lobby");
				break;
			}
		}
	}

	GoogleFu.group_seetRow CreateGroupSeet() {
		// Every spawn uses this same fixed row of values, built fresh on each call.
		return new GoogleFu.group_seetRow("triangle", "2", "balance", "knight_level1","5", "knight_level1","5", "knight_level1", "3", "knight_level1", "0", "knight_level1", "0");
	}

	void OnFeverModeStart() {
		MonoSingleton<GameManager>.instance.player.ForceFeverMode(99);
		bWaitMode = false;
	}

	void OnControlStart() {
		bWaitMode = false;
	}

	void IngameUpdate() {
		if(bInvokeNextStep == true)
			return;

		switch((INGAME_STATE)tutorialStep) {
		case INGAME_STATE.JUMP_CONTROL:
		case INGAME_STATE.JUMP_CONTROL2:
			// For JUMP_CONTROL, enemyBase has not been assigned yet and is still null, so only the
			// enemy count matters. For JUMP_CONTROL2, the activated base must also be destroyed.
			if(MonoSingleton<EnemyManager>.instance.GetEnemyCount() == 0 && enemyBase == null) {
				bInvokeNextStep = true;
				MonoSingleton<GameManager>.instance.player.ControlLock(true);
				// Player control stays locked through the 3-second delay and the next message,
				// until OnMessageBox unlocks it.
				Invoke("NextStep", 3);
			}
			break;
		case INGAME_STATE.FEVER_MODE:
			if(MonoSingleton<EnemyManager>.instance.GetEnemyCount() == 0) {
				bInvokeNextStep = true;
				// Fever mode was forced on in StepProcess, so it is stopped here once the four
				// groups are cleared.
				MonoSingleton<GameManager>.instance.player.StopFeverMode();
				MonoSingleton<GameManager>.instance.player.ControlLock(true);
				Invoke("NextStep", 3);
			}
			break;
		}
	}

	// Update is called once per frame
	void Update () {
		// Nothing is checked before StartTutorial runs or while a step is being set up.
		if(bWaitMode == true || bTutorialStart == false)
			return;

		switch(type) {
		case TUTORIAL_TYPE.INGAME:
			IngameUpdate();
			break;
		case TUTORIAL_TYPE.SKILL_EQUIP:
			break;
		}

	}
}

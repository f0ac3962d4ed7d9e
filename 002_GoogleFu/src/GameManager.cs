/*
 * Runs one play session of a stage. Start loads the map and enemies for the stage and sub-stage
 * held by GlobalDataManager, places the base camp and the player, and schedules path creation.
 * During play, other code reports coins, critical hits and kills here. Each sub-stage clear moves
 * the base camp and, after a delay, jumps the player to the next "start_position_N" object. A
 * session ends through StageClear, which saves statistics and shows result panels after delays, or
 * through GameOver, which offers a paid continue or gives up. Many steps are timed with Invoke by
 * method name, so renaming those methods silently breaks the delays.
 */
using UnityEngine;

public class GameManager : MonoSingleton<GameManager> {
    public MainCamera mainCamera;
    public Player player;
    public Transform baseCampPosition;
	/// <summary>
	/// Read from baseCampPosition in Start before GameStart runs; GameStart, StageClear and
	/// ContinueStart all dereference it.
	/// </summary>
	BaseCamp baseCamp;
    public UILabel systemMessage;

    /// <summary>
    /// Set true by GameStart and false by StageClear; only read through IsGameStart.
    /// </summary>
    bool bGameStart = false;
    /// <summary>
    /// Blocks repeated GameOver calls until ContinueStart clears it; GameOut sets it without the
    /// continue offer.
    /// </summary>
    bool bGameOver = false;

    public ExploderObject exploder;

    public GameObject pathFinder;
    public ResultPanel resultPanel;
    public ContinuePanel continuePanel;
    public GameObject gameoverPanel;
    public GameObject pausePanel;

    public GameObject stageComplete;

    /// <summary>
    /// Starts at 1, advanced by SubStageClear and reset by Reset; it picks which "start_position_N"
    /// object is used.
    /// </summary>
    int currentSubStage = 1;
    int score;
    int criticalHitCount;
    int coin;
    int enemykillCount;

    public GameObject reviveEffect;

    public UILabel criticialHitLabel;
    public UILabel coinLabel;

    Terrain terrain;

    public GameObject baseIcon;
    /// <summary>
    /// Rest position of the icon, saved in Start so every shake can restart from it.
    /// </summary>
    Vector3 baseiconPos;

    public GameObject feverTexture;
    public GameObject feverModeSprite;

    public GameObject startTexture;

    public GameObject stageClearPanel;
    public Camera uiCamera;
    public UITexture warringTexture;

    public GameObject PauseButton;

    public GameObject missionClear;

    void Start() {
		// Must run before GameStart, which moves the base camp.
		baseCamp = baseCampPosition.gameObject.GetComponent<BaseCamp>();

        GameStart();

        // The endpoints are set here so they are in place when CreateMap runs 0.1 seconds later,
        // after GameStart has instantiated the map.
        Pathfinder.instance.mapEndTransform = GameObject.Find("mapend").transform;
        Pathfinder.instance.mapStartTransform = GameObject.Find("mapstart").transform;

        Invoke("InvokePathCreate", 0.1f);

        // GetTerrainHeight falls back to the given y while this is still null.
        terrain = GameObject.Find("Terrain").GetComponent<Terrain>();

        SoundManager.instance.PlayBGM(SoundManager.BGM_SOUND_TYPE.BGM_INGAME);

        baseiconPos = baseIcon.transform.position;

        warringTexture.gameObject.SetActive(false);
    }

    /// <summary>
    /// Fever visuals and track go on together; HideFeverMode undoes both and restores the in-game
    /// track, and ContinueStart calls it.
    /// </summary>
    public void ShowFeverMode() {
        feverModeSprite.SetActive(true);
        feverTexture.SetActive(true);

        SoundManager.instance.PlayBGM(SoundManager.BGM_SOUND_TYPE.BGM_FEVER);
    }

    public void HideFeverMode() {
        feverModeSprite.SetActive(false);
        feverTexture.SetActive(false);

        SoundManager.instance.PlayBGM(SoundManager.BGM_SOUND_TYPE.BGM_INGAME);
    }

	//Basecamp 참조 반환
	public BaseCamp GetBasecamp () {
		return baseCamp;
	}

    void InvokePathCreate() {
        Pathfinder.instance.CreateMap();
    }

	//basecamp에 데미지를 입지 않는 시간 설정
	public void BasecampMuteki (float _time) {
		baseCamp.ForceNoDamage (_time);
	}

    public void BaseCampIconShake() {
        // Stopping the running tween and restoring the saved position keeps repeated shakes from
        // drifting the icon. Each axis moves up to 0.15 units, and ignoretimescale lets it shake
        // while Time.timeScale is 0.
        iTween.Stop(baseIcon);
        baseIcon.transform.position = baseiconPos;
        iTween.ShakePosition(baseIcon, iTween.Hash("amount", new Vector3(UnityEngine.Random.Range(-1.0f, 1.0f), UnityEngine.Random.Range(-1.0f, 1.0f), 0) * 0.15f, "time", 0.2f, "ignoretimescale", true));
    }

    
    GoogleFu.group_seetRow CreateGroupSeet () {
        return new GoogleFu.group_seetRow("col_cross", "2", "balance", "knight_level1", "4", "knight_level1", "4", "knight_level1", "4", "knight_level1", "0", "knight_level1", "0");
    }
	
	void Update () {
        
	}

    /// <summary>
    /// Samples the terrain under pos's x and z; the terrain's own height is returned, not pos.y
    /// plus it.
    /// </summary>
    public float GetTerrainHeight(Vector3 pos)
    {
        if (terrain == null) {
            return pos.y;
        }
        return terrain.SampleHeight(pos);
    }

    public int GetCurrentSubStage() {
        return currentSubStage;
    }

    /// <summary>
    /// Example: substage 1 sets currentSubStage to 2 and moves the base camp to start_position_2 at
    /// once. Three seconds later InvokeNextStage moves the player there and spawns that sub-stage's
    /// enemies.
    /// </summary>
    public void SubStageClear(int substage)
    {
        currentSubStage = substage + 1;

        StageSetting(currentSubStage);
        systemMessage.gameObject.SetActive(true);
        systemMessage.text = "StageClear";

        Invoke("InvokeNextStage", 3.0f);
    }

    public bool IsGameOver() {
        return bGameOver;
    }

    public void StageClear() {
        // The pause button's collider acts as a once-only flag. The first call disables it, so
        // later calls return at once, and GameGiveUp disabling it also blocks a clear afterwards.
        if (!this.PauseButton.collider.enabled) return;

        this.PauseButton.collider.enabled = false;
        StatisticsManager.instance.AddCriticalCount(this.GetCriticalHit());
        StatisticsManager.instance.AddEnemyKillCount(this.GetEnemyKillCount(),  GlobalDataManager.instance.GetStage(), GlobalDataManager.instance.GetSubStage());
        StatisticsManager.instance.AddCoinCount(this.GetCoin());
        StatisticsManager.instance.Save();
        // Player and base camp are made invulnerable. GameOver also ignores calls while
        // stageClearPanel is active, so a late death cannot override the clear.
        player.ForceMuteki();
		baseCamp.ForceNoDamage();
        bGameStart = false;
        stageClearPanel.SetActive(true);
        player.ControlLock(true);
        SoundManager.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_VICTORY);
        EnemyManager.instance.Reset();
        Invoke("InvokeResult", 2.0f);
    }

    /// <summary>
    /// GetCurrentMission may start a mission as a side effect. A completed mission shows only the
    /// mission-clear object, leaving the stage clear panel up; otherwise the result panel replaces
    /// it.
    /// </summary>
    void InvokeResult() {

        MissionBase currentMission = MissionManager.instance.GetCurrentMission();

        if (currentMission != null && currentMission.CheckMissionComplete()) {
            missionClear.SetActive(true);
        }else{
            missionClear.SetActive(false);
            resultPanel.ShowPanel();
            stageClearPanel.SetActive(false);
        }
        if (GlobalDataManager.instance.GetStage() == 10 && GlobalDataManager.instance.GetSubStage() == 3) {
            stageComplete.SetActive(true);
        } else {
            stageComplete.SetActive(false);
        }
    }

    public void ShowResultPanel() {
        OnMessageBox(true);
    }

    /// <summary>
    /// bOk is ignored; the result panel is shown and the stage clear panel hidden either way.
    /// </summary>
    void OnMessageBox(bool bOk) {
        resultPanel.ShowPanel();
        stageClearPanel.SetActive(false);
    }

    public void ShowWarringSprite() {
        warringTexture.gameObject.SetActive(true);
    }

    public void HideWarringSprite() {
        if (warringTexture.gameObject.activeSelf)
            warringTexture.gameObject.SetActive(false);
    }

    void InvokeNextStage() {
        EnemyManager.instance.Reset();
        systemMessage.gameObject.SetActive(false);
        // GetStartPoint reads currentSubStage, already advanced by SubStageClear.
        player.NextStageJump(GetStartPoint());
        // The stage comes from GlobalDataManager, as in GameStart.
        EnemyManager.instance.StageSetting(GlobalDataManager.instance.GetStage(), currentSubStage);
    }

    public void SystemMessage(string _text, int type = 0) {
        systemMessage.text = _text;
        systemMessage.gameObject.SetActive(true);
        // Type 0 shakes the label; any other value scales it in with TweenScale.
        if (type == 0) {
            iTween.ShakePosition(systemMessage.gameObject, Vector3.one, 0.2f);
        } else {
            UITweener.Begin<TweenScale>(systemMessage.gameObject, 0.3f);    
        }
        
        // Each call restarts the 3-second hide, so an earlier call's timer cannot hide a newer
        // message early.
        CancelInvoke("InvokeSystemTextReset");
        Invoke("InvokeSystemTextReset", 3.0f);
    }

    void InvokeSystemTextReset() {
        systemMessage.gameObject.SetActive(false);
    }

    void StageSetting(int substage) {
        // GameObject.Find returns null when no active object has this name, so a missing start
        // position throws on the next line.
        GameObject go = GameObject.Find("start_position_" + substage);
		baseCampPosition.position = go.transform.position;
    }

    public Transform GetStartPoint(int substage) {
        GameObject go = GameObject.Find("start_position_" + substage);
        return go.transform;
    }

    public Transform GetStartPoint() {
        GameObject go = GameObject.Find("start_position_" + currentSubStage);
        return go.transform;
    }

    /// <summary>
    /// Counters are not zeroed here, only the labels; Reset zeroes them.
    /// </summary>
    public void GameStart() {
        MapManager.instance.Load(GlobalDataManager.instance.GetStage(), GlobalDataManager.instance.GetSubStage());
        EnemyManager.instance.StageSetting(GlobalDataManager.instance.GetStage(), GlobalDataManager.instance.GetSubStage());

        resultPanel.gameObject.SetActive(false);
        continuePanel.gameObject.SetActive(false);
        mainCamera.CameraSetting(player.gameObject, 2.25f);

        // This local shadows the field, which Start assigns only after GameStart returns.
        Terrain terrain = GameObject.Find("Terrain").GetComponent<Terrain>();

		baseCamp.transform.position = GameObject.Find("start_position_1").transform.position;
		// Keeps x and z of start_position_1 and sets y to the terrain height there.
		baseCamp.transform.position = new Vector3 (baseCamp.transform.position.x, terrain.SampleHeight (baseCamp.transform.position), baseCamp.transform.position.z);

        // Vector3.back is negative z, so the player starts 5 units behind the base camp.
        player.transform.position = baseCamp.transform.position + Vector3.back*5.0f;

        coinLabel.text = "0";
        criticialHitLabel.text = "0";

        startTexture.SetActive(true);
        Invoke("InvokeStartText", 3.0f);

        bGameStart = true;

        StartRecording();
    }

    public void StartRecording() {
    }

    void InvokeStartText() {
        startTexture.SetActive(false);
    }

    public void GameOver() {
        // Ignored once the game is over or the stage clear panel is showing.
        if (bGameOver||stageClearPanel.activeSelf)
            return;

        bGameOver = true;

        Invoke("InvokeGameOver", 1.5f);

    }

    void InvokeGameOver() {
        // With enough coins, time is frozen and the continue panel shown; ContinueStart restores
        // time. Otherwise the run ends at once.
        if (UserInfoManager.instance.GetUserCoin() >= continuePanel.continuePrice) {
            Time.timeScale = 0.0f;
            continuePanel.ShowPanel();
        } else {
            GameGiveUp();
        }
    }

    /// <summary>
    /// Records critical hits and kills, not coins, then shows the game-over panel.
    /// </summary>
    public void GameGiveUp() {
        
        this.PauseButton.collider.enabled = false;
        StatisticsManager.instance.AddCriticalCount(this.GetCriticalHit());
        StatisticsManager.instance.AddEnemyKillCount(this.GetEnemyKillCount(),  GlobalDataManager.instance.GetStage(), GlobalDataManager.instance.GetSubStage());
        StatisticsManager.instance.Save();

        gameoverPanel.SetActive(true);
        SoundManager.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_GAMEOVER_1);
        SoundManager.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_GAMEOVER_2);
        EnemyManager.instance.Reset();
    }

    /// <summary>
    /// Ends the run without a continue offer and plays the fail sound instead of the game-over
    /// pair.
    /// </summary>
    public void GameOut() {
        bGameOver = true;
        StatisticsManager.instance.AddCriticalCount(this.GetCriticalHit());
        StatisticsManager.instance.AddEnemyKillCount(this.GetEnemyKillCount(),  GlobalDataManager.instance.GetStage(), GlobalDataManager.instance.GetSubStage());
        StatisticsManager.instance.Save();

        gameoverPanel.SetActive(true);
        SoundManager.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_FAIL);
        EnemyManager.instance.Reset();
    }

    /// <summary>
    /// Destroys the loaded map and zeroes the counters; the coin and critical labels keep their
    /// text until the next Add call.
    /// </summary>
    public void Reset() {
        currentSubStage = 1;
        MapManager.instance.Reset();
        EnemyManager.instance.Reset();
        score = 0;
        coin = 0;
        criticalHitCount = 0;
        enemykillCount = 0;
    }

    /// <summary>
    /// Only freezes time; nothing in this class sets it back except ContinueStart.
    /// </summary>
    public void Pause() {
        Time.timeScale = 0.0f;
    }

    /// <summary>
    /// Adds the negative price to spend the coins, then revives the base camp and player. Clearing
    /// bGameOver lets a later GameOver fire again.
    /// </summary>
    public void ContinueStart() {
        UserInfoManager.instance.AddUserCoin(-continuePanel.continuePrice);
        Time.timeScale = 1.0f;
		baseCamp.gameObject.SetActive (true);
		baseCamp.Reset ();
        player.Reset();
        bGameOver = false;
        gameoverPanel.SetActive(false);

        HideWarringSprite();

        reviveEffect.SetActive(true);
        
        HideFeverMode();

        SoundManager.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_REVIVE);
    }

    public void AddScore(int _score) {
        score += _score;
    }

    /// <summary>
    /// "{0:N0}" adds group separators by the current culture, e.g. 12345 becomes "12,345" under
    /// English formatting.
    /// </summary>
    public void AddCoin(int _coin) {
        coin += _coin;

        if (coinLabel != null) {
            coinLabel.text = string.Format("{0:N0}", coin);
        }
    }

    public void AddCriticalHit(int _count) {
        criticalHitCount += _count;

        if (criticialHitLabel != null) {
            criticialHitLabel.text = string.Format("{0:N0}", criticalHitCount);
        }
    }

    /// <summary>
    /// Kills have no label; they are read only when statistics are saved.
    /// </summary>
    public void AddEnemyKillCount(int count) {
        enemykillCount += count;
    }

    public int GetEnemyKillCount() {
        return enemykillCount;
    }

    public int GetCoin() {
        return coin;
    }

    public int GetScore() {
        return score;
    }

    public int GetCriticalHit() {
        return criticalHitCount;
    }

    public bool IsGameStart() {
        return bGameStart;
    }
}

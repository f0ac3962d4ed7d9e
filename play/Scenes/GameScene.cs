// The action stage: GameManager, the hero, the camera, the base camp, the HUD and the map prefabs.
using UnityEngine;

public static partial class Scenes
{
	static void GameScene()
	{
		// The map prefabs are registered before any manager below is created.
		GameSceneMaps();
		GameManager game = Kit.Go("GameManager").AddComponent<GameManager>();
		Kit.Go("MapManager").AddComponent<MapManager>();

		// The UI: an orthographic camera 1 unit per pixel, far above the field; the HUD 100 in front of it.
		GameObject root = Kit.Go("UI Root");
		root.transform.position = new Vector3(0f, 5000f, -100f);
		GameObject cam = Kit.Go("FrontCamera", root);
		// Layer 9 holds the UI. This camera draws only that layer (1 << 9 = 512), and the main
		// camera below draws everything else.
		cam.layer = 9;
		Camera uiCam = game.uiCamera = cam.AddComponent<Camera>();
		uiCam.orthographic = true;
		// A half-height of 360 makes the view 720 units tall, so HUD y positions run from about
		// -360 to 360; the pause button sits at y 310.
		uiCam.orthographicSize = 360f;
		uiCam.cullingMask = 1 << 9;
		cam.AddComponent<UICamera>();
		GameObject hud = Kit.Go("HUD", cam);
		hud.transform.localPosition = new Vector3(0f, 0f, 100f);
		hud.AddComponent<UIPanel>();

		// The HP, fever and base-camp gauges stack on the left at x -500, at y 320, 280 and 240.
		// The jump gauge sits at bottom centre.
		UISlider hp = GameSceneSlider(hud, "HpGauge", -500f, 320f), fever = GameSceneSlider(hud, "FeverGauge", -500f, 280f);
		UISlider jump = GameSceneSlider(hud, "JumpGauge", 0f, -300f), campHp = GameSceneSlider(hud, "BaseHpGauge", -500f, 240f);
		// The base icon sits at the left end of the base-camp gauge row, at y 240. The coin,
		// critical and enemy counters form a column at x 300.
		game.baseIcon = GameSceneAt(Kit.Sprite(hud, "BaseIcon", "icon_hime").gameObject, -600f, 240f);
		game.coinLabel = Kit.Label(GameSceneAt(Kit.Sprite(hud, "CoinIcon", "coin").gameObject, 300f, 320f), "CoinLabel", "0");
		game.criticialHitLabel = Kit.Label(GameSceneAt(Kit.Sprite(hud, "CriticalIcon", "critical").gameObject, 300f, 280f), "CriticalLabel", "0");
		Kit.Label(GameSceneAt(Kit.Sprite(hud, "EnemyIcon", "enemy").gameObject, 300f, 240f), "EnemyCountLabel", "0/0"); // EnemyManager's count

		game.systemMessage = Kit.Label(hud, "SystemMessage");
		game.startTexture = Kit.Sprite(hud, "StartTexture", "start").gameObject;
		game.feverTexture = Kit.Go("FeverTexture", hud).AddComponent<UITexture>().gameObject;
		game.feverModeSprite = Kit.Sprite(hud, "FeverModeSprite", "fever_mode").gameObject;
		game.warringTexture = Kit.Go("WarningTexture", hud).AddComponent<UITexture>();
		game.stageClearPanel = Kit.Sprite(hud, "StageClearPanel", "stage_clear").gameObject;
		game.stageComplete = Kit.Sprite(hud, "StageComplete", "stage_complete").gameObject;
		game.missionClear = Kit.Sprite(hud, "MissionClear", "mission_clear").gameObject;
		UIButton missionOk = GameSceneButton(game.missionClear, "MissionClearOkButton", "ok", 0f, -150f);
		// The mission-clear OK button opens the result panel.
		missionOk.onClick.Add(new EventDelegate(game.ShowResultPanel));
		game.missionClear.AddComponent<TweenPosition>().enabled = false;
		// The OK button also closes the mission-clear panel and deactivates it.
		CloseButtonForAnimation missionClose = missionOk.gameObject.AddComponent<CloseButtonForAnimation>();
		missionClose.parentPanel = game.missionClear;
		missionClose.bDeactive = true;
		// All of these overlays start hidden.
		foreach (GameObject g in new[] { game.systemMessage.gameObject, game.startTexture, game.feverTexture, game.feverModeSprite, game.stageClearPanel, game.stageComplete, game.missionClear })
			g.SetActive(false);

		// Pause: the button stops time and opens the panel; resume runs the time on, quit gives the stage up.
		GameObject pause = game.pausePanel = Kit.Sprite(hud, "PausePanel", "popup_bg").gameObject;
		UIButton pauseButton = GameSceneButton(hud, "PauseButton", "pause", 590f, 310f);
		// The pause button runs its listeners in the order they were added: the game pauses first,
		// then the panel is shown.
		pauseButton.onClick.Add(new EventDelegate(game.Pause));
		pauseButton.onClick.Add(new EventDelegate(delegate { pause.SetActive(true); }));
		game.PauseButton = pauseButton.gameObject;
		UIButton resume = GameSceneButton(pause, "ResumeButton", "resume", -120f, -150f);
		UIButton quit = GameSceneButton(pause, "QuitButton", "quit", 120f, -150f);
		quit.onClick.Add(new EventDelegate(game.GameOut));
		// Both resume and quit hide the panel. Quit's GameOut was added earlier, so it runs before
		// the hiding.
		foreach (UIButton b in new[] { resume, quit }) b.onClick.Add(new EventDelegate(delegate { pause.SetActive(false); }));
		pause.SetActive(false);
		GameObject over = game.gameoverPanel = Kit.Sprite(hud, "GameOverPanel", "game_over").gameObject;
		// The game-over panel has a single button back to the lobby.
		NextSceneButton overLobby = GameSceneButton(over, "GameOverLobbyButton", "lobby", 0f, -150f).gameObject.AddComponent<NextSceneButton>();
		overLobby.sceneName = "Lobby";
		overLobby.showInterstitialAds = true; // the way back to the lobby goes through the full-screen ad scene
		over.SetActive(false);

		ContinuePanel cont = game.continuePanel = Kit.Sprite(hud, "ContinuePanel", "popup_bg").gameObject.AddComponent<ContinuePanel>();
		cont.priceLabel = Kit.Label(cont.gameObject, "PriceLabel");
		cont.coinLabel = Kit.Label(cont.gameObject, "CoinLabel");
		// The continue panel has continue and give-up buttons at -120 and 120, the same spacing as
		// the other popups.
		cont.continueButton = GameSceneButton(cont.gameObject, "ContinueButton", "continue", -120f, -150f);
		cont.giveUpButton = GameSceneButton(cont.gameObject, "GiveUpButton", "give_up", 120f, -150f);

		ResultPanel result = game.resultPanel = Kit.Sprite(hud, "ResultPanel", "popup_bg").gameObject.AddComponent<ResultPanel>();
		result.coinLabel = Kit.Label(result.gameObject, "CoinLabel");
		result.killLabel = Kit.Label(result.gameObject, "KillLabel");
		result.criticalLabel = Kit.Label(result.gameObject, "CriticalLabel");
		result.rewardLabel = Kit.Label(result.gameObject, "RewardLabel");
		result.rankStarList = new GameObject[3];
		// The stars are named RankStar1 to RankStar3, one per rank.
		for (int i = 0; i < 3; i++) result.rankStarList[i] = Kit.Sprite(result.gameObject, "RankStar" + (i + 1), "star").gameObject;
		result.nextButton = GameSceneButton(result.gameObject, "NextButton", "next", 120f, -150f);
		result.lobbyButton = GameSceneButton(result.gameObject, "LobbyButton", "lobby", -120f, -150f);

		// The recording buttons, each with the manager that shows or hides them.
		string[] rec = { "RecordOnButton", "RecordOffButton", "ReplayButton", "ShowButton" };
		GameObject[] recButtons = new GameObject[4];
		// The four buttons sit in a row at the bottom left, 110 apart: x -590, -480, -370, -260.
		// Their sprites are rec_0 to rec_3.
		for (int i = 0; i < 4; i++) recButtons[i] = GameSceneButton(hud, rec[i], "rec_" + i, -590f + 110f * i, -310f).gameObject;
		for (int i = 0; i < 4; i++)
		{
			EveryplayManager e = recButtons[i].AddComponent<EveryplayManager>();
			// The mode is cast from the loop index, so EveryplayManager.MODE must list its modes
			// in the order of the names above. Every button gets a reference to all four buttons.
			e.mode = (EveryplayManager.MODE)i;
			e.onButton = recButtons[0]; e.offButton = recButtons[1]; e.replayButton = recButtons[2]; e.showButton = recButtons[3];
		}

		// The base camp at the first start position; its animated princess is what falls when it breaks.
		GameObject campGo = Kit.Go("BaseCamp");
		campGo.tag = "Basecamp";
		BoxCollider campBox = campGo.AddComponent<BoxCollider>();
		// A 6-unit cube centred 3 up, so its base sits on the ground.
		campBox.center = new Vector3(0f, 3f, 0f);
		campBox.size = new Vector3(6f, 6f, 6f);
		campGo.AddComponent<MeshRenderer>();
		BaseCamp camp = campGo.AddComponent<BaseCamp>();
		camp.hpGuageBar = campHp;
		camp.himeAnimation = Kit.Go("CH_hime", campGo).AddComponent<Animation>();
		// Each of the three clips is 1 second long.
		foreach (string clip in new[] { "Idle", "Attacked", "Down" }) camp.himeAnimation.AddClip(clip, 1f);
		game.baseCampPosition = campGo.transform;

		Player player = game.player = GameSceneHero(hp, fever, jump);
		game.reviveEffect = Kit.Go("ReviveEffect", player.gameObject);
		game.reviveEffect.SetActive(false);
		// Inserted at position 0 so the hero's time is reset before the resume button's
		// panel-hiding delegate, added earlier, runs.
		resume.onClick.Insert(0, new EventDelegate(player, "TimeReset"));

		// The camera at its follow offset from the hero; its box is the ground it sees (a trigger).
		GameObject main = Kit.Go("MainCamera");
		main.tag = "MainCamera";
		// ~(1 << 9) shows every layer except the UI's.
		main.AddComponent<Camera>().cullingMask = ~(1 << 9);
		main.AddComponent<BoxCollider>().isTrigger = true;
		game.mainCamera = main.AddComponent<MainCamera>();
		// The hero starts at (0, 0, -5), so the camera starts at (0, 15, -20), 15 above and 15
		// behind, looking down at 45 degrees.
		main.transform.position = player.transform.position + new Vector3(0f, 15f, -15f);
		main.transform.LookAt(player.transform.position);

		// One button per skill slot: the icon of the equipped skill (by its id) shows the cooldown fill.
		for (int slot = 0; slot < 3; slot++)
		{
			// The three skill buttons sit at x 560, 440 and 320 at the bottom right. No sprite is
			// passed, so each gets only the background added below.
			UIButton b = GameSceneButton(hud, "SkillButton" + slot, null, 560f - 120f * slot, -290f);
			Kit.Sprite(b.gameObject, "Background", "troll_skill_button_selected");
			SkillButton sb = b.gameObject.AddComponent<SkillButton>();
			sb.orc = player;
			sb.index = slot;
			// The icon array has one slot per skill_upgrade id. The loop starts at 1, so slot 0
			// stays null, and id 3 gets the sprite skill_icon_3.
			sb.skillIconList = new GameObject[System.Enum.GetValues(typeof(GoogleFu.skill_upgrade.rowIds)).Length];
			for (int id = 1; id < sb.skillIconList.Length; id++)
				sb.skillIconList[id] = Kit.Sprite(b.gameObject, ((GoogleFu.skill_upgrade.rowIds)id).ToString(), "skill_icon_" + id).gameObject;
		}

		// Managers of the stage.
		game.pathFinder = Kit.Go("Pathfinder");
		game.pathFinder.AddComponent<Pathfinder>();
		game.exploder = Kit.Go("Exploder").AddComponent<ExploderObject>();

		EffectManager fx = Kit.Go("EffectManager").AddComponent<EffectManager>();
		fx.effectPrefabList = new GameObject[(int)EffectManager.EFFECT_INDEX.EFFECT_MAX_COUNT];
		// One prefab per EFFECT_INDEX value below EFFECT_MAX_COUNT, each named after its enum
		// member.
		for (int i = 0; i < fx.effectPrefabList.Length; i++) fx.effectPrefabList[i] = Engine.NewPrefab(((EffectManager.EFFECT_INDEX)i).ToString());
		// Each status effect gets five level variants, pull_lv1 to pull_lv5.
		fx.pullPrefab = GameSceneEffects("pull");
		fx.freezePrefab = GameSceneEffects("freeze");
		fx.poisonPrefab = GameSceneEffects("poison");
		fx.impactPrefab = GameSceneEffects("impact");
		fx.invincibleEffectPrefab = Engine.NewPrefab("invincible");

		UISpawnManager spawnUi = Kit.Go("UISpawnManager").AddComponent<UISpawnManager>();
		spawnUi.parentPanel = Kit.Go("FloatingPanel", hud);
		// The floating panel is put on layer 9 so the UI camera draws the texts, gauges and icons
		// spawned into it.
		spawnUi.parentPanel.layer = 9;
		GameObject flow = spawnUi.flowTextLabel = Engine.NewPrefab("FlowText");
		flow.AddComponent<UILabel>();
		flow.AddComponent<FlowText>();
		GameObject bar = spawnUi.guagebarPrefab = Engine.NewPrefab("EnemyHpGauge");
		bar.AddComponent<UISlider>().foregroundWidget = Kit.Sprite(bar, "Foreground", "hp_bar");
		bar.AddComponent<FloatingElement>();
		GameObject icon = spawnUi.outlineIconPrefab = Engine.NewPrefab("OutlineIcon");
		// The outline icon is also on layer 9 for the same reason.
		icon.layer = 9;
		icon.AddComponent<UISprite>().spriteName = "outline_icon";
		icon.AddComponent<OutlineIcon>().blinkObject = Kit.Sprite(icon, "Blink", "outline_blink");

		UiPanelManager panels = Kit.Go("UiPanelManager").AddComponent<UiPanelManager>();
		GameObject box = panels.messageboxPanelPrefab = Engine.NewPrefab("MessageBoxPanel");
		MessageBoxPanel mb = box.AddComponent<MessageBoxPanel>();
		Kit.Sprite(box, "MessageBackground", "popup_bg");
		mb.textLabel = Kit.Label(box, "MessageText");
		// The message box has an OK button centred and yes/no buttons at -100 and 100, all at y
		// -100.
		mb.okButton = GameSceneButton(box, "MessageOkButton", "ok", 0f, -100f);
		mb.yesButton = GameSceneButton(box, "MessageYesButton", "yes", -100f, -100f);
		mb.noButton = GameSceneButton(box, "MessageNoButton", "no", 100f, -100f);

		TutorialManager tutorial = Kit.Go("TutorialManager").AddComponent<TutorialManager>();
		tutorial.type = TutorialManager.TUTORIAL_TYPE.INGAME;
		tutorial.tutorialPanel = Kit.Sprite(hud, "TutorialPanel", "tutorial_frame").gameObject;

		GameSceneEnemies();
	}

	// The hero: body, collider, animator, equipment mounts with his own hammer (the weapon trigger reaching 10 ahead), charge parts.
	static Player GameSceneHero(UISlider hp, UISlider fever, UISlider jump)
	{
		GameObject hero = Kit.Go("Troll");
		hero.tag = "Player";
		hero.layer = 11;
		hero.transform.position = new Vector3(0f, 0f, -5f);
		// All three rotation axes are frozen, so collisions move the hero but never tip or spin
		// him.
		hero.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
		CapsuleCollider body = hero.AddComponent<CapsuleCollider>();
		// Height 4 centred 2 up, so the capsule spans from the feet to 4 units high.
		body.center = new Vector3(0f, 2f, 0f);
		body.height = 4f;
		hero.AddComponent<Animator>();
		PlayerEquip equip = hero.AddComponent<PlayerEquip>();
		equip.modelRender = Kit.Go("Model", hero).AddComponent<MeshRenderer>();
		GameObject hammer = Kit.Go("Hammer", hero);
		BoxCollider reach = hammer.AddComponent<BoxCollider>();
		reach.isTrigger = true;
		// The hammer's trigger starts disabled, so it hits nothing until it is turned on.
		reach.enabled = false;
		reach.center = new Vector3(0f, 2f, 5f);
		reach.size = new Vector3(4f, 4f, 10f);
		hammer.AddComponent<HammerCollider>().parent = hero.transform;
		hammer.AddComponent<MeleeWeaponTrail>();
		// The slots follow the same layout as the preview model in EquipItemScene. The hammer
		// takes the weapon slot, so equipped weapons hang on it, and index 2 stays null.
		equip.equipPoints = new[] { Kit.Go("ClothPoint", hero).transform, hammer.transform, null, Kit.Go("BootsPoint", hero).transform };

		Player p = hero.AddComponent<Player>();
		p.gaugeBar = jump;
		p.hpGaugebar = hp;
		p.feverGauge = fever;
		p.preditOb = Kit.Go("LandingMark");
		p.camTargetTransform = Kit.Go("CamTarget", hero).transform;
		// The camera target sits 3 units above the hero's feet.
		p.camTargetTransform.localPosition = new Vector3(0f, 3f, 0f);
		p.rangeObject = Kit.Go("RangeCircle", hero);
		p.jumpReadyEffect = Kit.Go("JumpReadyEffect", hero).AddComponent<ParticleSystem>();
		p.jumpReadyEffect.loop = true;
		// The landing mark, range circle and jump-ready effect stay hidden until they are used.
		foreach (GameObject g in new[] { p.preditOb, p.rangeObject, p.jumpReadyEffect.gameObject }) g.SetActive(false);
		p.rotateActionEffectPrefab = Engine.NewPrefab("RotateActionEffect");
		p.chargeFlashEffectPrefab = Engine.NewPrefab("ChargeFlashEffect");
		// The built block, a z-up model the skill turns upright.
		GameObject block = p.obstacleObject = Engine.NewPrefab("ObstacleBlock");
		block.tag = "Construction";
		BoxCollider box = block.AddComponent<BoxCollider>();
		box.center = new Vector3(0f, 0f, 2f);
		// A 4-unit cube centred 2 along z, so it spans z 0 to 4 of the model.
		box.size = new Vector3(4f, 4f, 4f);
		block.AddComponent<Rigidbody>();
		block.AddComponent<MeshRenderer>();
		block.AddComponent<BaseConstruction>();
		return p;
	}

	// Placeholder maps for every stage and sub-stage, made once; MapManager puts each at (-550, 0, -400).
	static void GameSceneMaps()
	{
		// If the first map can already be loaded, all 30 are taken as registered and nothing is
		// rebuilt.
		if (Resources.Load("StagePrefab/Stage_01_01") != null) return;
		for (int s = 1; s <= 10; s++)
			for (int u = 1; u <= 3; u++)
			{
				// "D2" pads to two digits, so stage 3, sub-stage 2 gives Stage_03_02. Only 1-1
				// gets the tutorial marks.
				string name = string.Format("Stage_{0:D2}_{1:D2}", s, u);
				Resources.Register("StagePrefab/" + name, GameSceneMap(name, s == 1 && u == 1));
			}
	}

	// The terrain (ground) from the map's corner; the field's marks around the world origin: path grid corners, start
	// positions, the gates of spawn_1 with their breakable Portal, and for 1-1 the tutorial spawns with the practice target.
	static GameObject GameSceneMap(string name, bool tutorial)
	{
		GameObject map = Engine.NewPrefab(name);
		GameObject ground = Kit.Go("Terrain", map);
		// The ground is put on layer 8.
		ground.layer = 8;
		ground.AddComponent<Terrain>();
		ground.AddComponent<TerrainCollider>();
		GameObject field = Kit.Go("Field", map);
		// With the map placed at (-550, 0, -400), this offset of (550, 0, 400) puts the field on
		// the world origin.
		field.transform.localPosition = new Vector3(550f, 0f, 400f);
		// The path grid corners at -100 and 100 make it 200 by 200 units.
		GameSceneMark(field, "mapstart", -100f, -100f);
		GameSceneMark(field, "mapend", 100f, 100f);
		// The three start positions lie along z at 0, 20 and 40.
		for (int i = 1; i <= 3; i++) GameSceneMark(field, "start_position_" + i, 0f, 20f * (i - 1));
		GameObject spawn = GameSceneMark(field, "spawn_1", 0f, 0f);
		string[] gates = { "left", "right", "up", "down", "leftup", "rightup", "leftdown", "rightdown" };
		// The straight gates are 60 from the spawn centre, and the diagonal ones 42 on each axis
		// (about 59.4 away), so all eight sit on a circle of about 60.
		float[] x = { -60f, 60f, 0f, 0f, -42f, 42f, -42f, 42f }, z = { 0f, 0f, 60f, -60f, 42f, 42f, -42f, -42f };
		for (int i = 0; i < gates.Length; i++)
		{
			GameObject gate = GameSceneMark(spawn, gates[i], x[i], z[i]);
			gate.AddComponent<MeshRenderer>();
			// Each gate carries a 6-high Portal tagged Exploder.
			GameSceneConstruction(gate, "Portal", "Exploder", 6f);
		}
		if (!tutorial) return map;
		GameSceneMark(field, "tutorial_spawn_right", 25f, 10f);
		GameSceneMark(field, "tutorial_spawn_up", 0f, 30f);
		GameSceneMark(field, "tutorial_spawn_down", 0f, -25f);
		// The practice target is tagged Construction, 4 units high, and starts hidden.
		GameSceneConstruction(GameSceneMark(field, "tutorial_spawn_left", -25f, 10f), "PracticeTarget", "Construction", 4f).SetActive(false);
		return map;
	}

	static GameObject GameSceneMark(GameObject parent, string name, float x, float z)
	{
		GameObject g = Kit.Go(name, parent);
		g.transform.localPosition = new Vector3(x, 0f, z);
		return g;
	}

	// A breakable thing standing on the ground: a box the hero lands on, with its hit points.
	static GameObject GameSceneConstruction(GameObject parent, string name, string tag, float height)
	{
		GameObject g = Kit.Go(name, parent);
		g.tag = tag;
		BoxCollider c = g.AddComponent<BoxCollider>();
		// The box is centred at half its height so its base rests on the ground. A height of 6
		// gives centre y 3 and a span from 0 to 6.
		c.center = new Vector3(0f, height * 0.5f, 0f);
		c.size = new Vector3(4f, height, 4f);
		g.AddComponent<BaseConstruction>();
		g.AddComponent<MeshRenderer>();
		return g;
	}

	static GameObject[] GameSceneEffects(string name)
	{
		GameObject[] list = new GameObject[5];
		// Five variants named name_lv1 to name_lv5.
		for (int i = 0; i < list.Length; i++) list[i] = Engine.NewPrefab(name + "_lv" + (i + 1));
		return list;
	}

	static GameObject GameSceneAt(GameObject go, float x, float y)
	{
		// z is set to 0, so the object lies in its parent's plane.
		go.transform.localPosition = new Vector3(x, y, 0f);
		return go;
	}

	static UISlider GameSceneSlider(GameObject parent, string name, float x, float y)
	{
		UISlider s = GameSceneAt(Kit.Go(name, parent), x, y).AddComponent<UISlider>();
		// Every gauge uses the same "gauge" sprite for its fill.
		s.foregroundWidget = Kit.Sprite(s.gameObject, "Foreground", "gauge");
		return s;
	}

	// A HUD button a finger covers (100 x 100 pixels).
	static UIButton GameSceneButton(GameObject parent, string name, string sprite, float x, float y)
	{
		UIButton b = Kit.Button(parent, name);
		GameSceneAt(b.gameObject, x, y);
		b.GetComponent<BoxCollider>().size = new Vector3(100f, 100f, 1f);
		// A null sprite adds no UISprite, which lets the caller add its own child sprites.
		if (sprite != null) b.gameObject.AddComponent<UISprite>().spriteName = sprite;
		return b;
	}
}

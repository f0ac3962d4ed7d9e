// The first scene (expansion file check, persistent managers), the title scene and the interstitial scene.
using System;
using System.Collections.Generic;
using UnityEngine;
using GoogleFu;

public static partial class Scenes
{
	static void Boot()
	{
		ST_Core core = Kit.Go("ST_Core").AddComponent<ST_Core>();
		core.STCoreParameters = new ST_Core.Parameters { Orientation = ST_Screen.Orientation.LANDSCAPE, IsSaveOnPause = true };
		core.GameDataParameters = new ST_GameData.Parameters { MajorVersion = 1, MinorVersion = 0 };
		core.PurchaseManagerParameters = new ST_PurchaseManager.Parameters();
		core.TimeParameters = new ST_Time.Parameters { FPS = 60 };
		core.GameCenterParameters = new ST_GameCenter.Parameters();

		Kit.Go("UserInfoManager").AddComponent<UserInfoManager>();
		Kit.Go("GlobalDataManager").AddComponent<GlobalDataManager>();
		Kit.Go("StatisticsManager").AddComponent<StatisticsManager>();

		GameObject sound = Kit.Go("SoundManager");
		SoundManager sm = sound.AddComponent<SoundManager>();
		// Three sources: BGM and SELoop play on repeat, while SE plays effects once.
		sm.bgmSource = Kit.Go("BGM", sound).AddComponent<AudioSource>();
		sm.bgmSource.loop = true;
		sm.effectSource = Kit.Go("SE", sound).AddComponent<AudioSource>();
		sm.effectLoopSource = Kit.Go("SELoop", sound).AddComponent<AudioSource>();
		sm.effectLoopSource.loop = true;
		// Each clip list follows its enum, with BGM clips 60 seconds long and effect clips 1
		// second long.
		sm.bgmClipList = BootClips(typeof(SoundManager.BGM_SOUND_TYPE), 60f);
		sm.effectClipList = BootClips(typeof(SoundManager.SE_SOUND_TYPE), 1f);

		GameObject screen = Kit.Go("ScreenColor");
		screen.AddComponent<ScreenColor>();
		GameObject cam = Kit.Go("Camera", Kit.Go("ForScreenLoading", screen));
		cam.AddComponent<Camera>();
		Kit.Sprite(cam, "ScreenSprite", "screen_white").color = Color.black;
		Kit.Label(cam, "ForScreenLoadingLabel", "Loading..");
		cam.SetActive(false);
		Kit.Go("LoadAsyncLevel").AddComponent<LoadAsyncLevel>();

		Products products = Kit.Go("Products").AddComponent<Products>();
		List<Product> list = new List<Product>();
		// Walks coin_buy1 through coin_buy5 by incrementing the enum, which assumes those five
		// values are consecutive. Each row gives the store id (VALUESTRING1) and the coin count
		// (VALUEINT1).
		for (other_setting.rowIds id = other_setting.rowIds.coin_buy1; id <= other_setting.rowIds.coin_buy5; id++)
		{
			other_settingRow row = other_setting.Instance.GetRow(id);
			list.Add(new Product { ID = row._VALUESTRING1, Type = ProductType.Coin, Count = row._VALUEINT1, IsConsumable = true });
		}
		products.List = list.ToArray();

		Achievements ach = Kit.Go("Achievements").AddComponent<Achievements>();
		// Tutorial clear carries 100, and each of stages 1 to 10 carries its own stage number.
		List<Achievement2> achs = new List<Achievement2> { BootAchievement(AchievementType.TUTORIAL_CLEAR, 100) };
		for (int stage = 1; stage <= 10; stage++) achs.Add(BootAchievement(AchievementType.STAGE_CLEAR, stage));
		achs.Add(BootAchievement(AchievementType.GET_LEGENDARY_GUARDIAN, 18));
		achs.Add(BootAchievement(AchievementType.GET_SKILL_MASTER, 6));
		achs.Add(BootAchievement(AchievementType.ITEM_COLLECTOR, 3));
		achs.Add(BootAchievement(AchievementType.COIN_TOTAL, 100000));
		achs.Add(BootAchievement(AchievementType.COUNT_BLOW_AWAY_ENEMIES, 1000));
		ach.List = achs.ToArray();

		Kit.Go("Native").AddComponent<Native>();
		Kit.Go("Game").AddComponent<Game>();
		// The expansion-file check starts the Title scene once it is done.
		Kit.Go("ObbDownLoaderManager").AddComponent<ObbDownLoaderManager>().startSceneName = "Title";
	}

	// Blank clips in the order of the enum the sound manager indexes them by.
	static AudioClip[] BootClips(Type kinds, float length)
	{
		string[] names = Enum.GetNames(kinds);
		AudioClip[] clips = new AudioClip[names.Length];
		// One clip per enum name, in the order Enum.GetNames returns them (by value), named in
		// lower case. SE_POPUP gives se_popup.
		for (int i = 0; i < names.Length; i++) clips[i] = new AudioClip(names[i].ToLowerInvariant(), length);
		return clips;
	}

	static Achievement2 BootAchievement(AchievementType type, int parameter)
	{
		// Only STAGE_CLEAR adds its parameter to the id. Stage 3 gives the id STAGE_CLEAR_3 and
		// the service id achievement_stage_clear_3, while COIN_TOTAL gives COIN_TOTAL and
		// achievement_coin_total.
		string id = type + (type == AchievementType.STAGE_CLEAR ? "_" + parameter : "");
		return new Achievement2 { ID = id, GameServiceID = "achievement_" + id.ToLowerInvariant(), Type = type, Parameter = parameter };
	}

	static void Title()
	{
		GameObject root = Kit.Go("Camera");
		root.AddComponent<Camera>();
		root.AddComponent<UICamera>();
		GameObject panel = Kit.Go("TitleMainPanel", root);
		panel.AddComponent<TitleMainPanel>();
		Kit.Sprite(panel, "TitleBackground", "title_bg");
		GameObject logo = Kit.Sprite(panel, "TitleLogo", "title_logo").gameObject;
		MusicPlayManager logoSound = logo.AddComponent<MusicPlayManager>();
		logoSound.music = SoundManager.SE_SOUND_TYPE.SE_POPUP;
		// The logo starts hidden; the jump handler gets a reference to it below.
		logo.SetActive(false);
		GameObject start = Kit.Touchable(panel, "StartButton");
		start.AddComponent<TitleStartButton>();
		Kit.Sprite(start, "StartSprite", "title_start");

		GameObject world = Kit.Go("MainCamera");
		world.AddComponent<Camera>();
		// The camera starts on the first node of its own path, (0, 10, -20).
		world.transform.position = new Vector3(0f, 10f, -20f);
		CameraiTweenPathMove move = world.AddComponent<CameraiTweenPathMove>();
		move.path = TitlePath(Kit.Go("CameraPath"), "CameraPath", new Vector3(0f, 10f, -20f), new Vector3(3f, 11f, -19f), new Vector3(6f, 10f, -18f));
		// The jump path is not kept in a variable. Its first node, (-8, 0, 0), is where the troll
		// is placed below; it arcs up to height 8 and ends at the origin.
		TitlePath(Kit.Go("jumppath"), "jumppath", new Vector3(-8f, 0f, 0f), new Vector3(-3f, 8f, 0f), new Vector3(0f, 0f, 0f));

		GameObject troll = Kit.Go("Troll");
		troll.transform.position = new Vector3(-8f, 0f, 0f);
		JumpPathHandler jump = troll.AddComponent<JumpPathHandler>();
		jump.troll = troll.AddComponent<Animator>();
		// The jump handler is given the title camera as the object to shake and the hidden logo.
		jump.shakeOb = world;
		jump.title = logo;
		jump.bAutoStart = true;
	}

	static iTweenPath TitlePath(GameObject go, string name, params Vector3[] nodes)
	{
		iTweenPath p = go.AddComponent<iTweenPath>();
		p.pathName = name;
		// The nodes are copied into a new list, so the params array isn't shared with the path.
		p.nodes = new List<Vector3>(nodes);
		return p;
	}

	static void Interstitial()
	{
		// After the interstitial, the game goes on to the Lobby scene.
		Kit.Go("LoadInterstitial").AddComponent<LoadInterstitial>().nextScene = "Lobby";
	}
}

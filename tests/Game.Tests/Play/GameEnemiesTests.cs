// The action stage's enemy side from the console: spawning, enemy kinds, hits and deaths, base camp, game over, clear, missions.
using System.Collections.Generic;
using System.Linq;
using PathologicalGames;
using UnityEngine;
using Xunit;
using GoogleFu;

namespace GameTests.Play
{
	public class GameEnemiesTests
	{
		static GameManager Game { get { return MonoSingleton<GameManager>.instance; } }
		static EnemyManager Enemies { get { return MonoSingleton<EnemyManager>.instance; } }
		static UserInfoManager User { get { return MonoSingleton<UserInfoManager>.instance; } }
		static GameObject Find(string name) { return GameObject.Find(name); }
		static string Screen() { return PlayRun.Screen(); }


		/// <summary>
		/// Counts only units active in the hierarchy under the Enemy pool, so inactive pooled units
		/// are left out.
		/// </summary>
		static List<EnemyBase> Alive() { return PoolManager.Pools["Enemy"].GetComponentsInChildren<EnemyBase>().Where(e => e.gameObject.activeInHierarchy).ToList(); }

		static Formation Group(Vector3 at, string kind, int count, string formation = "triangle")
		{
			// Builds a one-row sheet group in which only the first unit slot has a count. The
			// other four slots repeat the kind with count 0, so the group holds count units of one
			// kind at the given point.
			return Enemies.SpawnCustomGroup(new group_seetRow(formation, "2", "balance", kind, count.ToString(), kind, "0", kind, "0", kind, "0", kind, "0"), at);
		}

		[Fact]
		public void Spawning_SheetGroupsComeFromGatesAfterAWarningAndWalkToTheCamp()
		{
			PlayRun.Stage();
			// The first wave is ten units near the left gate, whose portal has 210 hit points.
			// This stage has no down gate.
			Assert.Contains("EnemyCountLabel  UILabel \"10/10\"", Screen());
			List<EnemyBase> first = Alive();
			Assert.Equal(10, first.Count);
			Assert.All(first, e => Assert.True(Vector3.Distance(e.transform.position, Find("spawn_1/left").transform.position) < 12f));
			Assert.Equal(210, Find("spawn_1/left/Portal").GetComponent<BaseConstruction>().maxHp);
			Assert.Null(Find("spawn_1/down"));
			Formation walking = first[0].parentFormation;
			// The first group's distance from the camp now is compared after ten seconds to show
			// it has walked at least 8 closer.
			float far = Vector3.Distance(walking.transform.position, Game.baseCampPosition.position);

			PlayRun.Do("wait 8");
			// At 8 seconds a blinking warning marks the right gate while the count is still 10/10.
			OutlineIcon warning = Find("FloatingPanel").GetComponentsInChildren<OutlineIcon>().Single(i => i.targetObject.name == "right");
			Assert.True(warning.blinkObject.gameObject.activeSelf);
			Assert.Contains("10/10", Screen());

			PlayRun.Do("wait 2");
			// At 10 seconds the warning has been destroyed, so Unity's == null is true for it, and
			// the right gate's ten units have arrived.
			Assert.True(warning == null);
			Assert.Contains("EnemyCountLabel  UILabel \"20/20\"", Screen());
			Assert.Equal(10, Alive().Count(e => Vector3.Distance(e.transform.position, Find("spawn_1/right").transform.position) < 12f));
			Assert.NotEmpty(walking.GetComponent<Pathfinding>().Path);
			Assert.True(Vector3.Distance(walking.transform.position, Game.baseCampPosition.position) < far - 8f);

			// A waypoint at another height is left behind once the group reaches it on the ground.
			Formation group = Group(new Vector3(-40f, 0f, 40f), "knight_level1", 1);
			PlayRun.Do("wait 0.1");
			List<Vector3> path = group.GetComponent<Pathfinding>().Path;
			Vector3 at = group.transform.position;
			// The path is replaced by two waypoints 5 above the group. After a second only one is
			// left, so the first counts as reached although its height differs.
			path.Clear();
			path.AddRange(new[] { at + new Vector3(1f, 5f, 0f), at + new Vector3(10f, 5f, 0f) });
			PlayRun.Do("wait 1");
			Assert.Single(path);
		}

		[Fact]
		public void Spawning_ABrokenGateSendsNothing()
		{
			PlayRun.Stage();
			// Damage of 210 equals the portal's hit points and explodes it. Waiting 11 seconds
			// passes the 10 at which the right gate sent its wave in the previous test, yet no
			// warning or units come, and the broken gate counts as one destroyed obstacle.
			Find("spawn_1/right/Portal").GetComponent<BaseConstruction>().Damage(210);
			Assert.True(PlayRun.Saw("Exploder: exploded Portal"));
			PlayRun.Do("wait 11");
			Assert.DoesNotContain(Find("FloatingPanel").GetComponentsInChildren<OutlineIcon>(), i => i.targetObject.name == "right");
			Assert.Contains("EnemyCountLabel  UILabel \"10/10\"", Screen());
			Assert.Equal(1, MonoSingleton<StatisticsManager>.instance.GetObstacleDestroyCount());
		}

		// Melee knights strike the camp at close range, archers lob arrows and wizards send magic balls at it from afar.
		[Fact]
		public void Kinds_MeleeAndRangedUnitsHitTheCamp()
		{
			PlayRun.Stage();
			// StopMove holds each group in place, so only the reach of its attacks decides what
			// hits the camp.
			Group(new Vector3(0f, 0f, 14f), "knight_level1", 3).StopMove();
			Group(new Vector3(-24f, 0f, -10f), "archer_level1", 3).StopMove();
			Group(new Vector3(24f, 0f, -10f), "wizard_level1", 3).StopMove();
			bool arrow = false, ball = false;
			// Polls every frame for eight seconds, because arrows and magic balls may exist only
			// briefly. The flags record whether one ever appeared.
			for (float t = 0; t < 8f; t += Engine.FrameDelta)
			{
				Engine.Frame();
				arrow |= Object.FindObjectOfType<Missile>() != null;
				ball |= Object.FindObjectOfType<MagicBall>() != null;
			}
			Assert.True(arrow, "arrow");
			Assert.True(ball, "ball");
			Assert.True(PlayRun.Saw("basecamp damage"));
			// At least 9 of the camp's 200 hit points are expected to be lost.
			Assert.True(Game.GetBasecamp().GetHp() <= 200 - 9);
			Assert.True(Value("BaseHpGauge") < 1f);
		}

		[Fact]
		public void Kinds_HealerMendsHurtUnitsAround()
		{
			PlayRun.Stage();
			Group(new Vector3(20f, 0f, 0f), "healer_level1", 1).StopMove();
			Group(new Vector3(22f, 0f, 0f), "sk_king_lv1", 1).StopMove();
			EnemyBase king = Alive().Single(e => e.index == enemy_index.rowIds.sk_king_lv1);
			// From 35, 10 damage leaves 25. After four seconds the healer has added 2, giving 27,
			// and the bar shows 27 / 35 ≈ 0.77.
			king.Damage(10);
			Assert.Equal(25, king.hp);
			PlayRun.Do("wait 4");
			Assert.Equal(27, king.hp);
			Assert.Contains("EnemyHpGauge(Clone)  UISlider value=0.77", Screen());
		}

		// The toge hurts the hero it touches; a blast behind it only pushes it back and turns it round, one in front hurts.
		[Fact]
		public void Kinds_TogeHurtsTheHeroOnContactAndBlocksBlastsFromBehind()
		{
			PlayRun.Stage();
			PlayRun.Do("wait 2");
			Group(Game.player.transform.position, "toge_level1", 1).StopMove();
			PlayRun.Do("wait 0.1");
			Assert.True(PlayRun.Saw("player damage by toge"));
			// The hero starts with 30 hit points, and the contact costs 6.
			Assert.Equal(24, Game.player.GetHp());
			Assert.Contains("\"damage toge\"", Screen());

			Formation far = Group(new Vector3(30f, 0f, 30f), "toge_level1", 1);
			far.StopMove();
			PlayRun.Do("wait 0.5");
			EnemyBase toge = Alive().Single(e => e.parentFormation == far);
			int hp = toge.hp;
			// A blast 3 units behind leaves the hit points unchanged and shows Block. The same
			// blast 3 units in front takes the full 10.
			toge.DamageExplosion(10, toge.transform.position - toge.transform.forward * 3f);
			Assert.Equal(hp, toge.hp);
			Assert.Contains("\"Block\"", Screen());
			toge.DamageExplosion(10, toge.transform.position + toge.transform.forward * 3f);
			Assert.Equal(hp - 10, toge.hp);
		}

		// A wagon carries its units hidden: near the camp it lets them out one by one; broken, it drops them all at once.
		[Fact]
		public void Kinds_WagonReleasesItsUnits()
		{
			PlayRun.Stage();
			Formation far = Group(new Vector3(-40f, 0f, 40f), "knight_level1", 4, "transport");
			far.StopMove();
			Formation near = Group(new Vector3(0f, 0f, 40f), "knight_level1", 4, "transport");
			// Units inside a wagon are inactive and so not counted: only the ten sheet units are
			// alive.
			Assert.Equal(10, Alive().Count);
			// 201 damage at the wagon's centre breaks it, and within 0.6 seconds all four units
			// are out.
			far.FormationCenterDamage(201, far.transform.position);
			Assert.False(far.GetComponent<WagonUnit>().wagonObject.activeSelf);
			PlayRun.Do("wait 0.6");
			Assert.Equal(4, Alive().Count(e => e.parentFormation == far));

			PlayRun.Do("wait 5");
			// Within 31 of the camp the units come out over time: one to three after a second, and
			// all four after 2.5 seconds, staying close to the wagon.
			Assert.True(Vector3.Distance(near.transform.position, Game.baseCampPosition.position) < 31f);
			PlayRun.Do("wait 1");
			Assert.InRange(Alive().Count(e => e.parentFormation == near), 1, 3);
			PlayRun.Do("wait 1.5");
			Assert.Equal(4, Alive().Count(e => e.parentFormation == near));
			Assert.All(Alive().Where(e => e.parentFormation == near), e => Assert.True(Vector3.Distance(e.transform.position, near.transform.position) < 20f));
		}

		[Fact]
		public void Kinds_TowerFiresAtTheHeroWithinReach()
		{
			PlayRun.Stage();
			PlayRun.Do("wait 3");
			// For the first three seconds the hero is out of the tower's reach. Moved to
			// (12,0,15), he is shot and loses hit points.
			Assert.False(PlayRun.Saw("shoot fire"));
			Game.player.transform.position = new Vector3(12f, 0f, 15f);
			PlayRun.Do("wait 4");
			Assert.True(PlayRun.Saw("shoot fire"));
			Assert.True(Game.player.GetHp() < 30);
			Assert.Contains("Tower  MeshRenderer at", Screen());
		}

		/// <summary>
		/// Counts the active coin drops under DropManager.
		/// </summary>
		static int Coins() { return Find("DropManager").GetComponentsInChildren<BaseDropItem>().Count(c => c.gameObject.activeSelf); }

		// The hero's swings kill the units that reach him: each kill counts, pays its coin and drops coins.
		[Fact]
		public void Hits_HeroSwingsKillCountAndPay()
		{
			PlayRun.Stage();
			PlayRun.Do("wait 40");
			int kills = Game.GetEnemyKillCount();
			Assert.True(kills > 0);
			string screen = Screen();
			// Each kill pays one coin. The count label shows remaining over spawned, so with 20
			// spawned and 5 killed it would read 15/20.
			Assert.Contains("CoinLabel  UILabel \"" + kills + "\"", screen);
			Assert.Contains("EnemyCountLabel  UILabel \"" + (Enemies.GetCurrentSpawnCount() - kills) + "/" + Enemies.GetCurrentSpawnCount() + "\"", screen);
		}

		[Fact]
		public void Hits_HpBarFollowsAHurtUnitUntilItDies()
		{
			PlayRun.Stage();
			Group(new Vector3(30f, 0f, 30f), "sk_king_lv1", 1).StopMove();
			EnemyBase king = Alive().Single(e => e.index == enemy_index.rowIds.sk_king_lv1);
			king.Damage(10);
			PlayRun.Do("wait 1.1");
			// 0.71 is 25 / 35 after the 10 damage.
			Assert.Contains("EnemyHpGauge(Clone)  UISlider value=0.71", Screen());
			GameObject bar = Find("EnemyHpGauge(Clone)");
			// The bar is placed where the point 2 above the king appears: its viewport position
			// through the UI camera matches the king's through the main camera within 0.01.
			Vector3 over = Camera.main.WorldToViewportPoint(king.transform.position + Vector3.up * 2f), at = Game.uiCamera.WorldToViewportPoint(bar.transform.position);
			Assert.True(Mathf.Abs(over.x - at.x) < 0.01f && Mathf.Abs(over.y - at.y) < 0.01f);

			// The killing hit removes the bar at once, counts one kill and drops one coin. The
			// unit is deactivated within a second.
			king.Damage(99);
			Assert.DoesNotContain("EnemyHpGauge", Screen());
			Assert.Equal(1, Game.GetEnemyKillCount());
			Assert.Equal(1, Coins());
			PlayRun.Do("wait 1");
			Assert.False(king.gameObject.activeSelf);
		}

		// A critical blast (a landing on a formation's centre) shows "Critical", counts it, pays double and throws the unit up.
		[Fact]
		public void Hits_CriticalBlastKillPaysDoubleAndKnocksBack()
		{
			PlayRun.Stage();
			Group(new Vector3(30f, 0f, 30f), "knight_level1", 1).StopMove();
			EnemyBase knight = Alive().Single(e => e.parentFormation.transform.position.x > 20f);
			// The blast comes from 3 units on the -x side, so the unit is thrown up and toward +x.
			// The critical flag pays two coins instead of one and counts one critical.
			knight.DamageExplosion(99, knight.transform.position + new Vector3(-3f, 0f, 0f), true, true);
			Assert.True(knight.rigidbody.velocity.y > 0f && knight.rigidbody.velocity.x > 0f);
			string screen = Screen();
			Assert.Contains("FlowText(Clone)  UILabel \"Critical\"", screen);
			Assert.Contains("CriticalLabel  UILabel \"1\"", screen);
			Assert.Contains("CoinLabel  UILabel \"2\"", screen);
			Assert.Equal(2, Coins());
		}

		[Fact]
		public void Hits_FiftiethKillIsAnnounced()
		{
			PlayRun.Stage();
			List<EnemyBase> all = new List<EnemyBase>();
			for (int i = 0; i < 5; i++)
			{
				Formation f = Group(new Vector3(-30f + 15f * i, 0f, 35f), "knight_level1", 10);
				f.StopMove();
				all.AddRange(Alive().Where(e => e.parentFormation == f));
			}
			// Five stopped groups of ten make fifty units. Killing all but the last gives 49 with
			// no announcement, and the fiftieth kill shows 50 Kill!.
			foreach (EnemyBase e in all.Take(all.Count - 1)) e.Damage(99);
			Assert.Equal(49, Game.GetEnemyKillCount());
			Assert.DoesNotContain("Kill!", Screen());
			all.Last().Damage(99);
			Assert.Contains("SystemMessage  UILabel \"50 Kill!\"", Screen());
		}

		// Ten heavy knights at the camp's far side break it down; the breaking ends the game (no coins for a continue).
		static void BreakCamp(bool watch = false)
		{
			Group(new Vector3(0f, 0f, 12f), "darkknight_lv3", 10).StopMove();
			bool warned = false, shaken = false;
			// Runs frame by frame for up to 30 seconds and stops as soon as the camp's hit points
			// drop below zero. The warning texture and the icon's shake are polled each frame
			// because both may be gone by the end.
			for (float t = 0; t < 30f && Game.GetBasecamp().GetHp() >= 0; t += Engine.FrameDelta)
			{
				Engine.Frame();
				warned |= Find("WarningTexture") != null;
				shaken |= Find("BaseIcon").GetComponent<iTween>() != null;
			}
			Assert.True(Game.GetBasecamp().GetHp() < 0);
			if (watch) Assert.True(warned && shaken);
		}

		[Fact]
		public void Camp_HurtShowsOnItsBarAndIconThenBreaksIntoGameOver()
		{
			PlayRun.Stage();
			Group(new Vector3(0f, 0f, 12f), "darkknight_lv3", 2).StopMove();
			PlayRun.Do("wait 5");
			int hp = Game.GetBasecamp().GetHp();
			Assert.True(hp < 200);
			// The gauge text is hp / 200 with two decimals in the invariant culture, so 150 hit
			// points left would read 0.75.
			Assert.Contains("BaseHpGauge  UISlider value=" + (hp / 200f).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture), Screen());
			BreakCamp(true);
			Assert.True(PlayRun.Saw("Exploder: exploded BaseCamp(Clone)"));
			Assert.Null(Find("BaseCamp"));
			// Once the camp breaks, CH_hime has a Rigidbody.
			Assert.NotNull(Find("CH_hime").GetComponent<Rigidbody>());
			Assert.Contains("BaseHpGauge  UISlider value=0.00", Screen());
			// The game-over panel appears only 1.5 seconds after the break, and without the
			// continue panel.
			Assert.DoesNotContain("GameOverPanel", Screen());
			PlayRun.Do("wait 1.5");
			string screen = Screen();
			Assert.Contains("GameOverPanel", screen);
			Assert.DoesNotContain("ContinuePanel", screen);
		}

		// With coins for it the game stops on the continue panel; continue pays and brings the camp and the hero back.
		[Fact]
		public void GameOver_ContinuePaysAndRevivesCampAndHero()
		{
			// 1200 coins cover the continue price of 500, so the continue panel appears.
			PlayRun.Stage(before: () => User.SetUserCoin(1200));
			PlayRun.Do("wait 2");
			Game.player.Damage(10);
			Assert.Equal(20, Game.player.GetHp());
			BreakCamp();
			PlayRun.Do("wait 1.5");
			string screen = Screen();
			Assert.Contains("ContinuePanel/PriceLabel  UILabel \"500\"", screen);
			Assert.Contains("ContinuePanel/CoinLabel  UILabel \"1,200\"", screen);
			// With timeScale at 0, neither Time.time nor the first unit's position changes during
			// a 3 second wait.
			Assert.Equal(0f, Time.timeScale);
			float time = Time.time;
			Vector3 at = Alive()[0].transform.position;
			PlayRun.Do("wait 3");
			Assert.Equal(time, Time.time);
			Assert.Equal(at, Alive()[0].transform.position);

			// Continuing spends 500, leaving 700. It restores time, the camp's 200 hit points and
			// the hero's full bar, and rebuilds the camp with a revive effect.
			PlayRun.Do("tap ContinueButton", "wait 1");
			Assert.Equal(700, User.GetUserCoin());
			Assert.Equal(1f, Time.timeScale);
			screen = Screen();
			Assert.DoesNotContain("ContinuePanel", screen);
			Assert.DoesNotContain("GameOverPanel", screen);
			Assert.Contains("BaseHpGauge  UISlider value=1.00", screen);
			Assert.Contains("HUD/HpGauge  UISlider value=1.00", screen);
			Assert.Equal(200, Game.GetBasecamp().GetHp());
			Assert.NotNull(Find("BaseCamp"));
			Assert.NotNull(Find("ReviveEffect"));
			Assert.False(Game.IsGameOver());
		}

		// Giving up ends the run: the game-over panel, the run's counts saved to the statistics, the enemies cleared.
		[Fact]
		public void GameOver_GiveUpSavesStatisticsAndLeadsToTheLobby()
		{
			// 600 coins are enough for a continue, so the continue panel appears before
			// GiveUpButton is tapped.
			PlayRun.Stage(before: () => User.SetUserCoin(600));
			Group(new Vector3(30f, 0f, 30f), "knight_level1", 3).StopMove();
			// Three blasts with the critical flag, each at a unit's own position, give three kills
			// and three criticals.
			foreach (EnemyBase e in Alive().Where(e => e.transform.position.x > 20f)) e.DamageExplosion(99, e.transform.position, true);
			BreakCamp();
			PlayRun.Do("wait 1.5", "tap GiveUpButton", "wait 0.5");
			Assert.Contains("GameOverPanel", Screen());
			// After giving up the coins stay at 600 and every enemy is cleared, while the run's
			// totals and the stage 1-1 kill count are saved.
			Assert.Equal(600, User.GetUserCoin());
			Assert.Equal(0, Enemies.GetEnemyCount());
			Assert.Equal(3, ES2.Load<int>("statistics.user?tag=total_enemy_kill_count"));
			Assert.Equal(3, ES2.Load<int>("statistics.user?tag=total_critical_count"));
			Assert.Equal(3, MonoSingleton<StatisticsManager>.instance.GetEnemyKillCount(1, 1));
			PlayRun.Do("tap GameOverLobbyButton");
			PlayRun.Until("Lobby");
		}

		// The sheet's gates broken and every unit killed: the spawns run out and the stage is cleared.
		static void ClearStage()
		{
			// Breaks every gate, then kills all alive units every half second for up to 60
			// seconds, until the clear panel shows. The spawns must then have run out.
			foreach (BaseConstruction gate in Find("spawn_1").GetComponentsInChildren<BaseConstruction>()) gate.Damage(999);
			for (float t = 0; t < 60f && !Game.stageClearPanel.activeSelf; t += 0.5f)
			{
				foreach (EnemyBase e in Alive()) e.Damage(99);
				PlayRun.Do("wait 0.5");
			}
			Assert.True(Enemies.IsSpawnEnd());
		}

		[Fact]
		public void Clear_SavesRankAndCoinsThenLeadsToTheNextStage()
		{
			PlayRun.Stage(before: () => User.SetUserCoin(100));
			ClearStage();
			Assert.Contains("StageClearPanel  UISprite sprite=stage_clear", Screen());
			Assert.True(PlayRun.Saw("save ok"));
			Assert.Equal(Game.GetEnemyKillCount(), ES2.Load<int>("statistics.user?tag=total_enemy_kill_count"));
			PlayRun.Do("wait 2");
			string screen = Screen();
			Assert.DoesNotContain("StageClearPanel", screen);
			Assert.DoesNotContain("MissionClear", screen);
			// The first wave's ten kills pay ten coins, so 100 becomes 110. There is no reward,
			// and a full camp gives rank 3.
			Assert.Contains("ResultPanel/KillLabel  UILabel \"10\"", screen);
			Assert.Contains("ResultPanel/CoinLabel  UILabel \"10\"", screen);
			Assert.Contains("ResultPanel/RewardLabel  UILabel \"0\"", screen);
			Assert.DoesNotContain("RankStar3  UISprite sprite=star color", screen);
			Assert.Equal(3, User.GetStageRank(1, 1));
			Assert.Equal(110, User.GetUserCoin());

			// Next advances to sub-stage 2 on the stage select.
			PlayRun.Do("tap NextButton");
			PlayRun.Until("StageSelectScene");
			Assert.Equal(2, MonoSingleton<GlobalDataManager>.instance.GetSubStage());
			Assert.Contains("GameStartButton", Screen());
		}

		// Half the camp lost gives two gems; the lobby button leads back to the lobby.
		[Fact]
		public void Clear_RankFollowsTheCampLeftAndLobbyLeadsBack()
		{
			PlayRun.Stage(2, 3);
			// 100 of the camp's 200 hit points are lost before the clear.
			Game.GetBasecamp().Damage(100);
			ClearStage();
			PlayRun.Do("wait 2");
			string screen = Screen();
			// Appending a newline makes the match end right after star, so the second star has no
			// colour suffix, while the third is shown in black.
			Assert.Contains("RankStar2  UISprite sprite=star\n", screen + "\n");
			Assert.Contains("RankStar3  UISprite sprite=star color=0.00,0.00,0.00", screen);
			Assert.Equal(2, User.GetStageRank(2, 3));
			Assert.True(User.IsStageComplete(2));
			PlayRun.Do("tap LobbyButton");
			PlayRun.Until("Lobby");
		}

		// The stage select's start (title, lobby, stage 1, sub-stage 1, start) starts the current mission.
		static void StartFromStageSelect(bool keep)
		{
			PlayRun.Start(keep);
			PlayRun.Until("Title");
			// A fresh run marks the tutorial done and sets 100 coins, while a kept run reuses the
			// saved state.
			if (!keep) { User.IngameTutorialComplete(); User.SetUserCoin(100); }
			PlayRun.Do("tap StartButton");
			PlayRun.Until("Lobby");
			PlayRun.Do("tap StageSelectButton");
			PlayRun.Until("StageSelectScene");
			UICamera.Tap(Find("stage 1"));
			PlayRun.Do("wait 1", "tap stage_item1", "wait 1", "tap GameStartButton");
			PlayRun.Until("GameScene", 8f);
		}

		// Mission 1 (50 kills) starts with the run, completes at the clear: its popup, then the result pays 150 once.
		[Fact]
		public void Missions_KillMissionStartedAtStartCheckedAtClearRewardedOnce()
		{
			StartFromStageSelect(false);
			MissionBase mission = MonoSingleton<MissionManager>.instance.GetCurrentMission();
			Assert.Equal(MissionBase.MISSION_TYPE.MONSTER_KILL, mission.missiontype);
			Assert.True(ES2.Load<bool>(MissionManager.MakeFileTag(0, "start_mission")));
			// Four groups of ten plus the first wave's ten make the 50 kills of mission 1.
			for (int i = 0; i < 4; i++) Group(new Vector3(-30f + 20f * i, 0f, 35f), "knight_level1", 10).StopMove();
			ClearStage();
			Assert.Equal(50, Game.GetEnemyKillCount());
			Assert.Equal(50, mission.GetCurrentCount());
			PlayRun.Do("wait 2");
			string screen = Screen();
			Assert.Contains("MissionClear  UISprite sprite=mission_clear", screen);
			Assert.DoesNotContain("ResultPanel", screen);
			// After the popup the result pays 150, so the coins are 100 + 50 from kills + 150 =
			// 300.
			PlayRun.Do("tap MissionClearOkButton", "wait 1.5");
			screen = Screen();
			Assert.Contains("ResultPanel/RewardLabel  UILabel \"150\"", screen);
			Assert.DoesNotContain("MissionClear  UISprite", screen);
			Assert.Equal(100 + 50 + 150, User.GetUserCoin());
			Assert.True(ES2.Load<bool>(MissionManager.MakeFileTag(0, "end_mission")));
			Assert.Equal(MissionBase.MISSION_TYPE.CRITICAL_COUNT, MonoSingleton<MissionManager>.instance.GetCurrentMission().missiontype);

			StartFromStageSelect(true);
			// The next mission, critical count, starts with the second run but plain kills do not
			// meet it. The reward is 0 and the coins are 300 + 10 = 310.
			Assert.True(MonoSingleton<MissionManager>.instance.GetCurrentMission().IsStartMission());
			ClearStage();
			PlayRun.Do("wait 2");
			Assert.Contains("ResultPanel/RewardLabel  UILabel \"0\"", Screen());
			Assert.Equal(300 + 10, User.GetUserCoin());
		}

		/// <summary>
		/// Reads a progress bar's value by object name.
		/// </summary>
		static float Value(string name) { return Find(name).GetComponent<UIProgressBar>().value; }
	}
}

// The action stage's jobs from the console: stage start, charge and jump, turn, auto attack, skills, fever, hurt, sub-stage jump, pause, tutorial, recording buttons.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using GoogleFu;

namespace GameTests.Play
{
	/// <summary>
	/// Each test starts a stage through PlayRun, drives it with console commands (hold x y seconds,
	/// tap, wait, key) and then reads the scene by object name. The static helpers below keep no
	/// state between tests; they only read the singletons or move objects for a moment.
	/// </summary>
	public class GameSceneTests
	{
		static GameManager Game { get { return MonoSingleton<GameManager>.instance; } }
		static Player Hero { get { return Game.player; } }
		static UserInfoManager User { get { return MonoSingleton<UserInfoManager>.instance; } }
		static GameObject Find(string name) { return GameObject.Find(name); }
		/// <summary>
		/// Reads the UIProgressBar of a named object, so asking for a gauge that is not in the
		/// scene throws a NullReferenceException instead of returning 0.
		/// </summary>
		static float Value(string name) { return Find(name).GetComponent<UIProgressBar>().value; }


		// The screen point of a world point while a charge is held: the camera then sits at 2.25 times its follow offset
		// (0, 15, -15) from the hero (fever holds it 0.9 as high), looking at him.
		static string Aim(Vector3 world, float high = 1f)
		{
			Transform t = Camera.main.transform;
			Vector3 pos = t.position, hero = Hero.transform.position;
			Quaternion rot = t.rotation;
			// 33.75 is 2.25 × 15, so the offset (0, 15, -15) becomes (0, 33.75, -33.75). Only the
			// height takes the factor: with high = 0.9 the camera sits at (0, 30.375, -33.75) from
			// the hero.
			t.position = hero + new Vector3(0f, 33.75f * high, -33.75f);
			t.LookAt(hero);
			// The screen point has to come from this borrowed pose, because the live camera may
			// still be at its plain follow distance when the hold starts.
			Vector3 s = Camera.main.WorldToScreenPoint(world);
			// The real pose is put back before returning, so the aim leaves the camera unchanged.
			t.position = pos;
			t.rotation = rot;
			// The coordinates are cut to whole pixels and joined with a space, which is the "x y"
			// form that the hold command takes before its seconds.
			return (int)s.x + " " + (int)s.y;
		}

		// A group of one enemy kind at a point, held still as the tutorial holds its practice groups.
		static Formation Group(Vector3 at, string kind, int count)
		{
			// The count goes in as text because every field of the row is a string.
			Formation f = MonoSingleton<EnemyManager>.instance.SpawnCustomGroup(new group_seetRow("triangle", "2", "balance", kind, count.ToString(), kind, "0", kind, "0", kind, "0", kind, "0"), at);
			// Stopping the group keeps the enemies on the point that the test then aims at or
			// measures around.
			f.StopMove();
			return f;
		}

		// Waits (in steps of a tenth of a second) until the condition holds, at most the given time.
		static bool Within(float seconds, System.Func<bool> done)
		{
			// The loop counts its own time in 0.1 steps, so 2 seconds means about 20 waits of 0.1
			// s each, and no wait is made if the condition already holds.
			for (float t = 0f; t < seconds && !done(); t += 0.1f) PlayRun.Do("wait 0.1");
			// The condition is checked once more after the loop, so the result is true whenever
			// the last wait made it hold.
			return done();
		}

		// Skills bought to level 1 and put in the slots 0.. as the skill scene saves them.
		static System.Action Equip(params skill_upgrade.rowIds[] skills)
		{
			// The work is deferred: the delegate is handed to PlayRun.Stage and not run here. Slot
			// i gets the i-th argument, so the first skill named is the one under SkillButton0.
			return delegate
			{
				for (int i = 0; i < skills.Length; i++)
				{
					MonoSingleton<SkillManager>.instance.Upgrade(skills[i]);
					User.SetEquipSkill(i, skills[i]);
				}
			};
		}

		static List<EnemyBase> Enemies(Vector3 at, float range)
		{
			// One enemy can own several colliders. Distinct leaves one entry per EnemyBase, so the
			// counts in the tests are enemies and not hits.
			return Physics.OverlapSphere(at, range).Where(c => c.CompareTag("Enemy")).Select(c => c.GetComponent<EnemyBase>()).Distinct().ToList();
		}

		[Fact]
		public void StageStart_MapCampHeroPlaced_HudReset_BannerMusic_SpawnsQueued()
		{
			PlayRun.Stage(2, 1);
			GameObject map = Find("Stage_02_01(Clone)");
			Assert.Equal(new Vector3(-550f, 0f, -400f), map.transform.position);
			Vector3 start = Find("start_position_1").transform.position, camp = Game.baseCampPosition.position;
			// The camp keeps the start marker's x and z but takes its height from the terrain
			// under that point.
			Assert.Equal(new Vector3(start.x, Find("Terrain").GetComponent<Terrain>().SampleHeight(start), start.z), camp);
			// Vector3.back is -z, so the hero is expected 5 units behind the camp, give or take
			// 0.1.
			Assert.True(Vector3.Distance(camp + Vector3.back * 5f, Hero.transform.position) < 0.1f);
			Assert.Equal("0", Find("CoinLabel").GetComponent<UILabel>().text);
			Assert.Equal(1f, Value("HpGauge"));
			Assert.Equal(0f, Value("FeverGauge"));
			Assert.NotNull(Find("StartTexture"));
			Assert.Equal("bgm_ingame", MonoSingleton<SoundManager>.instance.bgmSource.clip.name);
			Assert.True(PlayRun.Saw("stage unit score"));
			// After 2 seconds the start banner must be gone and the first enemies spawned.
			PlayRun.Do("wait 2");
			Assert.Null(Find("StartTexture"));
			Assert.True(MonoSingleton<EnemyManager>.instance.GetEnemyCount() > 0);
			// Both sides of the slash must start with a non-zero digit, so "0/5" or "3/0" fails.
			Assert.Matches("^[1-9][0-9]*/[1-9]", Find("EnemyCountLabel").GetComponent<UILabel>().text);
		}

		[Fact]
		public void ChargeAndJump_GaugeEffectsRange_LandsOnPoint_DamagesAround_FeverPoints()
		{
			PlayRun.Stage();
			Vector3 target = new Vector3(0f, 0f, 15f);
			// Six knights spawn 15 units ahead; the one-second wait lets them settle before they
			// are counted inside 15 units.
			Group(target, "knight_level3", 6);
			PlayRun.Do("wait 1");
			List<EnemyBase> group = Enemies(target, 15f);
			Assert.Equal(6, group.Count);
			// A 3-second hold at the target's screen point under the charged camera both charges
			// the jump and aims it.
			PlayRun.Do("hold " + Aim(target) + " 3");
			Assert.True(PlayRun.Saw("jumpmode"));
			Assert.NotNull(Find("ChargeFlashEffect(Clone)"));
			Assert.True(Hero.rangeObject.transform.localScale.x > 10f);
			// After release the range marker keeps its enlarged scale (over 10) but is switched
			// off.
			Assert.False(Hero.rangeObject.activeSelf);
			PlayRun.Do("wait 2");
			// The hero must land within 2 units of the aimed point; the message shows where he
			// landed instead.
			Assert.True(Vector3.Distance(target, Hero.transform.position) < 2f, Hero.transform.position.ToString());
			Assert.Equal(0f, Value("JumpGauge"));
			Assert.All(group, e => Assert.True(e.hp < 17));
			// One landing on the group must fill at least 0.12 of the fever gauge.
			Assert.True(Value("FeverGauge") >= 0.12f);
			Assert.NotEqual("0", Find("CoinLabel").GetComponent<UILabel>().text);
			Assert.True(PlayRun.Saw("landing scale is"));
		}

		[Fact]
		public void Jump_CracksTheGateItAimsAt_LandingOnItTakesItsHitPoints()
		{
			PlayRun.Stage();
			GameObject portal = Find("spawn_1/up/Portal");
			// A first jump toward (0, 0, 30) and 5 seconds of waiting put the hero near enough
			// that the next hold can aim at the portal.
			PlayRun.Do("hold " + Aim(new Vector3(0f, 0f, 30f)) + " 3", "wait 5");
			PlayRun.Do("hold " + Aim(portal.transform.position) + " 3");
			Assert.True(PlayRun.Saw("Exploder: cracked Portal"));
			Assert.True(portal.activeInHierarchy);
			PlayRun.Do("wait 3");
			Assert.True(PlayRun.Saw("damae base"));
			// Unity's == treats a destroyed object as null, so this proves that the landing hurt
			// the portal without removing it.
			Assert.True(portal != null && portal.activeInHierarchy);
		}

		[Fact]
		public void Jump_OntoAFormationHitsItsCentre_LandingOnAnEnemyIsCritical()
		{
			PlayRun.Stage();
			Formation f = Group(new Vector3(0f, 0f, 15f), "knight_level3", 3);
			// The hold aims at the formation's own transform, and the waits give the group time to
			// spawn and the jump time to land.
			PlayRun.Do("wait 2", "hold " + Aim(f.transform.position) + " 3", "wait 2");
			Assert.True(PlayRun.Saw("formation center"));
			Assert.True(PlayRun.Saw("formation damage"));
			Assert.NotEqual("0", Find("CriticalLabel").GetComponent<UILabel>().text);
		}

		[Fact]
		public void Tap_TurnsTheHeroTowardThePoint_WithoutJumping()
		{
			PlayRun.Stage();
			Vector3 at = Hero.transform.position;
			// A hold of 0 seconds is a tap. It may turn the hero but never charges the gauge or
			// moves him.
			PlayRun.Do("hold 1100 360 0", "wait 1");
			// The precision of 0 rounds both values to whole degrees, so a yaw of 89.6 still
			// passes, while 88.4 fails.
			Assert.Equal(90f, Hero.transform.eulerAngles.y, 0);
			Assert.True(Vector3.Distance(at, Hero.transform.position) < 0.01f);
			Assert.Equal(0f, Value("JumpGauge"));
		}

		[Fact]
		public void Touch_OnAHudButton_ChargesNothing()
		{
			PlayRun.Stage();
			Vector3 at = Hero.transform.position;
			// This point falls on a HUD button. A 1-second hold there leaves the hero where he
			// was, the gauge at 0 and the time scale at 1.
			PlayRun.Do("hold 1230 670 1", "wait 2");
			Assert.True(Vector3.Distance(at, Hero.transform.position) < 0.01f);
			Assert.Equal(0f, Value("JumpGauge"));
			Assert.Equal(1f, Time.timeScale);
		}

		[Fact]
		public void AutoAttack_TurnsToTheNearestEnemy_TheHammerHitsIt()
		{
			PlayRun.Stage();
			Group(Hero.transform.position + new Vector3(6f, 0f, 0f), "sk_archer_lv1", 1);
			// The wait ends on a log line that names the archer's clone, which comes before the
			// turn is checked.
			Assert.True(Within(2f, () => PlayRun.Saw("sk_archer_lv1(Clone) (GameObject)")));
			PlayRun.Do("wait 0.1");
			EnemyBase e = Enemies(Hero.transform.position, 10f)[0];
			// A dot product over 0.9 means the hero's facing is within about 25.8 degrees of the
			// direction to the archer.
			Assert.True(Vector3.Dot(Hero.transform.forward, (e.transform.position - Hero.transform.position).normalized) > 0.9f);
			// The archer still has its full 10 hit points here, so the kill checked next comes
			// from the hammer.
			Assert.Equal(10, e.hp);
			Assert.True(Within(3.5f, () => e.hp <= 0));
		}

		[Fact]
		public void KeyC_ClearsTheSubStage_CampMovesHeroJumpsToTheNextStart_NextSpawnsQueued()
		{
			PlayRun.Stage(2, 1);
			PlayRun.Do("key C");
			Assert.Equal("StageClear", Find("SystemMessage").GetComponent<UILabel>().text);
			Vector3 next = Find("start_position_2").transform.position;
			Assert.Equal(next, Game.baseCampPosition.position);
			// The log length is noted here so the score line checked below must be one written
			// after the jump, not the first stage's.
			int from = PlayRun.Lines.Count;
			PlayRun.Do("wait 5");
			Assert.Equal(2, Game.GetCurrentSubStage());
			Assert.Null(Find("SystemMessage"));
			// Only x and z are compared, because the hero's height at the new start depends on the
			// ground.
			Assert.True(Moon.Util.GetDistanceXZ(next, Hero.transform.position) < 1f, Hero.transform.position.ToString());
			Assert.Contains(PlayRun.Lines.Skip(from), l => l.StartsWith("stage unit score"));
			// The private field "stage" is read by reflection. If it is renamed, GetField returns
			// null and the test throws instead of failing its assert.
			Assert.Equal(2, typeof(EnemyManager).GetField("stage", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(MonoSingleton<EnemyManager>.instance));
		}

		[Fact]
		public void Pause_StopsTimeResumeGoesOn_QuitEndsTheStage_LobbyButtonLeaves()
		{
			PlayRun.Stage();
			PlayRun.Do("tap PauseButton");
			Assert.Equal(0f, Time.timeScale);
			Assert.NotNull(Find("PausePanel"));
			PlayRun.Do("tap ResumeButton");
			Assert.Equal(1f, Time.timeScale);
			Assert.Null(Find("PausePanel"));
			// Quitting from the pause panel must end the game and close the pause panel in the
			// same step.
			PlayRun.Do("tap PauseButton", "tap QuitButton");
			Assert.True(Game.IsGameOver());
			Assert.NotNull(Find("GameOverPanel"));
			Assert.Null(Find("PausePanel"));
			PlayRun.Do("tap GameOverLobbyButton");
			// Until blocks until the named scene is loaded.
			PlayRun.Until("Lobby");
		}

		[Fact]
		public void RecordingButtons_Hidden_RecordingOff()
		{
			PlayRun.Stage();
			foreach (string b in new[] { "RecordOnButton", "RecordOffButton", "ReplayButton", "ShowButton" }) Assert.Null(Find(b));
			Assert.True(PlayRun.Saw("### Sorry. Everyplay is not supported."));
			// The global:: prefix is needed because this class's own Game property hides the type
			// named Game.
			Assert.False(global::Game.GetInstance().IsRecording());
		}

		[Fact]
		public void Skills_PoisonPullFreeze_FromTheirButtons_OnEnemiesAround_ThenCoolDown()
		{
			// The argument order fixes the slots: poison is under SkillButton0, pull under 1,
			// freeze under 2.
			PlayRun.Stage(1, 1, Equip(skill_upgrade.rowIds.poison, skill_upgrade.rowIds.pull_enemy, skill_upgrade.rowIds.freeze));
			Group(Hero.transform.position + new Vector3(0f, 0f, 6f), "sk_warrior_lv2", 3);
			PlayRun.Do("wait 1");
			List<EnemyBase> near = Enemies(Hero.transform.position, 10f);
			Assert.Equal(3, near.Count);
			PlayRun.Do("tap SkillButton0");
			// Right after the tap the cooldown sprite is emptied and the button's collider is off,
			// so a second tap cannot fire the skill.
			Assert.True(Find("SkillButton0/poison").GetComponent<UISprite>().fillAmount < 0.01f);
			Assert.False(Find("SkillButton0").GetComponent<Collider>().enabled);
			PlayRun.Do("wait 1.1");
			Assert.All(near, e => Assert.True(e.hp < 70));
			PlayRun.Do("tap SkillButton1", "wait 0.1");
			// Only one of the three must be moving faster than 1, because the pull may reach them
			// at different times.
			Assert.True(near.Exists(e => e.rigidbody.velocity.magnitude > 1f));
			PlayRun.Do("wait 1", "tap SkillButton2", "wait 0.1");
			Assert.All(near, e => Assert.True(e.IsFreeze()));
			Assert.Equal(Color.blue, near[0].meshRendererList[0].material.color);
			PlayRun.Do("wait 5");
			// Five seconds later the cooldown sprite is full again.
			Assert.Equal(1f, Find("SkillButton0/poison").GetComponent<UISprite>().fillAmount);

			// A continue while the poison runs still ends it.
			Group(Hero.transform.position + new Vector3(0f, 0f, 6f), "sk_warrior_lv2", 3);
			PlayRun.Do("wait 1", "tap SkillButton0", "wait 0.5");
			// Two log lines are expected: the first poison tap and this one, so the second cast
			// really happened before the continue.
			Assert.Equal(2, PlayRun.Lines.Count(l => l == "click skill poison"));
			Game.ContinueStart();
			PlayRun.Do("wait 7");
			Group(Hero.transform.position + new Vector3(0f, 0f, 6f), "sk_warrior_lv2", 3);
			PlayRun.Do("wait 1.5");
			// A fresh group spawned after the continue must show no green tint, so the poison cast
			// before the continue did not carry over.
			Assert.DoesNotContain(Enemies(Hero.transform.position, 10f), e => e.meshRendererList[0].material.color == Color.green);
		}

		[Fact]
		public void Skills_BuildWheelWindJumpFall_FromTheirButtons()
		{
			PlayRun.Stage(1, 1, Equip(skill_upgrade.rowIds.build_object, skill_upgrade.rowIds.wheel_wind, skill_upgrade.rowIds.jump_fall));
			PlayRun.Do("tap SkillButton0", "wait 1");
			BaseConstruction block = Find("ObstacleBlock(Clone)").GetComponent<BaseConstruction>();
			Assert.Equal(50, block.maxHp);
			// The block must stand within 3 units of the point 10 units straight ahead of the
			// hero; the message gives all three vectors.
			Assert.True(Vector3.Distance(Hero.transform.position + Hero.transform.forward * 10f, block.transform.position) < 3f, Hero.transform.position + " " + Hero.transform.forward + " " + block.transform.position);
			Group(Hero.transform.position + new Vector3(4f, 0f, 0f), "sk_warrior_lv2", 3);
			PlayRun.Do("wait 1", "tap SkillButton1", "wait 0.1");
			Assert.True(Enemies(Hero.transform.position, 10f).Exists(e => e.hp < 70));
			Assert.Equal(1.2f, Find("RotateActionEffect(Clone)").transform.localScale.x, 2);
			PlayRun.Do("wait 3");
			Vector3 target = Hero.transform.position + new Vector3(0f, 0f, 20f);
			Group(target, "sk_warrior_lv2", 3);
			// The jump_fall button is tapped 0.3 s after releasing the charge, while the hero is
			// still in the air.
			PlayRun.Do("hold " + Aim(target) + " 3", "wait 0.3", "tap SkillButton2", "wait 3");
			Assert.True(PlayRun.Saw("click skill jump_fall"));
			Assert.True(PlayRun.Saw("down"));
			List<EnemyBase> hit = Enemies(target, 20f);
			Assert.Equal(3, hit.Count);
			Assert.All(hit, e => Assert.True(e.hp < 70));
		}

		[Fact]
		public void Fever_At100Points_FastChargeBigLandings_MusicAndSprites_ThenBack()
		{
			// Both volumes are set to 0.5 in the setup step, before the stage starts, so the fever
			// volumes below are measured from known settings.
			PlayRun.Stage(1, 1, () => { User.BGM_VOLUME = 0.5f; User.SE_VOLUME = 0.5f; });
			Vector3 target = new Vector3(0f, 0f, 15f);
			// Twenty-five warriors under one landing are enough to fill the fever gauge to 1 in a
			// single jump.
			Group(target, "sk_warrior_lv2", 25);
			PlayRun.Do("wait 1", "hold " + Aim(target) + " 3", "wait 2");
			Assert.Equal(1f, Value("FeverGauge"));
			Assert.Equal("Fever Mode", Find("SystemMessage").GetComponent<UILabel>().text);
			Assert.NotNull(Find("FeverModeSprite"));
			Assert.NotNull(Find("FeverTexture"));
			Assert.Equal("bgm_fever", MonoSingleton<SoundManager>.instance.bgmSource.clip.name);
			Assert.Equal(0.25f, MonoSingleton<SoundManager>.instance.bgmSource.volume);
			Assert.Equal(MainCamera.CAMERA_MODE.FEVER_MODE, Game.mainCamera.GetCameraMode());
			Vector3 next = Hero.transform.position + new Vector3(0f, 0f, 20f);
			PlayRun.Do("wait 1.5");
			// In fever the camera is held at 0.9 of its height, so the aim uses high = 0.9. A hold
			// of only 0.2 s still carries the hero 20 units.
			PlayRun.Do("hold " + Aim(next, 0.9f) + " 0.2", "wait 2");
			Assert.True(Vector3.Distance(next, Hero.transform.position) < 2f, Hero.transform.position.ToString());
			// The loop effect plays at exactly the saved effect volume of 0.5.
			Assert.Equal(0.5f, MonoSingleton<SoundManager>.instance.effectLoopSource.volume);
			Assert.Null(Find("EFFECT_LAND_BOOM_SMALL(Clone)"));
			// Six more seconds end fever: the sprites go, the gauge drops to 0, the music and the
			// camera return.
			PlayRun.Do("wait 6");
			Assert.Null(Find("FeverModeSprite"));
			Assert.Null(Find("FeverTexture"));
			Assert.Equal(0f, Value("FeverGauge"));
			Assert.Equal("bgm_ingame", MonoSingleton<SoundManager>.instance.bgmSource.clip.name);
			Assert.Equal(MainCamera.CAMERA_MODE.FOLLOW, Game.mainCamera.GetCameraMode());
		}

		[Fact]
		public void HeroHurt_HpBarFalls_WarningBelow30_DeathIsGameOver()
		{
			PlayRun.Stage();
			// The first jump carries the hero to (-35, 0, 0), away from the stage's own spawns,
			// before the demons are placed 8 units ahead of him.
			PlayRun.Do("hold " + Aim(new Vector3(-35f, 0f, 0f)) + " 3", "wait 2");
			Group(Hero.transform.position + new Vector3(0f, 0f, 8f), "damon_lv1", 10);
			// The waits are chained: first any loss of HP, then the warning, then game over, each
			// with its own time limit.
			Assert.True(Within(5f, () => Value("HpGauge") < 1f));
			Assert.True(PlayRun.Saw("orc damage"));
			Assert.True(Within(10f, () => Find("WarningTexture") != null));
			Assert.True(Value("HpGauge") < 0.3f);
			Assert.True(Within(10f, () => Game.IsGameOver()));
			Assert.Equal(0f, Value("HpGauge"));
			PlayRun.Do("wait 2");
			Assert.NotNull(Find("GameOverPanel"));
		}

		[Fact]
		public void HeroHurt_NotInTheFirstSecondsNorWhileJumping()
		{
			PlayRun.Stage();
			// At 0.5 s the stage is still in its opening grace time, so 10 damage leaves the bar
			// full; at 3.5 s the same hit counts.
			PlayRun.Do("wait 0.5");
			Hero.Damage(10);
			Assert.Equal(1f, Value("HpGauge"));
			PlayRun.Do("wait 3");
			Hero.Damage(10);
			Assert.True(Value("HpGauge") < 1f);
			float hp = Value("HpGauge");
			// 0.2 s after the 3-second charge is released the hero is in the air, and damage taken
			// then must not change the bar.
			PlayRun.Do("hold 640 500 3", "wait 0.2");
			Hero.Damage(10);
			Assert.Equal(hp, Value("HpGauge"));

			// A continue right after a landing still ends the landing's no-damage second.
			Assert.True(Within(3f, () => !Hero.IsJump()));
			Game.ContinueStart();
			PlayRun.Do("wait 3.5");
			Hero.Damage(10);
			Assert.True(Value("HpGauge") < 1f);

			// A second timed invincibility lasts its own time, not the first one's.
			Hero.ForceMuteki(1f);
			PlayRun.Do("wait 0.5");
			Hero.ForceMuteki(3f);
			PlayRun.Do("wait 1");
			hp = Value("HpGauge");
			Hero.Damage(10);
			Assert.Equal(hp, Value("HpGauge"));
			// Casting the transform lists its direct children. After two calls exactly one
			// "invincible(Clone)" effect may be attached.
			Assert.Single(Hero.transform.Cast<Transform>(), t => t.name == "invincible(Clone)");
		}

		[Fact]
		public void FirstRun_TutorialFromTheTitle_ThroughSkillAndEquipScenes_ToTheLobby_FlagSaved()
		{
			PlayRun.Start();
			PlayRun.Until("Title");
			// On a first run the start button leads to the action stage in tutorial mode, not to
			// the lobby.
			PlayRun.Do("wait 3", "tap StartButton");
			PlayRun.Until("GameScene");
			Assert.True(MonoSingleton<GlobalDataManager>.instance.IsTutorial());
			Assert.NotNull(Find("TutorialPanel"));
			Assert.Equal(Localization.Get("tutorial_JUMP_CONTROL"), Find("MessageText").GetComponent<UILabel>().text);
			// Each tutorial step is a charged jump onto one named spawn point, with waits long
			// enough for its practice group to be beaten.
			PlayRun.Do("tap MessageOkButton", "wait 1", "hold " + Aim(Find("tutorial_spawn_right").transform.position) + " 3", "wait 7");
			Assert.Equal(Localization.Get("tutorial_JUMP_CONTROL2"), Find("MessageText").GetComponent<UILabel>().text);
			PlayRun.Do("tap MessageOkButton", "wait 1", "hold " + Aim(Find("tutorial_spawn_up").transform.position) + " 3", "wait 3");
			PlayRun.Do("hold " + Aim(Find("tutorial_spawn_left").transform.position) + " 3", "wait 7");
			Assert.Equal(Localization.Get("tutorial_FEVER_MODE"), Find("MessageText").GetComponent<UILabel>().text);
			PlayRun.Do("tap MessageOkButton", "wait 1");
			// After the fever message is confirmed, the tutorial has filled the gauge to 1.
			Assert.Equal(1f, Value("FeverGauge"));
			// During fever the aim uses the lowered camera and 1-second holds.
			foreach (string n in new[] { "tutorial_spawn_right", "tutorial_spawn_up", "tutorial_spawn_left" })
				PlayRun.Do("hold " + Aim(Find(n).transform.position, 0.9f) + " 1", "wait 2");
			PlayRun.Do("hold " + Aim(new Vector3(0f, 0f, -5f), 0.9f) + " 1", "wait 2");
			PlayRun.Do("hold " + Aim(Find("tutorial_spawn_down").transform.position, 0.9f) + " 1", "wait 6");
			Assert.Equal(Localization.Get("tutorial_COMPLETE"), Find("MessageText").GetComponent<UILabel>().text);
			// The completion flag is already saved when the final message shows, before the player
			// leaves the scene.
			Assert.True(User.IsIngameTutorialComplete());
			PlayRun.Do("tap MessageOkButton", "wait 2", "tap MessageOkButton");
			PlayRun.Until("SkillScene");
			// The skill and equip scenes each need four confirmed messages, 2 seconds apart,
			// before they move on.
			for (int i = 0; i < 4; i++) PlayRun.Do("wait 2", "tap MessageOkButton");
			PlayRun.Until("EquipItemScene");
			for (int i = 0; i < 4; i++) PlayRun.Do("wait 2", "tap MessageOkButton");
			PlayRun.Until("Lobby");
			Assert.False(MonoSingleton<GlobalDataManager>.instance.IsTutorial());
			// The restart passes true so the saves are kept, and the flag written above must still
			// read as complete at the title.
			PlayRun.Start(true);
			PlayRun.Until("Title");
			Assert.True(User.IsIngameTutorialComplete());
		}
	}
}

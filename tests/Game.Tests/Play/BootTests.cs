/*
 * Drives the game with PlayRun from a fresh start through the boot, the title and the lobby, and
 * checks screen dumps, logged lines and the managers' state. PlayRun.Start begins a run, and keep:
 * true reuses the save of the run before, so a pair of starts shows what persists. Until waits for
 * a named scene; Do plays taps, waits and quits. Tests that use the shared UnityGameActivity
 * instance sign it out again before they end.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace GameTests.Play
{
	public class BootTests
	{
		/// <summary>
		/// Reads LoadAsyncLevel's private sceneName by reflection, so a test can see which scene
		/// was asked for without waiting for it to load.
		/// </summary>
		static string LoadAsked() { return (string)typeof(LoadAsyncLevel).GetField("sceneName", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(LoadAsyncLevel.instance); }

		[Fact]
		public void BootChecksExpansionFileThenFadesIntoTitle()
		{
			PlayRun.Start();
			Engine.Frame();
			// On the first frame only the loading label is expected on screen.
			Assert.Contains("ForScreenLoadingLabel  UILabel \"Loading..\"", PlayRun.Screen());
			PlayRun.Until("Title");
			Assert.True(PlayRun.Saw("OBB: main expansion file fetched"));
			Assert.True(PlayRun.Saw("load End"));
			// By the time Title is loaded the overlay sprite is gone, and the logo appears one
			// second later.
			Assert.DoesNotContain("ScreenSprite", PlayRun.Screen());
			PlayRun.Do("wait 1");
			Assert.Contains("TitleLogo", PlayRun.Screen());
			Assert.Equal("bgm_title", SoundManager.instance.bgmSource.clip.name);

			// A second start that keeps the save is expected not to fetch the expansion file
			// again.
			PlayRun.Start(keep: true);
			PlayRun.Until("Title");
			Assert.False(PlayRun.Saw("OBB: main expansion file fetched"));
		}

		[Fact]
		public void TitleStartOnFirstRunAsksForTutorialStage()
		{
			PlayRun.Start();
			PlayRun.Until("Title");
			// On a first run the start button replaces the chosen stage 4-2 with tutorial stage
			// 1-1 and asks for GameScene.
			GlobalDataManager.instance.SetStage(4, 2);
			PlayRun.Do("tap StartButton");
			Assert.True(GlobalDataManager.instance.IsTutorial());
			Assert.Equal(1, GlobalDataManager.instance.GetStage());
			Assert.Equal(1, GlobalDataManager.instance.GetSubStage());
			Assert.Equal("GameScene", LoadAsked());
		}

		[Fact]
		public void TitleStartAfterTutorialGoesToLobby()
		{
			PlayRun.Start();
			PlayRun.Until("Title");
			// The run is restarted with the save kept, so the title starts from a completed
			// tutorial before start is tapped.
			UserInfoManager.instance.IngameTutorialComplete();
			PlayRun.Start(keep: true);
			PlayRun.Until("Title");
			PlayRun.Do("tap StartButton");
			Assert.False(GlobalDataManager.instance.IsTutorial());
			PlayRun.Until("Lobby");
		}

		[Fact]
		public void AchievementsReportedEvery30SecondsOnceSignedIn()
		{
			UnityGameActivity.sInstance.SignOut();
			UnityGameActivity.sInstance.Reported.Clear();
			PlayRun.Start();
			// While signed out, nothing is reported even after 31 seconds.
			PlayRun.Do("wait 31");
			Assert.Empty(UnityGameActivity.sInstance.Reported);
			UserInfoManager.instance.SetUserCoin(50000);
			UserInfoManager.instance.SetStageRank(2, 3, 3);
			UserInfoManager.instance.SetStageRank(10, 1, 3);
			ST_GameCenter.GetInstance().Login();
			PlayRun.Do("wait 28");
			Assert.Empty(UnityGameActivity.sInstance.Reported);
			// After login nothing is reported at 28 seconds and everything is reported at 30.
			PlayRun.Do("wait 2");
			var got = UnityGameActivity.sInstance.Reported.ToDictionary(r => r.Key, r => r.Value);
			// ToDictionary would throw on a repeated key, so an equal count means each achievement
			// in the list was reported exactly once.
			Assert.Equal(Achievements.GetInstance().List.Length, got.Count);
			Assert.Equal(100, got["achievement_tutorial_clear"]);
			Assert.Equal(0, got["achievement_stage_clear_1"]);
			// The 50000 coins set above are expected to report 50.
			Assert.Equal(50, got["achievement_coin_total"]);
			// The expected progress is 100 * 2 / 18, about 11.111, compared to three decimal
			// places.
			Assert.Equal(100.0 * 2 / 18, got["achievement_get_legendary_guardian"], 3);
			UnityGameActivity.sInstance.SignOut();
		}

		[Fact]
		public void InterstitialShowsAdThenLoadsNextScene()
		{
			PlayRun.Stage();
			PlayRun.Do("tap PauseButton", "tap QuitButton", "tap GameOverLobbyButton");
			PlayRun.Until("LoadInterstitial");
			Assert.True(PlayRun.Saw("[device] ads: full-screen ad shown and closed"));
			// After the ad the full-screen flag is clear. In the lobby no further Loading lines
			// appear during two seconds, so the loading text has stopped.
			Assert.False(Native.IsFullScreenAds());
			PlayRun.Until("Lobby");
			int dots = PlayRun.Lines.Count(l => l.StartsWith("Loading"));
			PlayRun.Do("wait 2");
			Assert.Equal(dots, PlayRun.Lines.Count(l => l.StartsWith("Loading")));
		}

		[Fact]
		public void ProgressKeptAcrossTwoStarts()
		{
			PlayRun.Start();
			PlayRun.Until("Title");
			UserInfoManager user = UserInfoManager.instance;
			user.AddUserCoin(1500);
			user.SetLanguage("korea");
			user.BGM_VOLUME = 0.25f;
			user.SE_VOLUME = 0.5f;
			user.OptionSave();
			user.IngameTutorialComplete();
			PlayRun.Do("quit");

			PlayRun.Start(keep: true);
			PlayRun.Until("Title");
			user = UserInfoManager.instance;
			Assert.Equal(1500, user.GetUserCoin());
			Assert.Equal("korea", user.GetCurrentLanguage());
			Assert.Equal("korea", Localization.language);
			Assert.Equal(0.25f, user.BGM_VOLUME);
			Assert.Equal(0.5f, SoundManager.instance.effectSource.volume);
			Assert.True(user.IsIngameTutorialComplete());
			// The count reads 0 and not the default -1, so the key was written by the runs.
			Assert.Equal(0, PlayerPrefs.GetInt("PRODUCT_PurchaseCount", -1));
		}

		[Fact]
		public void OptionsSaveTheLanguageTheTextsStartedIn()
		{
			PlayRun.Start();
			PlayRun.Until("Title");
			// The default english is written by OptionSave and applied to Localization at the next
			// start.
			Assert.Equal("english", UserInfoManager.instance.GetCurrentLanguage());
			UserInfoManager.instance.OptionSave();
			PlayRun.Start(keep: true);
			PlayRun.Until("Title");
			Assert.Equal("english", Localization.language);
		}
	}
}

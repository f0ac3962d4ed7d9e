using UnityEngine;
using Xunit;

namespace GameTests.Play
{
	public class StageSelectTests
	{
		// A start past the tutorial with these coins and ranks (stage, sub-stage, rank): title, Lobby, then the stage select button.
		static void Open(int coins, params int[] ranks)
		{
			PlayRun.Start();
			PlayRun.Until("Title");
			UserInfoManager.instance.IngameTutorialComplete();
			UserInfoManager.instance.SetUserCoin(coins);
			for (int i = 0; i + 2 < ranks.Length; i += 3) UserInfoManager.instance.SetStageRank(ranks[i], ranks[i + 1], ranks[i + 2]);
			PlayRun.Do("tap StartButton");
			PlayRun.Until("Lobby");
			PlayRun.Do("tap StageSelectButton");
			PlayRun.Until("StageSelectScene");
		}

		// The stage items are named "stage N" by the game; the console splits on spaces, so they are tapped and swiped here as the console's tap/drag does.
		static void TapStage(int n) { UICamera.Tap(GameObject.Find("stage " + n)); Engine.Run(1f); }
		static void SwipeStage(int from, int to) { UICamera.Drag(GameObject.Find("stage " + from), GameObject.Find("stage " + to)); Engine.Run(2f); }

		static bool Active(string name) { return GameObject.Find(name) != null; }
		static Color Tint(string name) { return GameObject.Find(name).GetComponent<UIWidget>().color; }
		static int Lit() { int n = 0; for (int i = 1; i <= 3; i++) if (Tint("Gem" + i) == Color.white) n++; return n; }

		// Job 10: stage 2 opens after stage 1-3 has a rank; the centred stage shows label, background and arrows; tap -> sub-stages with gems.
		[Fact]
		public void StageSelectShowsStagesAndSubStageGems()
		{
			Open(0, 1, 1, 3, 1, 2, 1, 1, 3, 2);
			Assert.Equal(10, GameObject.Find("StageGrid").transform.childCount);
			Assert.False(Active("stage 2/Lock"));
			Assert.True(Active("stage 3/Lock"));
			string s = PlayRun.Screen();
			Assert.Contains("StageLabel  UILabel \"Stage 1\"", s);
			Assert.Contains("TipLabel  UILabel \"Swipe to pick a stage, then tap it.\"", s);
			Assert.False(Active("LeftArrow"));
			SwipeStage(2, 1);
			s = PlayRun.Screen();
			Assert.Contains("StageLabel  UILabel \"Stage 2\"", s);
			Assert.Contains("StageBackground  UITexture texture=stage_background_image_2", s);
			Assert.True(Active("LeftArrow") && Active("RightArrow"));
			SwipeStage(1, 2);
			TapStage(1);
			Assert.True(Active("SubStagePanel"));
			Assert.Equal(3, Lit());
			PlayRun.Do("drag stage_item2 stage_item1", "wait 1");
			Assert.Equal(1, Lit());
			Assert.True(Active("ClearMark"));
			PlayRun.Do("drag stage_item1 stage_item2", "wait 1");
			Assert.Equal(3, Lit());
			SwipeStage(2, 1);
			TapStage(2);
			Assert.Equal(0, Lit());
			Assert.False(Active("ClearMark"));
		}

		// A locked stage gives no sub-stage panel even when centred; the last stage hides the right arrow; back goes to the Lobby.
		[Fact]
		public void StageSelectLockedStageDoesNotOpen()
		{
			Open(0);
			SwipeStage(10, 1);
			Assert.True(Active("stage 10/Lock"));
			Assert.False(Active("RightArrow"));
			TapStage(10);
			Assert.False(Active("SubStagePanel"));
			PlayRun.Do("tap BackButton");
			PlayRun.Until("Lobby");
		}

		// A sub-stage opens only once the one before it has a rank.
		[Fact]
		public void StageSelectSubStageNeedsPreviousClear()
		{
			Open(0);
			TapStage(1);
			PlayRun.Do("drag stage_item2 stage_item1", "tap stage_item2", "wait 1");
			Assert.Equal(Color.gray, Tint("stage_item2/stage"));
			Assert.False(Active("ExtraItemPanel"));
			UserInfoManager.instance.SetStageRank(1, 1, 1);
			PlayRun.Do("tap stage_item2", "wait 1");
			Assert.True(Active("ExtraItemPanel"));
		}

		// Job 11: tick items, start -> coins paid, items set, mission started, jump, then GameScene for the chosen stage after 3 s.
		[Fact]
		public void StageSelectStartPaysItemsAndLoadsGame()
		{
			Open(1000, 1, 3, 1);
			Application.RegisterScene("GameScene", () => { });
			SwipeStage(2, 1);
			TapStage(2);
			PlayRun.Do("tap stage_item1", "wait 1", "tap PowerItem", "tap HpItem");
			Assert.Contains("TotalLabel  UILabel \"700\"", PlayRun.Screen());
			PlayRun.Do("tap GameStartButton", "wait 1.5");
			Assert.Equal(300, UserInfoManager.instance.GetUserCoin());
			Assert.True(UserInfoManager.instance.GetExtraItem(ExtraItemPanel.EXTRAITEM.ITEM_POWER));
			Assert.True(UserInfoManager.instance.GetExtraItem(ExtraItemPanel.EXTRAITEM.ITEM_HP));
			Assert.False(UserInfoManager.instance.GetExtraItem(ExtraItemPanel.EXTRAITEM.ITEM_JUMP));
			Assert.True(ES2.Load<bool>(MissionManager.MakeFileTag(0, "start_mission")));
			Assert.True(GameObject.Find("troll").GetComponent<Animator>().GetBool("Jump"));
			Assert.Equal("StageSelectScene", Application.loadedLevelName);
			PlayRun.Until("GameScene", 3f);
			Assert.Equal(2, GlobalDataManager.instance.GetStage());
			Assert.Equal(1, GlobalDataManager.instance.GetSubStage());
		}

		// Too few coins: the tick is undone, a YES/NO box asks, YES opens the store.
		[Fact]
		public void StageSelectTooFewCoinsOffersStore()
		{
			Open(400);
			TapStage(1);
			PlayRun.Do("tap stage_item1", "wait 1", "tap PowerItem", "wait 0.2");
			string s = PlayRun.Screen();
			Assert.Contains("PowerItem  UIToggle value=off", s);
			Assert.Contains("MessageText  UILabel \"Not enough coins.\\nGo to the store?\"", s);
			PlayRun.Do("tap MessageYesButton", "wait 0.2");
			Assert.True(Active("StorePanel(Clone)"));
		}

		// The close button fades the panel out and unticks the items.
		[Fact]
		public void StageSelectCloseUnticks()
		{
			Open(1000);
			TapStage(1);
			PlayRun.Do("tap stage_item1", "wait 1", "tap JumpItem", "tap CloseButton", "wait 1");
			Assert.False(Active("ExtraItemPanel"));
			PlayRun.Do("tap stage_item1", "wait 1");
			string s = PlayRun.Screen();
			Assert.Contains("JumpItem  UIToggle value=off", s);
			Assert.Contains("TotalLabel  UILabel \"0\"", s);
			Assert.Equal(1000, UserInfoManager.instance.GetUserCoin());
		}
	}
}

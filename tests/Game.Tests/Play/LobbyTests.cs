// The lobby jobs from the console: first visit, daily bonus, options, credits, help, privacy policy, sign-in, store, message boxes.
using System.Linq;
using UnityEngine;
using Xunit;

namespace GameTests.Play
{
	/// <summary>
	/// Records the answers of message boxes in the order they arrive: Y for yes or OK, N for no.
	/// </summary>
	public class LobbyReceiver : MonoBehaviour
	{
		public string answers = "";
		/// <summary>
		/// The method is private and is reached only by the name passed to MessageBox.
		/// </summary>
		void OnAnswer(bool bYes) { answers += bYes ? "Y" : "N"; }
	}

	/// <summary>
	/// The tests go through the title to the lobby and then drive the lobby panels with console
	/// taps, reading labels, sprites and ES2 saves by name.
	/// </summary>
	public class LobbyTests
	{
		static UserInfoManager User { get { return MonoSingleton<UserInfoManager>.instance; } }

		// Title -> start -> Lobby with the in-game tutorial already done (saved as the game saves it).
		static void ToLobby(bool keep = false)
		{
			// The keep flag goes straight to PlayRun.Start. Tests that reopen the lobby pass true
			// so they can read back what the first visit saved.
			PlayRun.Start(keep);
			PlayRun.Until("Title");
			// The tutorial is marked complete before the start tap, so the tap leads to the lobby
			// instead of the tutorial stage.
			User.IngameTutorialComplete();
			PlayRun.Do("tap StartButton");
			PlayRun.Until("Lobby");
		}

		static GameObject Find(string name) { return GameObject.Find(name); }
		static string Sprite(string name) { return Find(name).GetComponent<UISprite>().spriteName; }

		[Fact]
		public void Lobby_FirstVisitClearsFlagPlaysMusicShowsBanner_ButtonsLoadScenes()
		{
			ToLobby();
			Assert.False(User.IsFirstStart());
			// Clearing the first-visit flag must also leave a "first_start" save behind.
			Assert.True(ES2.Exists(User.MakeFileTag("first_start")));
			Assert.Equal("bgm_lobby", MonoSingleton<SoundManager>.instance.bgmSource.clip.name);
			Assert.True(UnityPlayerNativeActivity.sInstance.BannerShown);
			Assert.NotNull(Find("DailyPanel"));
			// With SetClick(true) set first, the tap leaves the lobby loaded after 2 seconds,
			// while the skill button does load its scene.
			Find("StageSelectButton").GetComponent<NextSceneButton>().SetClick(true);
			PlayRun.Do("tap StageSelectButton", "wait 2");
			Assert.Equal("Lobby", Application.loadedLevelName);
			PlayRun.Do("tap SkillButton");
			PlayRun.Until("SkillScene");
		}

		[Fact]
		public void DailyBonus_TileBreaksPaysCoinsOnce_NoPanelSameDay()
		{
			ToLobby();
			// Tapping a second tile after the first changes nothing: only DailyItem1 shows the
			// broken sprite.
			PlayRun.Do("tap DailyItem1", "tap DailyItem0", "wait 3");
			Assert.Equal("troll_brokentower", Sprite("DailyItem1/Sprite"));
			Assert.Equal("troll_tower", Sprite("DailyItem0/Sprite"));
			int coins = User.GetUserCoin();
			// The reward is one of three fixed amounts, and the tile's label shows the amount
			// paid.
			Assert.Contains(coins, new[] { 150, 500, 1000 });
			Assert.Equal(coins.ToString(), Find("DailyItem1/Reward/Label").GetComponent<UILabel>().text);
			Assert.True(PlayRun.Saw("itween pos end"));
			Assert.Null(Find("DailyTroll"));
			PlayRun.Do("wait 5");
			Assert.Null(Find("DailyPanel"));

			// On the same day a second visit pays nothing and shows no panel.
			ToLobby(keep: true);
			Assert.Equal(coins, User.GetUserCoin());
			Assert.Null(Find("DailyPanel"));
		}

		[Fact]
		public void Options_VolumesAtOnce_LanguageSavedAndFollowed_CloseSavesVolumes()
		{
			ToLobby();
			SoundManager sound = MonoSingleton<SoundManager>.instance;
			PlayRun.Do("tap OptionButton", "wait 1", "slider BgmSlider 0.5", "tap SeMinusButton");
			// The music source plays at the slider value times 0.4, so 0.5 gives 0.2, compared to
			// three decimals.
			Assert.Equal(0.5f * 0.4f, sound.bgmSource.volume, 3);
			Assert.Equal(0.9f, sound.effectSource.volume, 3);
			Assert.Equal("troll__0022_English", Sprite("LanguageFlag"));
			PlayRun.Do("tap LanguageRightButton");
			Assert.Equal("troll__0022_Japanese", Sprite("LanguageFlag"));
			Assert.Equal("japan", ES2.Load<string>(User.MakeFileTag("language")));
			Assert.Equal("ジャンプ攻撃", Localization.Get("troll_help_title_0"));
			// Volumes are not saved while the panel is open. The language is saved at once, and
			// the localization switches with it.
			Assert.False(ES2.Exists(User.MakeFileTag("bgm_volume")));
			PlayRun.Do("tap OptionCloseButton", "wait 1");
			Assert.Null(Find("OptionPanel"));

			// After the close and a restart with saves kept, the volumes and the language read
			// back as set.
			ToLobby(keep: true);
			Assert.Equal(0.5f, User.BGM_VOLUME, 3);
			Assert.Equal(0.9f, User.SE_VOLUME, 3);
			Assert.Equal("japan", User.GetCurrentLanguage());
		}

		[Fact]
		public void Options_LeftArrowCyclesBackward()
		{
			ToLobby();
			// The left arrow goes from English to Korean and then to Japanese, the reverse of the
			// right arrow's English-to-Japanese step.
			PlayRun.Do("tap OptionButton", "wait 1", "tap LanguageLeftButton");
			Assert.Equal("korea", User.GetCurrentLanguage());
			Assert.Equal("troll__0022_Korean", Sprite("LanguageFlag"));
			PlayRun.Do("tap LanguageLeftButton");
			Assert.Equal("japan", User.GetCurrentLanguage());
		}

		[Fact]
		public void Credits_FillFromTextOfLanguageAndScroll_Close()
		{
			ToLobby();
			PlayRun.Do("tap CreditButton", "wait 1");
			Transform lines = Find("CreditLines").transform;
			// The credits text is normalised before counting: carriage returns are dropped and
			// trailing newlines trimmed, so there is one label per line.
			string[] file = (Resources.Load("Text/credits_eng") as TextAsset).text.Replace("\r", "").TrimEnd('\n').Split('\n');
			Assert.Equal(file.Length, lines.childCount);
			Assert.Equal(file[0], Find("CreditLines/text 000").GetComponent<UILabel>().text);
			float y = Find("CreditScrollView").transform.localPosition.y;
			PlayRun.Do("wait 2");
			// In 2 seconds the view must rise 20 units, compared to whole units.
			Assert.Equal(y + 20f, Find("CreditScrollView").transform.localPosition.y, 0);
			PlayRun.Do("tap CreditCloseButton", "wait 1");
			Assert.Null(Find("CreditPanel"));
		}

		[Fact]
		public void Help_IndexShowsPageWithLocalizedTitle_Close()
		{
			ToLobby();
			PlayRun.Do("tap HelpButton");
			// Index entry 3 opens HelpPage2 and replaces the first page.
			PlayRun.Do("tap HelpIndex/3");
			Assert.Equal("Fever Mode", Find("HelpTitle").GetComponent<UILabel>().text);
			Assert.NotNull(Find("HelpPage2"));
			Assert.Null(Find("HelpPage0"));
			PlayRun.Do("tap HelpIndex/6");
			Assert.Null(Find("HelpPage2"));
			Assert.Equal("Protect the Base", Find("HelpTitle").GetComponent<UILabel>().text);
			PlayRun.Do("tap HelpCloseButton");
			Assert.Null(Find("HelpPanel"));
		}

		[Fact]
		public void PrivacyPolicy_WebViewOpensPageOfLanguage_AdsHiddenWhileOpen()
		{
			ToLobby();
			PlayRun.Do("tap PrivacyPolicyButton", "wait 1");
			WebViewObject web = Object.FindObjectOfType<WebViewObject>();
			Assert.EndsWith("privacy-policies/english.html", web.url);
			Assert.True(web.visible);
			// The banner is hidden only while the web view is open and comes back when it closes.
			Assert.False(UnityPlayerNativeActivity.sInstance.BannerShown);
			PlayRun.Do("tap WebviewCloseButton");
			Assert.False(web.visible);
			Assert.True(UnityPlayerNativeActivity.sInstance.BannerShown);
			Assert.Null(Find("WebviewPanel"));

			// The page follows the language current when the button is tapped.
			User.SetLanguage("japan");
			PlayRun.Do("tap PrivacyPolicyButton", "wait 1");
			Assert.EndsWith("privacy-policies/japanese.html", Object.FindObjectOfType<WebViewObject>().url);
		}

		[Fact]
		public void SignIn_ButtonLogsInAndOut_SpriteFollows()
		{
			ToLobby();
			// Logging out first gives a known start, so the first tap must log in.
			ST_Singleton<ST_GameCenter>.GetInstance().Logout();
			PlayRun.Do("wait 0.1");
			Assert.Equal("GoogleSignIn", Sprite("GoogleLoginButton/Sprite"));
			PlayRun.Do("tap GoogleLoginButton", "wait 0.1");
			Assert.True(ST_Singleton<ST_GameCenter>.GetInstance().IsLogin());
			Assert.Equal("GoogleSignOut", Sprite("GoogleLoginButton/Sprite"));
			PlayRun.Do("tap GoogleLoginButton", "wait 0.1");
			Assert.False(ST_Singleton<ST_GameCenter>.GetInstance().IsLogin());
			Assert.Equal("GoogleSignIn", Sprite("GoogleLoginButton/Sprite"));
		}

		[Fact]
		public void Store_BuyAnswersUnpaid_OnlyTestApprovalCreditsCoinsAndSavesQueue()
		{
			ToLobby();
			Product[] products = ST_Singleton<Products>.GetInstance().GetProducts();
			PlayRun.Do("tap StoreButton", "wait 1");
			Assert.Equal(products.Length, Find("StoreGrid").transform.childCount);
			int coins = User.GetUserCoin();
			// Without a test approval the purchase reports "cancelled" and leaves the coins
			// unchanged.
			PlayRun.Do("tap " + products[1].ID + "/BuyButton", "wait 0.5");
			Assert.Contains("cancelled", Find("MessageText").GetComponent<UILabel>().text);
			Assert.Equal(coins, User.GetUserCoin());
			PlayRun.Do("tap MessageOkButton", "wait 0.2");
			Assert.Null(Find("MessageText"));

			// Only after TestApprove does the same buy add the product's Count to the coins and
			// save them.
			UnityPurchaseActivity.TestApprove(products[1].ID);
			PlayRun.Do("tap " + products[1].ID + "/BuyButton", "wait 0.5");
			Assert.Equal(coins + products[1].Count, User.GetUserCoin());
			Assert.Equal(coins + products[1].Count, ES2.Load<int>(User.MakeFileTag("user_coin")));
			// The default of -1 tells a missing key apart from a queue saved as empty.
			Assert.Equal(0, PlayerPrefs.GetInt("PRODUCT_PurchaseCount", -1));
			Assert.Contains("has been added", Find("MessageText").GetComponent<UILabel>().text);
			PlayRun.Do("tap MessageOkButton", "tap StoreCloseButton", "wait 1");
			Assert.Null(Find("StoreGrid"));
		}

		[Fact]
		public void MessageBoxes_QueuedOneAtATime_AnswerSentByName_WhileTimeStopped()
		{
			ToLobby();
			LobbyReceiver receiver = new GameObject("LobbyReceiver").AddComponent<LobbyReceiver>();
			// Time is stopped first to show that the boxes are handled without game time.
			Time.timeScale = 0f;
			MonoSingleton<UiPanelManager>.instance.MessageBox("first", receiver.gameObject, MessageBoxPanel.MESSAGEBOX_TYPE.OK, "OnAnswer");
			MonoSingleton<UiPanelManager>.instance.MessageBox("second", receiver.gameObject, MessageBoxPanel.MESSAGEBOX_TYPE.YESNO, "OnAnswer");
			PlayRun.Do("wait 0.1");
			// Of the two queued boxes, the later one is shown first, and the OK button is absent
			// while the yes/no box is up.
			Assert.Equal("second", Find("MessageText").GetComponent<UILabel>().text);
			Assert.Null(Find("MessageOkButton"));
			PlayRun.Do("tap MessageNoButton", "wait 0.1");
			Assert.Equal("first", Find("MessageText").GetComponent<UILabel>().text);
			Assert.Null(Find("MessageYesButton"));
			PlayRun.Do("tap MessageOkButton", "wait 0.1");
			// "NY": No answers the second box, then OK answers the first as yes.
			Assert.Equal("NY", receiver.answers);
			Assert.Null(Find("MessageText"));
			// Closing the boxes leaves the time scale at 0.
			Assert.Equal(0f, Time.timeScale);
		}
	}
}

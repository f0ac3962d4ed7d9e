// The Lobby scene: main panel with the scene buttons, daily bonus, options, credits, help, privacy policy, sign-in, store and message boxes.
using UnityEngine;

public static partial class Scenes
{
	static void Lobby()
	{
		GameObject cam = Kit.Go("Main Camera");
		cam.tag = "MainCamera";
		// The world camera draws every layer except 9, and the UI camera below draws only layer 9,
		// so each layer is rendered by one camera alone.
		cam.AddComponent<Camera>().cullingMask = ~(1 << 9);
		cam.transform.position = new Vector3(0f, 1f, -10f);

		GameObject ui = Kit.Go("Camera", Kit.Go("UI Root"));
		ui.layer = 9;
		Camera uiCam = ui.AddComponent<Camera>();
		uiCam.orthographic = true;
		uiCam.cullingMask = 1 << 9;
		ui.AddComponent<UICamera>();
		// The returned manager is not kept here; the store button reaches it through MonoSingleton
		// only when clicked, so it must still exist then.
		LobbyUiPanelManager();

		GameObject main = Kit.Go("LobbyMainPanel", ui);
		main.AddComponent<UIPanel>();
		LobbyMainPanel lobby = main.AddComponent<LobbyMainPanel>();
		Kit.Sprite(main, "LobbyBackground", "lobby_bg");
		// Each pair is a button name and the scene that button loads; the name also serves as the
		// sprite name, since s[0] is passed twice.
		foreach (string[] s in new[] { new[] { "StageSelectButton", "StageSelectScene" }, new[] { "SkillButton", "SkillScene" }, new[] { "EquipButton", "EquipItemScene" } })
		{
			GameObject b = LobbyButton(main, s[0], s[0]).gameObject;
			b.AddComponent<NextSceneButton>().sceneName = s[1];
		}
		LobbyButton(main, "StoreButton", "lobby_store", delegate { MonoSingleton<UiPanelManager>.instance.ShowStorePanel(); });

		// Daily bonus: three tiles, the troll that jumps onto the picked one along a path down the screen.
		GameObject daily = Kit.Go("DailyPanel", main);
		DailyPanel dailyPanel = daily.AddComponent<DailyPanel>();
		Kit.Sprite(daily, "DailyBackground", "daily_bg");
		// The troll and the path are made at the scene root, not inside DailyPanel, so hiding the
		// panel leaves them alone; the troll is hidden on its own.
		GameObject troll = Kit.Go("DailyTroll");
		JumpPathHandler jump = troll.AddComponent<JumpPathHandler>();
		jump.troll = Kit.Go("TrollModel", troll).AddComponent<Animator>();
		troll.SetActive(false);
		GameObject path = Kit.Go("DailyPath");
		ScreenPathCreator pathCreator = path.AddComponent<ScreenPathCreator>();
		pathCreator.mainCam = cam.GetComponent<Camera>();
		iTweenPath jumpPath = path.AddComponent<iTweenPath>();
		jumpPath.pathName = "jumppath";
		// All three nodes start at the origin; iTween finds the path by the name set above.
		jumpPath.nodes.AddRange(new[] { Vector3.zero, Vector3.zero, Vector3.zero });
		dailyPanel.itemList = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject tile = Kit.Touchable(daily, "DailyItem" + i);
			// Tiles sit at local x -300, 0 and 300 for i = 0, 1 and 2.
			tile.transform.localPosition = new Vector3(-300f + 300f * i, 0f, 0f);
			Kit.Sprite(tile, "Sprite", "troll_tower");
			DailyItem item = tile.AddComponent<DailyItem>();
			item.parentPanel = dailyPanel;
			item.jumpOb = jump;
			item.pathOb = pathCreator;
			// Gives 0.25, 0.5 and 0.75 for tiles 0, 1 and 2, evenly spaced in the same order as
			// the tiles.
			item.jumpViewportX = 0.25f + 0.25f * i;
			item.rewardOb = Kit.Go("Reward", tile);
			Kit.Sprite(item.rewardOb, "Coin", "coin");
			Kit.Label(item.rewardOb, "Label");
			item.rewardOb.SetActive(false);
			dailyPanel.itemList[i] = tile;
		}
		daily.SetActive(false);
		lobby.dailyPanel = dailyPanel;

		// Options: volume sliders with -/+ steps, language arrows with the flag, the close button.
		GameObject option = LobbyPanel(ui, "OptionPanel");
		OptionPanel optionPanel = option.AddComponent<OptionPanel>();
		optionPanel.tweenblack = Kit.Sprite(option, "OptionBlack", "black");
		// The dimming sprite fades toward alpha 0.7; the tween is disabled at once, since an NGUI
		// tweener runs whenever it is enabled and would start the fade on load.
		optionPanel.tweenblack.gameObject.AddComponent<TweenAlpha>().to = 0.7f;
		optionPanel.tweenblack.GetComponent<TweenAlpha>().enabled = false;
		optionPanel.bgmslider = LobbySlider(option, "Bgm", SoundVolumeSlider.TYPE.BGM);
		optionPanel.effectslider = LobbySlider(option, "Se", SoundVolumeSlider.TYPE.SE);
		optionPanel.languageLeftButton = LobbyButton(option, "LanguageLeftButton", "arrow_left");
		optionPanel.languageRightButton = LobbyButton(option, "LanguageRightButton", "arrow_right");
		optionPanel.languageLeftButton.gameObject.AddComponent<LangaugeChangeButton>();
		optionPanel.languageRightButton.gameObject.AddComponent<LangaugeChangeButton>();
		optionPanel.languageSprite = Kit.Sprite(option, "LanguageFlag");
		GameObject optionClose = Kit.Touchable(option, "OptionCloseButton");
		optionClose.AddComponent<UISprite>().spriteName = "close";
		optionClose.AddComponent<OptionCloseButton>().parentPanel = optionPanel;
		optionClose.SetActive(false);
		optionPanel.backButton = optionClose;
		option.SetActive(false);
		// This button only activates the options panel, while the credit and help buttons call
		// their panels' ShowPanel.
		LobbyButton(main, "OptionButton", "lobby_option", delegate { option.SetActive(true); });

		// Credits: one label per line of the credits text in a wrapping list that scrolls up.
		GameObject credit = LobbyPanel(ui, "CreditPanel");
		CreditPanel creditPanel = credit.AddComponent<CreditPanel>();
		GameObject view = Kit.Go("CreditScrollView", credit);
		// The 400-unit clip height holds ten of the 40-unit wrapping rows.
		view.AddComponent<UIPanel>().clipSize = new Vector2(600f, 400f);
		creditPanel.uiscrollview = view.AddComponent<UIScrollView>();
		creditPanel.uiscrollview.movement = UIScrollView.Movement.Vertical;
		GameObject lines = Kit.Go("CreditLines", view);
		creditPanel.wrapContent = lines.AddComponent<UIWrapContent>();
		creditPanel.wrapContent.itemSize = 40;
		creditPanel.creditParentTransform = lines.transform;
		// The prefab holds only a UILabel; creditParentTransform is the wrapping list the text
		// lines belong under.
		creditPanel.creditTextPrefab = Engine.NewPrefab("CreditText");
		creditPanel.creditTextPrefab.AddComponent<UILabel>();
		// HidePanel passes as an EventDelegate callback, so it runs on click, not here.
		creditPanel.closeButton = LobbyButton(credit, "CreditCloseButton", "close", creditPanel.HidePanel).gameObject;
		credit.SetActive(false);
		LobbyButton(main, "CreditButton", "lobby_credit", creditPanel.ShowPanel);

		// Help: index buttons 1..6 open the pages, the title comes from Localization.
		GameObject help = LobbyPanel(ui, "HelpPanel");
		HelpPanel helpPanel = help.AddComponent<HelpPanel>();
		helpPanel.titleLabel = Kit.Label(help, "HelpTitle");
		helpPanel.helpTextureList = new GameObject[6];
		GameObject index = Kit.Go("HelpIndex", help), pages = Kit.Go("HelpPages", help);
		for (int i = 0; i < 6; i++)
		{
			// Page sprites are troll_help_0 to troll_help_5 while the index buttons are named 1 to
			// 6, so button 3 pairs with page index 2.
			helpPanel.helpTextureList[i] = Kit.Sprite(pages, "HelpPage" + i, "troll_help_" + i).gameObject;
			GameObject b = LobbyButton(index, (i + 1).ToString(), "help_index").gameObject;
			// b is declared inside the loop body, so each delegate captures its own button and
			// OnHelpIndexClick gets the one clicked, not the last one made.
			b.GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate { helpPanel.OnHelpIndexClick(b); }));
		}
		helpPanel.closeButton = LobbyButton(help, "HelpCloseButton", "close", helpPanel.HidePanel).gameObject;
		help.SetActive(false);
		LobbyButton(main, "HelpButton", "lobby_help", helpPanel.ShowPanel);

		// Privacy policy: the web view panel, closed through the button's OnClose.
		GameObject web = Kit.Go("WebviewPanel", ui);
		WebviewPanel webPanel = web.AddComponent<WebviewPanel>();
		Kit.Sprite(web, "WebviewFrame", "webview_frame");
		// The privacy button holds the web view panel, and the web view's close button goes
		// through its OnClose rather than hiding the panel directly.
		PrivacyPolicyButton privacy = LobbyButton(main, "PrivacyPolicyButton", "privacy").gameObject.AddComponent<PrivacyPolicyButton>();
		privacy.mWebviewPanel = webPanel;
		LobbyButton(web, "WebviewCloseButton", "close", privacy.OnClose);
		web.SetActive(false);

		// Sign-in: the button's child sprite follows the sign-in state.
		GameObject login = Kit.Button(main, "GoogleLoginButton").gameObject;
		// The sign-in art is a child sprite named Sprite, not a sprite on the button object as
		// LobbyButton makes.
		Kit.Sprite(login, "Sprite", "GoogleSignIn");
		login.AddComponent<GoogleLogin>();
	}

	// A button with a sprite; call (if any) is its onClick as wired in the inspector.
	static UIButton LobbyButton(GameObject parent, string name, string sprite, EventDelegate.Callback call = null)
	{
		UIButton b = Kit.Button(parent, name);
		// The sprite sits on the button object itself, so the name passed in is what the button
		// shows.
		b.gameObject.AddComponent<UISprite>().spriteName = sprite;
		// Without a callback the button does nothing by itself; the scene buttons get their action
		// from an added NextSceneButton instead.
		if (call != null) b.onClick.Add(new EventDelegate(call));
		return b;
	}

	// A popup panel that slides in from below with its TweenPosition (played by code).
	static GameObject LobbyPanel(GameObject parent, string name)
	{
		GameObject go = Kit.Go(name, parent);
		go.AddComponent<UIPanel>();
		TweenPosition tw = go.AddComponent<TweenPosition>();
		// to keeps its default origin, so the slide runs from y -800 to 0 in 0.5 s.
		tw.from = new Vector3(0f, -800f, 0f);
		tw.duration = 0.5f;
		tw.enabled = false;
		Kit.Sprite(go, name + "Background", "popup_bg");
		return go;
	}

	// A volume slider of 11 steps with its - and + buttons.
	static UISlider LobbySlider(GameObject parent, string name, SoundVolumeSlider.TYPE type)
	{
		GameObject go = Kit.Touchable(parent, name + "Slider");
		UISlider s = go.AddComponent<UISlider>();
		// Eleven steps snap the value to 0, 0.1, 0.2 and so on up to 1.
		s.numberOfSteps = 11;
		s.foregroundWidget = Kit.Sprite(go, "Foreground", "slider_fg");
		go.AddComponent<SoundVolumeSlider>().type = type;
		// The minus and plus buttons are siblings of the slider under parent, not its children,
		// and each holds the slider it steps.
		LobbyButton(parent, name + "MinusButton", "minus").gameObject.AddComponent<SliderMinusButton>().slider = s;
		LobbyButton(parent, name + "PlusButton", "plus").gameObject.AddComponent<SliderPlusButton>().slider = s;
		return s;
	}

	// The menu scenes' UiPanelManager with its two prefabs: the message box (OK, YES/NO) and the store panel.
	static UiPanelManager LobbyUiPanelManager()
	{
		// Every menu scene calls this, so each builds its own manager and prefabs.
		UiPanelManager m = Kit.Go("UiPanelManager").AddComponent<UiPanelManager>();
		GameObject box = Engine.NewPrefab("MessageBoxPanel");
		MessageBoxPanel panel = box.AddComponent<MessageBoxPanel>();
		Kit.Sprite(box, "MessageBackground", "popup_bg");
		panel.textLabel = Kit.Label(box, "MessageText");
		panel.okButton = LobbyButton(box, "MessageOkButton", "ok");
		panel.yesButton = LobbyButton(box, "MessageYesButton", "yes");
		panel.noButton = LobbyButton(box, "MessageNoButton", "no");
		m.messageboxPanelPrefab = box;

		GameObject item = Engine.NewPrefab("StoreItem");
		item.AddComponent<UISprite>().spriteName = "store_item_bg";
		Kit.Label(item, "Label");
		Kit.Label(item, "Count");
		LobbyButton(item, "BuyButton", "store_buy");
		GameObject store = Engine.NewPrefab("StorePanel");
		store.AddComponent<UISprite>().spriteName = "popup_bg";
		TweenPosition tw = store.AddComponent<TweenPosition>();
		tw.from = new Vector3(0f, -800f, 0f);
		tw.duration = 0.5f;
		StorePanel storePanel = store.AddComponent<StorePanel>();
		storePanel.itemPrefab = item;
		storePanel.grid = Kit.Go("StoreGrid", store).AddComponent<UIGrid>();
		storePanel.grid.arrangement = UIGrid.Arrangement.Vertical;
		// The vertical grid gives each store item its own 120-unit row.
		storePanel.grid.cellHeight = 120f;
		GameObject close = Kit.Touchable(store, "StoreCloseButton");
		close.AddComponent<UISprite>().spriteName = "close";
		close.AddComponent<CloseButtonForAnimation>().parentPanel = store;
		m.storePanelPrefab = store;
		return m;
	}
}

// The StageSelect scene: 10 stages in a centring scroll view, the sub-stage panel, the extra item panel, the troll's jump.
using UnityEngine;

public static partial class Scenes
{
	static void StageSelect()
	{
		// One texture per stage, stage_background_image_1 to stage_background_image_10, is
		// registered under a StageImage/ path of the same name.
		for (int i = 1; i <= 10; i++) Resources.Register("StageImage/stage_background_image_" + i, new Texture { name = "stage_background_image_" + i });
		GameObject root = Kit.Go("UI Root");
		// 2 / 640 = 0.003125, so 640 UI units span 2 world units.
		root.transform.localScale = Vector3.one * (2f / 640f);
		GameObject cam = Kit.Go("Camera", root);
		cam.AddComponent<UICamera>();
		StageSelectSceneManager mgr = Kit.Go("StageSelectSceneManager", cam).AddComponent<StageSelectSceneManager>();

		GameObject item = Engine.NewPrefab("StageItem");
		item.layer = LayerMask.NameToLayer("UI_NGUI");
		// Each stage item copy carries a trigger collider on the UI_NGUI layer so NGUI's touch
		// raycasts can hit it.
		item.AddComponent<BoxCollider>().isTrigger = true;
		item.AddComponent<UITexture>();
		item.AddComponent<StageItem>().lockObject = Kit.Sprite(item, "Lock", "stage_lock").gameObject;

		StageSelectMain main = Kit.Go("StageSelectMain", cam).AddComponent<StageSelectMain>();
		main.uiTexture = Kit.Go("StageBackground", main.gameObject).AddComponent<UITexture>();
		// One label object is shared by the main panel and the manager.
		main.stageLabel = mgr.stageLabel = Kit.Label(main.gameObject, "StageLabel");
		main.stageselectTipLabel = Kit.Label(main.gameObject, "TipLabel");
		main.leftArrow = Kit.Sprite(main.gameObject, "LeftArrow", "arrow_left").gameObject;
		main.rightArrow = Kit.Sprite(main.gameObject, "RightArrow", "arrow_right").gameObject;
		main.scrollcollider = Kit.Touchable(main.gameObject, "StageScrollArea");
		// The main panel and the manager share one centring grid, with stages 300 units apart.
		main._center = mgr.stagecenter = StageSelectScroll(main.gameObject, "Stage", 300f);
		main.stagePrefab = item;
		GameObject back = Kit.Touchable(main.gameObject, "BackButton");
		back.AddComponent<UISprite>().spriteName = "btn_back";
		main.BackButton = back.AddComponent<NextSceneButton>();
		main.BackButton.sceneName = "Lobby";

		GameObject sub = Kit.Go("SubStagePanel", cam);
		SubStagePanel sp = sub.AddComponent<SubStagePanel>();
		sp.tween1 = StageSelectTween(sub, "SubStageTop", 400f, 120f);
		// The top half slides from y 400 down to 120 and the bottom half from -400 up to -200,
		// each in 0.4 s.
		sp.tween2 = StageSelectTween(sub, "SubStageBottom", -400f, -200f);
		// The sub-stage scroll view is built inside the top tween's object, so it moves with that
		// tween; sub-stages are 250 units apart.
		sp.center = mgr.substagecenter = StageSelectScroll(sp.tween1.gameObject, "SubStage", 250f);
		// StageSelectScroll returns the grid's UICenterOnChild, whose parent is the scroll view
		// object, so this recovers its UIScrollView.
		sp.scrollview = sp.center.transform.parent.GetComponent<UIScrollView>();
		for (int i = 1; i <= 3; i++)
		{
			GameObject b = Kit.Touchable(sp.center.gameObject, "stage_item" + i);
			// subIndex runs 1 to 3, matching the sprites substage_1 to substage_3.
			b.AddComponent<SubstageButton>().subIndex = i;
			Kit.Sprite(b, "stage");
			Kit.Sprite(b, "substage", "substage_" + i);
		}
		sp.gemList = new GameObject[3];
		// Gem objects are named Gem1 to Gem3 but stored at indexes 0 to 2.
		for (int i = 0; i < 3; i++) sp.gemList[i] = Kit.Sprite(sp.tween2.gameObject, "Gem" + (i + 1), "gem").gameObject;
		sp.clearMark = Kit.Sprite(sp.tween2.gameObject, "ClearMark", "clear").gameObject;
		main.subStagePanel = mgr.subStagePanel = sub;

		GameObject ex = Kit.Go("ExtraItemPanel", cam);
		ex.AddComponent<UIPanel>();
		TweenAlpha fade = ex.AddComponent<TweenAlpha>();
		// The panel fades in from alpha 0 over 0.3 s.
		fade.from = 0f; fade.duration = 0.3f;
		ex.AddComponent<MusicPlayManager>().music = SoundManager.SE_SOUND_TYPE.SE_POPUP;
		ExtraItemPanel ep = ex.AddComponent<ExtraItemPanel>();
		string[] names = { "PowerItem", "HpItem", "JumpItem" };
		ep.childCheckBoxList = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject c = ep.childCheckBoxList[i] = Kit.Touchable(ex, names[i]);
			c.AddComponent<UIToggle>();
			ExtraItemCheckBox cb = c.AddComponent<ExtraItemCheckBox>();
			// The loop index is cast to EXTRAITEM, so the order of names must match that enum's
			// values 0, 1 and 2.
			cb._index = (ExtraItemPanel.EXTRAITEM)i;
			cb.parentPanel = ep;
			Kit.Label(c, "PriceLabel");
		}
		ep.totalLabel = Kit.Label(ex, "TotalLabel", "0");
		ep.effectObject = Kit.Go("StartEffect", ex);
		GameObject close = Kit.Touchable(ex, "CloseButton");
		close.AddComponent<UISprite>().spriteName = "btn_close";
		close.AddComponent<ExtraItemPanelCloseButton>()._parentPanel = ep;
		GameObject go = Kit.Touchable(ex, "GameStartButton");
		go.AddComponent<UISprite>().spriteName = "btn_start";
		GameStartButton start = go.AddComponent<GameStartButton>();
		// The start button reads the sub-stage centring grid, not the main stage one.
		start._center = sp.center;
		start._extraPanel = ep;
		mgr.extraItemPanel = ex;
		mgr.mainPanel = main;

		JumpPathHandler jump = Kit.Go("TrollJump").AddComponent<JumpPathHandler>();
		jump.troll = Kit.Go("troll", jump.gameObject).AddComponent<Animator>();
		// The troll's jump follows the main stage centring grid.
		jump._center = main._center;
		mgr.jumpTrollObject = jump;
		iTweenPath path = Kit.Go("JumpPath").AddComponent<iTweenPath>();
		path.pathName = "jumppath";
		// The jump arc runs from x -3 up to a peak of 2 at x -1.5 and lands at the origin.
		path.nodes.AddRange(new[] { new Vector3(-3f, 0f, 0f), new Vector3(-1.5f, 2f, 0f), new Vector3(0f, 0f, 0f) });

		LobbyUiPanelManager();
		// The two panels are hidden only after every reference to them is wired.
		sub.SetActive(false);
		ex.SetActive(false);
	}

	// A clipped scroll view holding a grid that centres on its children; returns the centring part.
	static UICenterOnChild StageSelectScroll(GameObject parent, string name, float cell)
	{
		GameObject sv = Kit.Go(name + "ScrollView", parent);
		sv.AddComponent<UIPanel>().clipSize = new Vector2(960f, 400f);
		sv.AddComponent<UIScrollView>();
		GameObject grid = Kit.Go(name + "Grid", sv);
		grid.AddComponent<UIGrid>().cellWidth = cell;
		return grid.AddComponent<UICenterOnChild>();
	}

	static TweenPosition StageSelectTween(GameObject parent, string name, float fromY, float toY)
	{
		TweenPosition t = Kit.Go(name, parent).AddComponent<TweenPosition>();
		t.from = new Vector3(0f, fromY, 0f);
		t.to = new Vector3(0f, toY, 0f);
		t.duration = 0.4f;
		return t;
	}
}

// The SkillScene scene: the skill list in two grids, the slot, unlock/upgrade buttons, the movie preview, tutorial.
using System;
using UnityEngine;
using GoogleFu;

public static partial class Scenes
{
	static void SkillScene()
	{
		GameObject cam = Kit.Go("FrontCamera", Kit.Go("UI Root"));
		cam.layer = LayerMask.NameToLayer("UI_NGUI");
		// Only an orthographic camera is set here, with no cull mask, so it draws every layer.
		cam.AddComponent<Camera>().orthographic = true;
		cam.AddComponent<UICamera>();
		// The same message box and store manager as the lobby's is built for this scene too.
		LobbyUiPanelManager();

		SkillEquipSceneManager mgr = Kit.Go("SkillEquipSceneManager").AddComponent<SkillEquipSceneManager>();
		mgr.trollObject = Kit.Go("Troll");
		mgr.effectPrefab = Engine.NewPrefab("SkillEffect");
		mgr.effectPrefab.AddComponent<ParticleSystem>();

		GameObject main = Kit.Go("SkillMainPanel", cam);
		SkillMainPanel panel = main.AddComponent<SkillMainPanel>();
		panel.descLabel = Kit.Label(main, "DescLabel");
		panel.descLabel.gameObject.AddComponent<TypewriterEffect>();
		panel.priceLabel = Kit.Label(main, "PriceLabel");
		panel.grid1 = Kit.Go("Grid1", main).AddComponent<UIGrid>().transform;
		panel.grid2 = Kit.Go("Grid2", main).AddComponent<UIGrid>().transform;
		skill_upgrade.rowIds[] skills = (skill_upgrade.rowIds[])Enum.GetValues(typeof(skill_upgrade.rowIds));
		// Enum value skills[0] gets no item, so the array has one entry fewer than the enum and
		// item i is stored at i - 1.
		mgr.skillDragItemObject = new SkillDragItem[skills.Length - 1];
		GameObject previews = Kit.Go("PreviewButtons", main);
		for (int i = 1; i < skills.Length; i++)
		{
			// Integer half of the length splits the items: with 9 enum values, 9 / 2 = 4, so items
			// 1 to 4 go to grid1 and 5 to 8 to grid2.
			Transform grid = i <= skills.Length / 2 ? panel.grid1 : panel.grid2;
			// The button is named after the enum value, and the same name picks the sprite skill_
			// plus that name below.
			GameObject item = Kit.Button(grid.gameObject, skills[i].ToString()).gameObject;
			item.AddComponent<UISprite>().spriteName = "skill_background";
			SkillDragItem drag = item.AddComponent<SkillDragItem>();
			drag.mainPanel = panel;
			drag.skillIndex = skills[i];
			drag.cloneOnDrag = true;
			Kit.Sprite(item, "Sprite", "skill_" + skills[i]);
			Kit.Sprite(item, "lock", "skill_lock");
			Kit.Sprite(item, "Max", "skill_max");
			Kit.Label(item, "Level");
			mgr.skillDragItemObject[i - 1] = drag;

			// Every skill also gets a preview button, in one flat container rather than the two
			// grids.
			GameObject preview = Kit.Touchable(previews, "preview_" + skills[i]);
			preview.AddComponent<UISprite>().spriteName = "skill_background";
			preview.AddComponent<SkillPreviewButton>().skillIndex = skills[i];
			Kit.Sprite(preview, "Sprite", "skill_" + skills[i]);
		}

		GameObject slot = Kit.Touchable(main, "SkillSlot");
		slot.tag = "DragItem Slot";
		slot.AddComponent<UISprite>().spriteName = "skill_slot";
		panel.skillSlot = slot.AddComponent<SkillSlot>();
		// The manager's slot list is this single slot, the same object as panel.skillSlot.
		mgr.skillSlotObject = new SkillSlot[] { panel.skillSlot };

		panel.unlockButton = Kit.Button(main, "UnlockButton").gameObject;
		panel.upgradeButton = Kit.Button(main, "UpgradeButton").gameObject;
		foreach (GameObject b in new[] { panel.unlockButton, panel.upgradeButton })
		{
			// The sprite is chosen from the object name, so renaming either button changes which
			// sprite it gets.
			b.AddComponent<UISprite>().spriteName = b.name == "UnlockButton" ? "btn_unlock" : "btn_upgrade";
			b.AddComponent<SkillUpgradeButton>().parentPanel = panel;
		}
		// This preview button is only a sprite; no touch or click component is added to it here.
		Kit.Sprite(main, "previewButton", "btn_preview");

		// The movie preview: its camera and the panel with the (blank) movie, both hidden until a preview button is pressed.
		mgr.movieCameraObject = Kit.Go("MovieCamera");
		mgr.movieCameraObject.AddComponent<Camera>();
		mgr.movieCameraObject.SetActive(false);
		mgr.movieTextureUI = Kit.Go("MoviePanel", cam);
		mgr.movieTextureUI.AddComponent<UIPanel>();
		mgr.movieTextureUI.AddComponent<PreviewPanel>();
		Kit.Go("MovieTexture", mgr.movieTextureUI).AddComponent<UITexture>().mainTexture = new Texture2D(1, 1, TextureFormat.ARGB32, false) { name = "skill_movie" };
		GameObject close = Kit.Touchable(mgr.movieTextureUI, "MovieCloseButton");
		close.AddComponent<UISprite>().spriteName = "close";
		close.AddComponent<CloseMovieTextureButton>();
		mgr.movieTextureUI.SetActive(false);

		GameObject back = Kit.Touchable(cam, "BackButton");
		back.AddComponent<UISprite>().spriteName = "btn_back";
		back.AddComponent<NextSceneButton>().sceneName = "Lobby";

		TutorialManager tutorial = Kit.Go("TutorialManager").AddComponent<TutorialManager>();
		// The tutorial runs in its SKILL_EQUIP mode, with its panel sprite under the UI camera.
		tutorial.type = TutorialManager.TUTORIAL_TYPE.SKILL_EQUIP;
		tutorial.tutorialPanel = Kit.Sprite(cam, "TutorialPanel", "tutorial_bg").gameObject;
	}
}

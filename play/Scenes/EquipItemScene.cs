// The EquipItemScene scene: category buttons, the item carousel, the preview model, equip and upgrade buttons, stats, tutorial.
using System;
using UnityEngine;
using GoogleFu;

public static partial class Scenes
{
	/// <summary>
	/// Built by EquipItemPrefabs and kept across calls. It is internal so other scenes can use it
	/// too.
	/// </summary>
	static GameObject[] equipItemPrefabs;

	static void EquipItemScene()
	{
		GameObject cam = Kit.Go("FrontCamera", Kit.Go("UI Root"));
		cam.layer = LayerMask.NameToLayer("UI_NGUI");
		cam.AddComponent<Camera>().orthographic = true;
		cam.AddComponent<UICamera>();
		LobbyUiPanelManager();

		EquipItemManager items = Kit.Go("EquipItemManager").AddComponent<EquipItemManager>();
		items.itemPrefabList = EquipItemPrefabs();
		// Each table holds the rowIds whose names start with the prefix. "cloth_" gives cloth_1 to
		// cloth_6, enum values 7 to 12.
		items.upgradeClothTable = EquipItemLevels("cloth_");
		items.upgradeWeaponTable = EquipItemLevels("weapon_");
		items.upgradeBootsTable = EquipItemLevels("boots_");

		// The model the items are tried on: one mount per EquipItem.EQUIP_TYPE value (2 is unused).
		PlayerEquip model = Kit.Go("PreviewPlayer", cam).AddComponent<PlayerEquip>();
		model.modelRender = Kit.Go("Model", model.gameObject).AddComponent<MeshRenderer>();
		model.equipPoints = new Transform[4];
		model.equipPoints[(int)EquipItem.EQUIP_TYPE.CLOTH] = Kit.Go("ClothPoint", model.gameObject).transform;
		model.equipPoints[(int)EquipItem.EQUIP_TYPE.WEAPON] = Kit.Go("WeaponPoint", model.gameObject).transform;
		// The weapon mount gets a trigger box like the one on the weapon prefabs.
		model.equipPoints[(int)EquipItem.EQUIP_TYPE.WEAPON].gameObject.AddComponent<BoxCollider>().isTrigger = true;
		model.equipPoints[(int)EquipItem.EQUIP_TYPE.BOOTS] = Kit.Go("BootsPoint", model.gameObject).transform;

		GameObject main = Kit.Go("EquipItemSceneMain", cam);
		EquipItemSceneMain scene = main.AddComponent<EquipItemSceneMain>();
		scene.playerObject = model;
		foreach (EquipItem.ITEM_CATEGORY c in Enum.GetValues(typeof(EquipItem.ITEM_CATEGORY)))
		{
			// One button per category value. Weapon gives the object CategoryWEAPON (the enum name
			// as written) and the sprite category_weapon.
			GameObject b = Kit.Touchable(main, "Category" + c);
			b.AddComponent<UISprite>().spriteName = "category_" + c.ToString().ToLowerInvariant();
			b.AddComponent<SelectCategoryButton>().category = c;
		}
		GameObject view = Kit.Go("ItemScrollView", main);
		// Cells 200 wide in a 600-wide clip show three items at once, and UICenterOnChild snaps
		// the grid to one of them.
		view.AddComponent<UIPanel>().clipSize = new Vector2(600f, 300f);
		view.AddComponent<UIScrollView>();
		scene.uiCenter = Kit.Go("ItemGrid", view).AddComponent<UICenterOnChild>();
		scene.uiCenter.gameObject.AddComponent<UIGrid>().cellWidth = 200f;
		// The display prefab carries two child labels, named "Label" and "desc".
		GameObject display = Engine.NewPrefab("EquipDisplayItem");
		display.AddComponent<UISprite>().spriteName = "item_slot";
		display.AddComponent<EquipDisplayObject>();
		Kit.Label(display, "Label");
		Kit.Label(display, "desc");
		scene.displayItemPrefab = display;
		UIButton equip = Kit.Button(main, "EquipButton", scene, "OnClickEquipButton");
		equip.gameObject.AddComponent<UISprite>().spriteName = "btn_equip";
		scene.equipButton = equip.gameObject;

		string[] kind = { "Cloth", "Weapon", "Boots" };
		foreach (EquipItem.ITEM_CATEGORY c in Enum.GetValues(typeof(EquipItem.ITEM_CATEGORY)))
		{
			// The kind array is indexed by the category's integer value, so ITEM_CATEGORY must
			// number Cloth, Weapon and Boots as 0, 1 and 2 in that order.
			string k = kind[(int)c];
			EquipStatusObject status = Kit.Go(k + "Status", cam).AddComponent<EquipStatusObject>();
			status.category = c;
			status.playerEquip = model;
			status.baseStatusLabel = Kit.Label(status.gameObject, k + "Value");
			status.upgradeGaugebar = Kit.Go(k + "Gauge", status.gameObject).AddComponent<UISlider>();

			// Each category has an upgrade button that shows its price and bonus and opens a
			// confirm popup with OK and Cancel.
			UIButton ub = Kit.Button(cam, k + "Upgrade");
			ub.gameObject.AddComponent<UISprite>().spriteName = "btn_upgrade";
			EquipUpgradeButton up = ub.gameObject.AddComponent<EquipUpgradeButton>();
			up.category = c;
			up.playerEquip = model;
			up.priceLabel = Kit.Label(ub.gameObject, k + "Price");
			up.plusLabel = Kit.Label(ub.gameObject, k + "Plus");
			up.confirmObject = Kit.Sprite(ub.gameObject, k + "Confirm", "popup_bg").gameObject;
			GameObject ok = Kit.Touchable(up.confirmObject, k + "OK");
			ok.AddComponent<UISprite>().spriteName = "ok";
			ok.AddComponent<EquipOkButton>();
			Kit.Button(up.confirmObject, k + "Cancel", up, "OnCancel").gameObject.AddComponent<UISprite>().spriteName = "cancel";
			up.upgradeEffect = Kit.Go(k + "UpgradeEffect", ub.gameObject).AddComponent<ParticleSystem>();
			// The upgrade effect stays hidden until it is shown.
			up.upgradeEffect.gameObject.SetActive(false);
		}

		GameObject back = Kit.Touchable(cam, "BackButton");
		back.AddComponent<UISprite>().spriteName = "btn_back";
		// The back button returns to the Lobby scene.
		back.AddComponent<NextSceneButton>().sceneName = "Lobby";

		TutorialManager tutorial = Kit.Go("TutorialManager").AddComponent<TutorialManager>();
		tutorial.type = TutorialManager.TUTORIAL_TYPE.ITEM_EQUIP;
		tutorial.tutorialPanel = Kit.Sprite(cam, "TutorialPanel", "tutorial_bg").gameObject;
	}

	// One prefab per item_table row (none excepted): its row, category and slot; weapons carry the hitting collider.
	internal static GameObject[] EquipItemPrefabs()
	{
		// The cache is rebuilt if its first prefab reads as null, which Unity's == also reports
		// for a destroyed object.
		if (equipItemPrefabs != null && equipItemPrefabs[0] != null) return equipItemPrefabs;
		item_table.rowIds[] ids = (item_table.rowIds[])Enum.GetValues(typeof(item_table.rowIds));
		// The none row gets no prefab, so the array is one shorter than the enum and slot i - 1
		// holds row i. Slot 0 is boots_1.
		equipItemPrefabs = new GameObject[ids.Length - 1];
		for (int i = 1; i < ids.Length; i++)
		{
			GameObject p = Engine.NewPrefab(ids[i].ToString());
			p.AddComponent<MeshRenderer>();
			EquipItem e = p.AddComponent<EquipItem>();
			e.index = ids[i];
			// The category comes from the name up to the first underscore, matched ignoring case:
			// weapon_3 gives "weapon", which gives WEAPON.
			e.category = (EquipItem.ITEM_CATEGORY)Enum.Parse(typeof(EquipItem.ITEM_CATEGORY), ids[i].ToString().Split('_')[0], true);
			// The equip type is parsed from the category's own name with case respected, so both
			// enums must share these member names.
			e.type = (EquipItem.EQUIP_TYPE)Enum.Parse(typeof(EquipItem.EQUIP_TYPE), e.category.ToString());
			if (e.category == EquipItem.ITEM_CATEGORY.WEAPON) p.AddComponent<BoxCollider>().isTrigger = true;
			equipItemPrefabs[i - 1] = p;
		}
		return equipItemPrefabs;
	}

	// The upgrade levels of a category: its rows in table order (index = upgrade count).
	static item_table.rowIds[] EquipItemLevels(string prefix)
	{
		// FindAll keeps the enum order. For "boots_" it gives boots_1 to boots_6, with boots_1 at
		// upgrade count 0.
		return Array.FindAll((item_table.rowIds[])Enum.GetValues(typeof(item_table.rowIds)), id => id.ToString().StartsWith(prefix));
	}
}

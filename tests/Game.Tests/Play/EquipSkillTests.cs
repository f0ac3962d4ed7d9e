/*
 * Plays the equipment and skill scenes with PlayRun. The tests preview, equip and upgrade items,
 * unlock and equip skills, check refusals for too few coins or a maximum level, and follow the
 * tutorial's steps through both scenes. ToLobby sets up a player past the tutorial with a chosen
 * coin count. The helpers read labels by object name and list the models under a preview point.
 * Several tests restart with the save kept to check that equipment and coins persist.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace GameTests.Play
{
	// The equipment and skill scenes, reached from the lobby's buttons (jobs 14, 15) and through the tutorial (job 31).
	public class EquipSkillTests
	{
		// A player past the in-game tutorial, with coins, in the lobby.
		static void ToLobby(int coins)
		{
			PlayRun.Start();
			PlayRun.Until("Title");
			MonoSingleton<UserInfoManager>.instance.IngameTutorialComplete();
			MonoSingleton<UserInfoManager>.instance.SetUserCoin(coins);
			PlayRun.Do("tap StartButton");
			PlayRun.Until("Lobby");
		}

		static UserInfoManager User { get { return MonoSingleton<UserInfoManager>.instance; } }
		static string Text(string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }
		/// <summary>
		/// Lists the names of the objects under PreviewPlayer/point, which are the models shown on
		/// the preview.
		/// </summary>
		static string[] Worn(string point) { return GameObject.Find("PreviewPlayer/" + point).transform.Cast<Transform>().Select(t => t.name).ToArray(); }

		[Fact]
		public void EquipmentPreviewEquipAndUpgrade()
		{
			ToLobby(1000);
			PlayRun.Do("tap EquipButton");
			PlayRun.Until("EquipItemScene");
			// Opening the weapon category previews weapon_1. Equipping it saves it and removes
			// EquipButton.
			PlayRun.Do("tap CategoryWEAPON", "wait 1");
			Assert.Equal(new[] { "weapon_1(Clone)" }, Worn("WeaponPoint"));
			PlayRun.Do("tap EquipButton", "wait 1");
			Assert.Equal(Weapon(1), User.GetEquipItem(EquipItem.EQUIP_TYPE.WEAPON));
			Assert.Null(GameObject.Find("EquipButton"));

			// The first weapon upgrade costs 500 of the 1000 coins, sets the level to 1 and swaps
			// the equipped item for weapon_2. The gauge shows 0.2, one of five levels, and the
			// next price 1,500 is formatted with a thousands separator.
			PlayRun.Do("tap WeaponUpgrade", "tap WeaponOK", "wait 1");
			Assert.Equal(500, User.GetUserCoin());
			Assert.Equal(1, User.GetUpgrade(EquipItem.ITEM_CATEGORY.WEAPON));
			Assert.Equal(Weapon(2), User.GetEquipItem(EquipItem.EQUIP_TYPE.WEAPON));
			Assert.Equal(new[] { "weapon_2(Clone)" }, Worn("WeaponPoint"));
			Assert.Equal("20", Text("WeaponValue"));
			Assert.Equal(0.2f, GameObject.Find("WeaponGauge").GetComponent<UISlider>().value, 3);
			Assert.Equal("1,500", Text("WeaponPrice"));
			Assert.Null(GameObject.Find("WeaponConfirm"));

			PlayRun.Do("tap BackButton");
			PlayRun.Until("Lobby");
			// Restarting with the save kept shows that both the upgraded weapon and the spent
			// coins were stored.
			PlayRun.Start(keep: true);
			Assert.Equal(Weapon(2), User.GetEquipItem(EquipItem.EQUIP_TYPE.WEAPON));
			Assert.Equal(500, User.GetUserCoin());
		}

		/// <summary>
		/// Relies on weapon row IDs being consecutive from weapon_1, so level 2 gives weapon_1 + 1.
		/// </summary>
		static GoogleFu.item_table.rowIds Weapon(int level) { return GoogleFu.item_table.rowIds.weapon_1 + (level - 1); }

		[Fact]
		public void EquipmentItemsSortedByPriceAndSwipedOntoTheModel()
		{
			ToLobby(0);
			PlayRun.Do("tap EquipButton");
			PlayRun.Until("EquipItemScene");
			PlayRun.Do("tap CategoryBOOTS", "wait 1");
			Transform grid = GameObject.Find("ItemGrid").transform;
			// Maps each grid item back to its sheet row's price, so the order on screen can be
			// checked against a sort.
			int[] prices = grid.Cast<Transform>().Select(t => GoogleFu.item_table.Instance.GetRow(t.GetComponent<EquipDisplayObject>().itemIndex)._PRICE).ToArray();
			Assert.Equal(prices.OrderBy(p => p), prices);
			Assert.Equal(6, prices.Length);
			Assert.Null(GameObject.Find("EquipButton"));
			// Dragging the third boots onto the first previews boots_3 and shows EquipButton. The
			// saved boots stay boots_1 until they are equipped.
			UICamera.Drag(grid.GetChild(2).gameObject, grid.GetChild(0).gameObject);
			Engine.Run(0.5f);
			Assert.Equal(new[] { "boots_3(Clone)" }, Worn("BootsPoint"));
			Assert.NotNull(GameObject.Find("EquipButton"));
			Assert.Equal(GoogleFu.item_table.rowIds.boots_1, User.GetEquipItem(EquipItem.EQUIP_TYPE.BOOTS));
		}

		[Fact]
		public void EquipmentUpgradeWithTooFewCoinsOffersTheStoreAndCancelCloses()
		{
			// 499 coins are too few for the first cloth upgrade.
			ToLobby(499);
			PlayRun.Do("tap EquipButton");
			PlayRun.Until("EquipItemScene");
			PlayRun.Do("tap ClothUpgrade", "tap ClothOK", "wait 1");
			Assert.Equal("Not enough coins.\nGo to the store?", Text("MessageText"));
			// Answering yes opens the store without upgrading and without spending coins.
			PlayRun.Do("tap MessageYesButton", "wait 1");
			Assert.NotNull(GameObject.Find("StorePanel(Clone)"));
			Assert.Equal(0, User.GetUpgrade(EquipItem.ITEM_CATEGORY.CLOTH));
			Assert.Equal(499, User.GetUserCoin());
			// Cancel closes the confirm box, and the upgrade button is enabled again.
			PlayRun.Do("tap ClothCancel");
			Assert.Null(GameObject.Find("ClothConfirm"));
			Assert.True(GameObject.Find("ClothUpgrade").GetComponent<UIButton>().enabled);
		}

		[Fact]
		public void EquipmentAtMaxLevelRefusesUpgrades()
		{
			ToLobby(100000);
			// Five upgrades reach the maximum: the plus label reads max, the price is 0 and the
			// gauge is full.
			for (int i = 0; i < 5; i++) User.AddUpgrade(EquipItem.ITEM_CATEGORY.BOOTS);
			PlayRun.Do("tap EquipButton");
			PlayRun.Until("EquipItemScene");
			Assert.Equal("max", Text("BootsPlus"));
			Assert.Equal("0", Text("BootsPrice"));
			Assert.Equal(1f, GameObject.Find("BootsGauge").GetComponent<UISlider>().value);
			// At the maximum, tapping upgrade opens no confirm box and spends nothing.
			PlayRun.Do("tap BootsUpgrade", "wait 1");
			Assert.Null(GameObject.Find("BootsConfirm"));
			Assert.Equal(100000, User.GetUserCoin());
		}

		[Fact]
		public void SkillsUnlockEquipKeepAndUnequip()
		{
			ToLobby(3000);
			// Writes three zero counts to the skill upgrade file before the scene opens, so the
			// skills start locked.
			ES2.Save(new System.Collections.Generic.List<int> { 0, 0, 0 }, Moon.Util.MakeFileTag(SkillManager.FILE_NAME, "upgrade_info"));
			PlayRun.Do("tap SkillButton");
			PlayRun.Until("SkillScene");
			PlayRun.Do("tap freeze");
			Assert.Equal("800", Text("PriceLabel"));
			// Choosing pull_enemy shows its description, and its price is also 800.
			PlayRun.Do("tap pull_enemy", "wait 3");
			Assert.Equal("Pulls nearby enemies toward you.", Text("DescLabel"));
			Assert.Equal("800", Text("PriceLabel"));
			// Poison is still locked, so dragging it to the slot leaves nothing there.
			PlayRun.Do("drag poison SkillSlot", "tap pull_enemy", "tap UnlockButton", "wait 1");
			Assert.Null(GameObject.Find("SkillSlot/poison(Clone)"));
			Assert.Equal("Unlock Pull?", Text("MessageText"));
			PlayRun.Do("tap MessageYesButton", "wait 1");
			// Unlocking pull spends 800 of 3000, leaving 2200. The skill is at level 1, the shown
			// price becomes 1,700, and UpgradeButton replaces UnlockButton.
			Assert.Equal(2200, User.GetUserCoin());
			Assert.Equal(1, MonoSingleton<SkillManager>.instance.GetUpgradeCount(GoogleFu.skill_upgrade.rowIds.pull_enemy));
			Assert.Equal("1,700", Text("PriceLabel"));
			Assert.Equal("Lv.1", Text("pull_enemy/Level"));
			Assert.NotNull(GameObject.Find("UpgradeButton"));

			// Dragging the skill to the slot and leaving saves it as equipped skill 0. Reopening
			// the scene shows it both in the slot and in Grid1.
			PlayRun.Do("drag pull_enemy SkillSlot", "wait 1", "tap BackButton");
			Assert.Equal(GoogleFu.skill_upgrade.rowIds.pull_enemy, User.GetEquipSkill(0));
			PlayRun.Until("Lobby");
			PlayRun.Do("tap SkillButton");
			PlayRun.Until("SkillScene");
			Assert.NotNull(GameObject.Find("SkillSlot/pull_enemy(Clone)"));
			Assert.NotNull(GameObject.Find("Grid1/pull_enemy"));
			// Tapping the filled slot unequips the skill and saves none.
			PlayRun.Do("tap SkillSlot", "wait 1");
			Assert.Null(GameObject.Find("SkillSlot/pull_enemy(Clone)"));
			Assert.Equal(GoogleFu.skill_upgrade.rowIds.none, User.GetEquipSkill(0));

			// The preview opens a movie panel and a movie camera, and closing removes both.
			PlayRun.Do("tap preview_pull_enemy");
			Assert.NotNull(GameObject.Find("MoviePanel/MovieTexture"));
			Assert.NotNull(GameObject.Find("MovieCamera"));
			PlayRun.Do("tap MovieCloseButton");
			Assert.Null(GameObject.Find("MoviePanel"));
			Assert.Null(GameObject.Find("MovieCamera"));
		}

		[Fact]
		public void SkillsTooFewCoinsAndMaxLevel()
		{
			ToLobby(100);
			PlayRun.Do("tap SkillButton");
			PlayRun.Until("SkillScene");
			// With 100 coins the unlock is refused. Answering no spends nothing and leaves freeze
			// locked.
			PlayRun.Do("tap freeze", "tap UnlockButton", "wait 1");
			Assert.Equal("Not enough coins.\nGo to the store?", Text("MessageText"));
			PlayRun.Do("tap MessageNoButton", "wait 1");
			Assert.Equal(0, MonoSingleton<SkillManager>.instance.GetUpgradeCount(GoogleFu.skill_upgrade.rowIds.freeze));
			Assert.Equal(100, User.GetUserCoin());

			// This is exactly the sum of the five prices, 800 + 1700 + 5300 + 9500 + 13800 =
			// 31100, so ending at zero proves that each step cost its price.
			User.SetUserCoin(800 + 1700 + 5300 + 9500 + 13800);
			// The first tap unlocks and the next four upgrade, each confirmed with yes.
			for (int i = 0; i < 5; i++) PlayRun.Do("tap " + (i == 0 ? "UnlockButton" : "UpgradeButton"), "wait 0.5", "tap MessageYesButton", "wait 0.5");
			Assert.Equal(0, User.GetUserCoin());
			Assert.Equal(5, MonoSingleton<SkillManager>.instance.GetUpgradeCount(GoogleFu.skill_upgrade.rowIds.freeze));
			// At level 5 the price reads -----, the Max mark shows, and neither button remains.
			Assert.Equal("-----", Text("PriceLabel"));
			Assert.NotNull(GameObject.Find("freeze/Max"));
			Assert.Null(GameObject.Find("UpgradeButton"));
			Assert.Null(GameObject.Find("UnlockButton"));
		}

		[Fact]
		public void TutorialStepsOfSkillAndEquipScenesEndInTheLobby()
		{
			PlayRun.Start();
			PlayRun.Until("Title");
			MonoSingleton<GlobalDataManager>.instance.SetTutorial(true);
			MonoSingleton<LoadAsyncLevel>.instance.Load("SkillScene");
			PlayRun.Until("SkillScene");
			Assert.NotNull(GameObject.Find("TutorialPanel"));
			var seen = new System.Collections.Generic.List<string>();
			// Records each step's scene and message, then taps OK and waits three seconds. The
			// loop runs at most eight times or until the lobby loads, so a stuck tutorial ends the
			// loop instead of hanging.
			for (int i = 0; i < 8 && Application.loadedLevelName != "Lobby"; i++)
			{
				seen.Add(Application.loadedLevelName + ": " + Text("MessageText"));
				PlayRun.Do("tap MessageOkButton", "wait 3");
			}
			PlayRun.Until("Lobby");
			string[] want = { "SKILL_0", "SKILL_1", "SKILL_2", "SKILL_3", "EQUIP_0", "EQUIP_1", "EQUIP_2", "EQUIP_3" };
			// Expects four skill steps and then four equipment steps, each compared with its
			// localized text, so the tutorial moves from SkillScene to EquipItemScene by itself.
			Assert.Equal(want.Select(k => (k[0] == 'S' ? "SkillScene: " : "EquipItemScene: ") + Localization.Get("tutorial_" + k)), seen);
			// At the lobby the tutorial flag is cleared and no message remains.
			Assert.False(MonoSingleton<GlobalDataManager>.instance.IsTutorial());
			Assert.Null(GameObject.Find("MessageText"));
		}
	}
}

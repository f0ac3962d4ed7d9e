// Tests of the game's own core classes: MonoSingleton, Moon.Util, PlayerEquip.
using System.IO;
using UnityEngine;
using Xunit;
using GoogleFu;

namespace GameTests.Game
{
	public class Probe : MonoSingleton<Probe>
	{
		/// <summary>
		/// Counts Init calls, so a test can tell whether each component was initialized once.
		/// </summary>
		public int inits;
		public override void Init() { inits++; }
	}

	public class CoreTests
	{
		static void FreshSave()
		{
			// Deletes the temporary save directory and points the persistent data path at it, so a
			// test starts with no saved data from earlier runs.
			string dir = Path.Combine(Path.GetTempPath(), "g1-core-save");
			if (Directory.Exists(dir)) Directory.Delete(dir, true);
			Application.SetPersistentDataPath(dir);
		}

		[Fact]
		public void MonoSingleton_InitOncePerObject_ExtraInstancesKept()
		{
			Engine.Reset();
			Probe first = null, second = null;
			// Both components are added in one build step, and the first becomes Probe.instance.
			Engine.Build(() => { first = new GameObject("a").AddComponent<Probe>(); second = new GameObject("b").AddComponent<Probe>(); });
			Assert.Same(first, Probe.instance);
			Engine.Frame();
			// After one frame each component has had Init once. The second still exists, because
			// Unity's != null would report a destroyed object as null.
			Assert.Equal(1, first.inits);
			Assert.Equal(1, second.inits);
			Assert.True(second != null);
			Engine.Reset();
			// With no component in the scene, reading instance makes one, which is initialized
			// once and returned again on later reads.
			Probe made = Probe.instance;
			Assert.Equal(1, made.inits);
			Assert.Same(made, Probe.instance);
		}

		[Fact]
		public void Util_TrajectoryReachesEnd_XZHelpers()
		{
			Engine.Reset();
			Vector3 start = new Vector3(1, 2, 3), end = new Vector3(11, 0, -5), g = new Vector3(0, -9.81f, 0);
			float t = 0.6f;
			// The velocity is checked with the constant-acceleration formula: start + v*t + g*t²/2
			// must reach end. Here the displacement is (10,-2,-8), so v is about (16.67, -3.33 +
			// 2.94, -13.33).
			Vector3 v = Moon.Util.GetTrajectoryVelocity(start, end, t, g);
			Vector3 reached = start + v * t + g * (0.5f * t * t);
			Assert.True(Vector3.Distance(reached, end) < 1e-3f);
			// Heights are ignored, so the XZ offset (3,4) gives 5.
			Assert.Equal(5f, Moon.Util.GetDistanceXZ(new Vector3(0, 7, 0), new Vector3(3, -2, 4)), 3);
			// From (0,5,0) to (0,0,2) the flattened direction is (0,0,1), which is forward.
			Vector3 dir = Moon.Util.GetDirectionXZ(new Vector3(0, 5, 0), new Vector3(0, 0, 2));
			Assert.True(Vector3.Distance(dir, Vector3.forward) < 1e-5f);
			Assert.Equal("skill.user?tag=upgrade_info", Moon.Util.MakeFileTag("skill.user", "upgrade_info"));
		}

		// Helpers a scene puts on its banners and badges: a slide in from one distance away, disabled after it and
		// played again when enabled again; a scale that restarts counts its time to the auto-disable afresh.
		[Fact]
		public void MoveAndScaleHelpers_SlideFromOneDistance_PlayAgainAfterReEnable_RestartCountsAfresh()
		{
			Engine.Reset();
			MoveHelperByiTween move = null;
			Engine.Build(() =>
			{
				move = new GameObject("Banner").AddComponent<MoveHelperByiTween>();
				move.type = MoveHelperByiTween.MOVE_TYPE.UP;
				move.bAutoDisable = true;
			});
			Engine.Frame();
			// The allowed range is 0.3 either side of y = -2 after the first frame.
			Assert.InRange(move.transform.position.y, -2.3f, -1.7f);
			// After three seconds bAutoDisable has deactivated the banner. Once enabled again it
			// is still active 0.2 seconds later, while the slide plays again.
			Engine.Run(3f);
			Assert.False(move.gameObject.activeSelf);
			move.gameObject.SetActive(true);
			Engine.Run(0.2f);
			Assert.True(move.gameObject.activeSelf);

			Engine.Reset();
			ScaleHelperByiTween scale = null;
			Engine.Build(() => { scale = new GameObject("Badge").AddComponent<ScaleHelperByiTween>(); scale.animationTime = 1f; });
			Engine.Run(1f);
			// StartAnimation at one second restarts the count. A second later the badge is still
			// active, though two seconds have passed since the build, and only a second after that
			// is it disabled.
			scale.StartAnimation();
			Engine.Run(1f);
			Assert.True(scale.gameObject.activeSelf);
			Engine.Run(1f);
			Assert.False(scale.gameObject.activeSelf);
		}

		// The screen overlay flashes before any fade has shown it.
		[Fact]
		public void ScreenColor_FlashesBeforeAnyFade()
		{
			Engine.Reset();
			ScreenColor screen = null;
			UISprite sprite = null;
			Engine.Build(() =>
			{
				screen = new GameObject("ScreenColor").AddComponent<ScreenColor>();
				GameObject cam = new GameObject("Camera");
				cam.transform.parent = new GameObject("ForScreenLoading").transform;
				sprite = new GameObject("ScreenSprite").AddComponent<UISprite>();
				sprite.transform.parent = cam.transform;
			});
			// No fade has run before this call. A quarter second later the sprite is nearly
			// opaque, with a white red channel.
			screen.Flash();
			Engine.Run(0.25f);
			Assert.True(sprite.color.a > 0.8f);
			Assert.Equal(Color.white.r, sprite.color.r);
		}

		static GameObject ItemPrefab(item_table.rowIds index, EquipItem.ITEM_CATEGORY category, EquipItem.EQUIP_TYPE type)
		{
			// Registers a prefab under the row's name holding an EquipItem set to the given row,
			// category and type, plus a BoxCollider.
			GameObject prefab = Engine.NewPrefab(index.ToString());
			EquipItem item = prefab.AddComponent<EquipItem>();
			item.index = index; item.category = category; item.type = type;
			prefab.AddComponent<BoxCollider>();
			return prefab;
		}

		[Fact]
		public void PlayerEquip_DressesModelAndSumsSavedItems()
		{
			Engine.Reset();
			// Clears the save, so no equipment stored by another test is loaded.
			FreshSave();
			GameObject weapon = ItemPrefab(item_table.rowIds.weapon_3, EquipItem.ITEM_CATEGORY.WEAPON, EquipItem.EQUIP_TYPE.WEAPON);
			GameObject boots = ItemPrefab(item_table.rowIds.boots_1, EquipItem.ITEM_CATEGORY.BOOTS, EquipItem.EQUIP_TYPE.BOOTS);
			GameObject boots2 = ItemPrefab(item_table.rowIds.boots_2, EquipItem.ITEM_CATEGORY.BOOTS, EquipItem.EQUIP_TYPE.BOOTS);
			PlayerEquip equip = null;
			Engine.Build(() =>
			{
				new GameObject("EquipItemManager").AddComponent<EquipItemManager>().itemPrefabList = new[] { weapon, boots, boots2 };
				GameObject model = new GameObject("Player");
				equip = model.AddComponent<PlayerEquip>();
				equip.equipPoints = new Transform[4];
				for (int i = 0; i < 4; i++) { equip.equipPoints[i] = new GameObject("point" + i).transform; equip.equipPoints[i].parent = model.transform; }
				equip.equipPoints[1].gameObject.AddComponent<BoxCollider>();
			});
			// With nothing saved the player starts with jump 5 and attack 0, and the weapon
			// collider is the one on point 1 itself.
			Assert.Equal(5, equip.GetJump());
			Assert.Equal(0, equip.GetATK());
			Assert.Same(equip.equipPoints[1].GetComponent<BoxCollider>(), equip.GetWeaponCollider());
			// Previewing boots_2 is expected to give 5.
			Assert.Equal(5, equip.PreviewEquipItem(item_table.rowIds.boots_2));
			// The saved weapon_3 takes effect only after ResetEquipItem and a frame. Then attack
			// is 20, the weapon model sits under point 1 and its collider replaces the point's
			// own, and point 3 also holds one model.
			MonoSingleton<UserInfoManager>.instance.SetEquipItem(weapon.GetComponent<EquipItem>());
			equip.ResetEquipItem();
			Engine.Frame();
			Assert.Equal(20, equip.GetATK());
			Assert.Equal(1, equip.equipPoints[1].childCount);
			Assert.Same(equip.equipPoints[1].GetChild(0).GetComponent<BoxCollider>(), equip.GetWeaponCollider());
			Assert.Equal(1, equip.equipPoints[3].childCount);
		}
	}
}

// Tests of the game's own core classes: MonoSingleton, Moon.Util, PlayerEquip.
using System.IO;
using UnityEngine;
using Xunit;
using GoogleFu;

namespace GameTests.Game
{
	public class Probe : MonoSingleton<Probe>
	{
		public int inits;
		public override void Init() { inits++; }
	}

	public class CoreTests
	{
		static void FreshSave()
		{
			string dir = Path.Combine(Path.GetTempPath(), "g1-core-save");
			if (Directory.Exists(dir)) Directory.Delete(dir, true);
			Application.SetPersistentDataPath(dir);
		}

		[Fact]
		public void MonoSingleton_InitOncePerObject_ExtraInstancesKept()
		{
			Engine.Reset();
			Probe first = null, second = null;
			Engine.Build(() => { first = new GameObject("a").AddComponent<Probe>(); second = new GameObject("b").AddComponent<Probe>(); });
			Assert.Same(first, Probe.instance);
			Engine.Frame();
			Assert.Equal(1, first.inits);
			Assert.Equal(1, second.inits);
			Assert.True(second != null);
			Engine.Reset();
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
			Vector3 v = Moon.Util.GetTrajectoryVelocity(start, end, t, g);
			Vector3 reached = start + v * t + g * (0.5f * t * t);
			Assert.True(Vector3.Distance(reached, end) < 1e-3f);
			Assert.Equal(5f, Moon.Util.GetDistanceXZ(new Vector3(0, 7, 0), new Vector3(3, -2, 4)), 3);
			Vector3 dir = Moon.Util.GetDirectionXZ(new Vector3(0, 5, 0), new Vector3(0, 0, 2));
			Assert.True(Vector3.Distance(dir, Vector3.forward) < 1e-5f);
			Assert.Equal("skill.user?tag=upgrade_info", Moon.Util.MakeFileTag("skill.user", "upgrade_info"));
		}

		static GameObject ItemPrefab(item_table.rowIds index, EquipItem.ITEM_CATEGORY category, EquipItem.EQUIP_TYPE type)
		{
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
			Assert.Equal(5, equip.GetJump());
			Assert.Equal(0, equip.GetATK());
			Assert.Same(equip.equipPoints[1].GetComponent<BoxCollider>(), equip.GetWeaponCollider());
			Assert.Equal(5, equip.PreviewEquipItem(item_table.rowIds.boots_2));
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

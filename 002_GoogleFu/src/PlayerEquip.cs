using UnityEngine;
using GoogleFu;

/// <summary>
/// Dresses the model with the equipped items (a copy of each item prefab under the mount point of
/// its slot) and sums their table stats. Slots without an item keep the model's own parts.
/// </summary>
public class PlayerEquip : MonoBehaviour {

	public Renderer modelRender;

	// One mount per EquipItem.EQUIP_TYPE value, indexed by it.
	public Transform[] equipPoints;

	GameObject[] equipObjects;

	void Awake()
	{
		ResetEquipItem();
	}

	/// <summary>
	/// Takes off every item on the model and puts on the saved equipment again.
	/// </summary>
	public void ResetEquipItem()
	{
		if(equipObjects != null)
		{
			foreach(GameObject ob in equipObjects)
			{
				if(ob != null)
					Destroy(ob);
			}
		}
		equipObjects = new GameObject[equipPoints.Length];

		foreach(EquipItem.EQUIP_TYPE type in System.Enum.GetValues(typeof(EquipItem.EQUIP_TYPE)))
		{
			Equip(MonoSingleton<EquipItemManager>.instance.PickItem(MonoSingleton<UserInfoManager>.instance.GetEquipItem(type)));
		}
	}

	/// <summary>
	/// Puts a copy of the item prefab on the model in place of the item of the same slot; null does nothing.
	/// </summary>
	public void Equip(GameObject item)
	{
		if(item == null)
			return;

		int slot = (int)item.GetComponent<EquipItem>().type;
		if(equipObjects[slot] != null)
			Destroy(equipObjects[slot]);

		GameObject ob = Instantiate(item) as GameObject;
		ob.transform.parent = equipPoints[slot];
		ob.transform.localPosition = Vector3.zero;
		ob.transform.localRotation = Quaternion.identity;
		ob.transform.localScale = Vector3.one;
		equipObjects[slot] = ob;
	}

	/// <summary>
	/// Stat gain of the item over the item equipped in its slot, e.g. ATK 20 over ATK 10 gives 10.
	/// </summary>
	public int PreviewEquipItem(item_table.rowIds index)
	{
		GameObject item = MonoSingleton<EquipItemManager>.instance.PickItem(index);
		if(item == null)
			return 0;

		return GetStatus(index) - GetStatus(MonoSingleton<UserInfoManager>.instance.GetEquipItem(item.GetComponent<EquipItem>().type));
	}

	public int GetATK()  { return Sum(row => row._ATK); }
	public int GetHP()   { return Sum(row => row._HP); }
	public int GetJump() { return Sum(row => row._JUMP); }

	/// <summary>
	/// The equipped weapon's collider, else the model's own one on the weapon mount.
	/// </summary>
	public BoxCollider GetWeaponCollider()
	{
		GameObject weapon = equipObjects[(int)EquipItem.EQUIP_TYPE.WEAPON];
		return (weapon != null ? weapon.transform : equipPoints[(int)EquipItem.EQUIP_TYPE.WEAPON]).GetComponent<BoxCollider>();
	}

	int GetStatus(item_table.rowIds index)
	{
		item_tableRow row = item_table.Instance.GetRow(index);
		return row._ATK + row._HP + row._JUMP;
	}

	// Sum of one column over the saved equipment.
	int Sum(System.Func<item_tableRow, int> column)
	{
		int sum = 0;
		foreach(EquipItem.EQUIP_TYPE type in System.Enum.GetValues(typeof(EquipItem.EQUIP_TYPE)))
		{
			sum += column(item_table.Instance.GetRow(MonoSingleton<UserInfoManager>.instance.GetEquipItem(type)));
		}
		return sum;
	}
}

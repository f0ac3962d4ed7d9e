using UnityEngine;

/// <summary>
/// Sits on each item prefab of EquipItemManager: its table row, its shop category and the equip
/// slot it takes (the slot is the index into UserInfoManager's equipped list, boots are slot 3).
/// </summary>
public class EquipItem : MonoBehaviour {

	public enum ITEM_CATEGORY
	{
		CLOTH = 0,
		WEAPON = 1,
		BOOTS = 2,
	}

	public enum EQUIP_TYPE
	{
		CLOTH = 0,
		WEAPON = 1,
		BOOTS = 3,
	}

	public GoogleFu.item_table.rowIds index;
	public ITEM_CATEGORY category;
	public EQUIP_TYPE type;
}

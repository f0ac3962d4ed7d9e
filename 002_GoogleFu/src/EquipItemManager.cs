/*
 * Finds equipment prefabs by item id or category, and maps a category and upgrade level to the
 * item id in that category's upgrade table. The three tables are indexed by upgrade level. Their
 * lengths set the level cap that IsMaxUpgrade compares with the player's level from
 * UserInfoManager.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipItemManager : MonoSingleton<EquipItemManager> {

    public GameObject[] itemPrefabList;
    /// <summary>
    /// Shared result buffer for GetItemListByCategory.
    /// </summary>
    List<GoogleFu.item_table.rowIds> resultIndexList;
    
	//강화별 아이템 인덱스 
    public GoogleFu.item_table.rowIds[] upgradeWeaponTable;
    public GoogleFu.item_table.rowIds[] upgradeClothTable;
    public GoogleFu.item_table.rowIds[] upgradeBootsTable;


    public EquipItemManager()
    {
    }

    public override void Init()
    {

        Debug.Log("EquipItemManager Awake");
        this.resultIndexList = new List<GoogleFu.item_table.rowIds>();
        ReadItemInfoFile();

    }



    
    public GoogleFu.item_table.rowIds GetUpgradeItemIndex(EquipItem.ITEM_CATEGORY category, int upgradeIndex)
    {
        // Levels at or past the table length give none; a negative level passes this check and
        // throws in the array lookup.
        if (GetMaxUpgradeCount(category) <= upgradeIndex)  return GoogleFu.item_table.rowIds.none;

        
            switch (category)
            {

                case EquipItem.ITEM_CATEGORY.CLOTH: return upgradeClothTable[upgradeIndex];
                case EquipItem.ITEM_CATEGORY.BOOTS: return upgradeBootsTable[upgradeIndex];
                case EquipItem.ITEM_CATEGORY.WEAPON: return upgradeWeaponTable[upgradeIndex];

            }
        

        Debug.LogError("upgradeitem idex is null");
        return GoogleFu.item_table.rowIds.none;
    }
    public int GetMaxUpgradeCount(EquipItem.ITEM_CATEGORY category)
    {


        switch (category)
        {

            case EquipItem.ITEM_CATEGORY.CLOTH: return upgradeClothTable.Length;
            case EquipItem.ITEM_CATEGORY.BOOTS: return upgradeBootsTable.Length;
            case EquipItem.ITEM_CATEGORY.WEAPON: return upgradeWeaponTable.Length;

        }

        return 0;


    }

    public bool IsMaxUpgrade(EquipItem.ITEM_CATEGORY category)
    {

        // The last table entry counts as max. Example: five entries make level 4 and above max.
        if (GetMaxUpgradeCount(category) - 1 <= MonoSingleton<UserInfoManager>.instance.GetUpgrade(category)) return true;

        return false;

    }



    /// <summary>
    /// 파일로부터 정보 불러오기. 
    /// </summary>
    void ReadItemInfoFile()
    {

    }


    public GameObject PickItem(GoogleFu.item_table.rowIds _index)
    {
        // Returns null for a missing list or the none id, skips empty array slots and gives the
        // first prefab with a matching EquipItem index.
        if (this.itemPrefabList == null || _index == GoogleFu.item_table.rowIds.none) return null;
		
        foreach (GameObject prefab in itemPrefabList)
        {
            if (prefab == null) continue;
            EquipItem component = prefab.GetComponent<EquipItem>();
            if (component.index == _index)
            {
                return prefab;
            }
        }

      return null;
    }


    public List<GoogleFu.item_table.rowIds> GetItemListByCategory(EquipItem.ITEM_CATEGORY category)
    {

        // The same list object is returned on every call and cleared here, so a caller holding an
        // earlier result sees it replaced.
        resultIndexList.Clear();

        foreach (GameObject ob in itemPrefabList)
        {

            if (ob == null) continue;

            if (ob.GetComponent<EquipItem>().category == category)
            {
                resultIndexList.Add(ob.GetComponent<EquipItem>().index);
            }

        }

        return this.resultIndexList;


    }

}

/*
 * Drives the equip screen: a centered scroll list of entries for one item category, with the
 * player model previewing the centered item. SetCategory rebuilds the list from the manager's
 * category items, sorted by price. Update detects when the centered entry changes, re-equips the
 * preview, and shows the equip button only when that item isn't already equipped. The button click
 * commits the item to user info, and ChangeCategory rebuilds only when the category differs.
 */
using UnityEngine;
using System.Collections.Generic;
using static GoogleFu.item_table;


public class EquipItemSceneMain : MonoBehaviour {

    public UICenterOnChild uiCenter;

    public PlayerEquip playerObject;
    /// <summary>
    /// The last centered entry Update saw; comparing against it makes the re-equip run only on a
    /// change.
    /// </summary>
    GameObject centerObject;

    public GameObject equipButton;

    EquipItem.ITEM_CATEGORY currentCategory;

	// Use this for initialization
	void Start () {
        currentCategory = EquipItem.ITEM_CATEGORY.CLOTH;
        SetCategory(currentCategory);
	}
	
	// Update is called once per frame
    public GameObject displayItemPrefab;
	void Update () {
        // Also fires on the first frame that anything is centered, since centerObject starts null.
        if (centerObject != uiCenter.centeredObject )
        {
            Debug.Log("change item");
            centerObject = uiCenter.centeredObject;


            GameObject ob = MonoSingleton<EquipItemManager>.instance.PickItem(centerObject.GetComponent<EquipDisplayObject>().itemIndex);
            playerObject.ResetEquipItem();
            playerObject.Equip(ob);
            // The button is hidden for an item that is already equipped, so it only offers a
            // change.
            if (MonoSingleton<UserInfoManager>.instance.IsEquipItem(centerObject.GetComponent<EquipDisplayObject>().itemIndex))
            {
                equipButton.SetActive(false);
            }
            else
            {
                equipButton.SetActive(true);
            }
        }

	}

    void OnClickEquipButton () {
        GameObject ob = MonoSingleton<EquipItemManager>.instance.PickItem(centerObject.GetComponent<EquipDisplayObject>().itemIndex);

        // A null result leaves the saved equipment unchanged and the button visible.
        if( ob == null )
        {
            return;
        }

        MonoSingleton<UserInfoManager>.instance.SetEquipItem(ob.GetComponent<EquipItem>());

        equipButton.SetActive(false);
    }

    void SetCategory(EquipItem.ITEM_CATEGORY _category)
    {
        
        List<rowIds> rowList = MonoSingleton<EquipItemManager>.instance.GetItemListByCategory(_category);
        // Sorts by ascending price because the comparison subtracts prices: a row costing 100
        // sorts before one costing 300, since 100 − 300 < 0.
        rowList.Sort(delegate(rowIds x, rowIds y)
                    {
            return GoogleFu.item_table.Instance.GetRow(x)._PRICE - GoogleFu.item_table.Instance.GetRow(y)._PRICE;
        });


        // Destroy is deferred to the end of the frame, so the old entries are still children while
        // the new ones are added below.
        for (int i = 0; i < uiCenter.transform.childCount; i++)
        {
            Destroy(uiCenter.transform.GetChild(i).gameObject);
        }

        uiCenter.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        foreach (rowIds row in rowList)
        {
            GameObject ob = Instantiate(displayItemPrefab) as GameObject;
            ob.transform.parent = uiCenter.transform;
            ob.transform.localScale = Vector3.one;
            ob.transform.localPosition = Vector3.zero;

            ob.GetComponent<EquipDisplayObject>().itemIndex = row;
        }

        uiCenter.GetComponent<UIGrid>().repositionNow = true;

        // Recentering waits 0.1 s, after the grid has repositioned and the destroyed entries are
        // gone.
        Invoke("InvokeRecenter", 0.1f);
    }

    void InvokeRecenter()
    {
        uiCenter.Recenter();
    }

    public void ChangeCategory(EquipItem.ITEM_CATEGORY _category)
    {
        if( _category == currentCategory )
        {
            return;
        }

        currentCategory = _category;
        SetCategory(currentCategory);
    }
}

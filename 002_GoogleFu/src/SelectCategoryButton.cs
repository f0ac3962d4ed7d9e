/*
 * A click asks the EquipItemSceneMain on the parent object to switch to this button's category.
 */
using UnityEngine;

public class SelectCategoryButton : MonoBehaviour {
    public EquipItem.ITEM_CATEGORY category = EquipItem.ITEM_CATEGORY.CLOTH;
	
	void OnClick () {
	    transform.parent.GetComponent<EquipItemSceneMain>().ChangeCategory(category);
	}
}

/*
 * Shows the price of one extra item and, when clicked, asks the parent panel to recompute the
 * total of all ticked boxes. If the user's coins cannot cover that total, the box is unticked and
 * a yes/no message box offers the store.
 */
using UnityEngine;

public class ExtraItemCheckBox : MonoBehaviour 
{
	// extra item index
	public int price;
	public ExtraItemPanel.EXTRAITEM _index;
	public ExtraItemPanel parentPanel;

	void Start()
	{
		// The enum value is cast to the table's row id by its number, so both enums must list the
		// items in the same order.
		price = GoogleFu.extra_item.Instance.GetRow((GoogleFu.extra_item.rowIds)_index)._PRICE;
		transform.FindChild("PriceLabel").GetComponent<UILabel>().text = price.ToString();

		switch(_index)
		{
			case ExtraItemPanel.EXTRAITEM.ITEM_POWER :
				break;
			case ExtraItemPanel.EXTRAITEM.ITEM_HP :
				break;
			case ExtraItemPanel.EXTRAITEM.ITEM_JUMP :
				break;
		}
	}

	void Update()
	{
	}

	void OnClick()
	{
		// if not enough coin, show message box.
		if(!(parentPanel.UpdateCoin(this.gameObject, true)))
		{
			MonoSingleton<UiPanelManager>.instance.MessageBox(Localization.Get("need_coin"), this.gameObject, 
			                                                  MessageBoxPanel.MESSAGEBOX_TYPE.YESNO, "OnPurchasePanel");

			// Unticking keeps the panel's total within the coins the user holds.
			GetComponent<UIToggle>().value = false;
		}
	}

	void OnPurchasePanel(bool bYes)
	{
		if(bYes)
		{
			MonoSingleton<UiPanelManager>.instance.ShowStorePanel();
		}
	}

	void OnActivate()
	{

	}
}

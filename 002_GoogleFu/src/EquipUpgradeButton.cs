/*
 * Upgrade button for one equipment category. Start shows either "max" or the price of the next
 * tier and previews that tier on the player. A click opens a confirm object, whose OnOK message
 * arrives from EquipOkButton. When coins are short, OnOK offers the store through a yes/no message
 * box. Otherwise it raises the upgrade count, equips the new tier, plays effects, refreshes the
 * labels for the following tier, charges the price and advances currentItemIndex. OnCancel closes
 * the confirm object and re-enables the button.
 */
using UnityEngine;
using static GoogleFu.item_table;

public class EquipUpgradeButton : MonoBehaviour {

    public PlayerEquip playerEquip;

    public EquipItem.ITEM_CATEGORY category = EquipItem.ITEM_CATEGORY.CLOTH;

    public UILabel priceLabel = null;

    public UILabel plusLabel = null;

    public GameObject confirmObject = null;

    public ParticleSystem upgradeEffect = null;
    /// <summary>
    /// Row of the next upgrade tier, whose price OnOK checks and charges; Start does not set it
    /// when the category is already at max.
    /// </summary>
    rowIds currentItemIndex;
	// Use this for initialization
	void Start () {

        if (MonoSingleton<EquipItemManager>.instance.IsMaxUpgrade(category))
        {
            plusLabel.text = "max";
            priceLabel.text = "0";
        }
        else
        {
            // The next tier is the current upgrade count plus one.
            currentItemIndex = MonoSingleton<EquipItemManager>.instance.GetUpgradeItemIndex(category, MonoSingleton<UserInfoManager>.instance.GetUpgrade(category) + 1);
            playerEquip.PreviewEquipItem(currentItemIndex);



            plusLabel.text = "up";
            priceLabel.text = string.Format("{0:N0}", (GoogleFu.item_table.Instance.GetRow(currentItemIndex))._PRICE);
        }


        confirmObject.SetActive(false);
	}
	
	void OnClick () {
	    // Clicks are refused once the count reaches one below the manager's max count; for
	    // example, with a max count of 6, clicks stop at 5 upgrades.
	    if( MonoSingleton<EquipItemManager>.instance.GetMaxUpgradeCount(category) - 1 <= MonoSingleton<UserInfoManager>.instance.GetUpgrade(category) )
        {
            Debug.Log("cant");
            return;
        }

        // The button stays disabled while the confirm object is open, so repeat clicks don't
        // stack.
        GetComponent<UIButton>().enabled = false;
        confirmObject.SetActive(true);
	}

    void OnPurchasePanel(bool bYes)
    {
        if( bYes )
        {
            MonoSingleton<UiPanelManager>.instance.ShowStorePanel();
        }
    }

    void OnOK()
    {
        if (MonoSingleton<UserInfoManager>.instance.GetUserCoin() <(GoogleFu.item_table.Instance.GetRow(currentItemIndex))._PRICE )
        {
            // The message box calls OnPurchasePanel on this object with the user's answer.
            MonoSingleton<UiPanelManager>.instance.MessageBox(Localization.Get("need_coin"), this.gameObject, MessageBoxPanel.MESSAGEBOX_TYPE.YESNO, "OnPurchasePanel");
            return;
        }
        Debug.Log("upgrade ok");
        // The count is raised first, so the lookups below that use the current count resolve to
        // the tier just bought.
        MonoSingleton<UserInfoManager>.instance.AddUpgrade(category);

        Debug.Log("upgrade count" + MonoSingleton<UserInfoManager>.instance.GetUpgrade(category));
        Debug.Log(MonoSingleton<EquipItemManager>.instance.GetUpgradeItemIndex(category, MonoSingleton<UserInfoManager>.instance.GetUpgrade(category)));


        GameObject itemOb = MonoSingleton<EquipItemManager>.instance.PickItem(MonoSingleton<EquipItemManager>.instance.GetUpgradeItemIndex(category, MonoSingleton<UserInfoManager>.instance.GetUpgrade(category)));
        if( itemOb == null )
        {
            Debug.Log("equipitem null");
            return;
        }
        MonoSingleton<UserInfoManager>.instance.SetEquipItem(itemOb.GetComponent<EquipItem>());

        playerEquip.Equip(itemOb);

        upgradeEffect.gameObject.SetActive(true);
        upgradeEffect.Stop();
        upgradeEffect.Play();
        
        if (MonoSingleton<EquipItemManager>.instance.IsMaxUpgrade(category))
        {
            plusLabel.text = "max";
            priceLabel.text = "0";
        }
        else
        {
            rowIds nextItemIndex = MonoSingleton<EquipItemManager>.instance.GetUpgradeItemIndex(category, MonoSingleton<UserInfoManager>.instance.GetUpgrade(category) + 1);
            // PreviewEquipItem returns the next tier's stat gain, which is shown as "+N".
            int addStatus = playerEquip.PreviewEquipItem(nextItemIndex);



            plusLabel.text = string.Format("+{0}",addStatus);
            priceLabel.text = string.Format("{0:N0}", (GoogleFu.item_table.Instance.GetRow(nextItemIndex))._PRICE);
        }

        // currentItemIndex still holds the tier just bought here, so the charge must come before
        // it is advanced below.
        MonoSingleton<UserInfoManager>.instance.DecreaseUserCoin((GoogleFu.item_table.Instance.GetRow(currentItemIndex))._PRICE);

        if (!MonoSingleton<EquipItemManager>.instance.IsMaxUpgrade(category))
        {
            // At max, currentItemIndex is left on the tier just bought.
            currentItemIndex = MonoSingleton<EquipItemManager>.instance.GetUpgradeItemIndex(category, MonoSingleton<UserInfoManager>.instance.GetUpgrade(category) + 1);
        }

        MonoSingleton<SoundManager>.instance.PlaySE( SoundManager.SE_SOUND_TYPE.SE_EQUIP_UPGRADE );

        confirmObject.SetActive(false);

        GetComponent<UIButton>().enabled = true;
    }

    void OnCancel()
    {
        confirmObject.SetActive(false);
        GetComponent<UIButton>().enabled = true;
    }

}

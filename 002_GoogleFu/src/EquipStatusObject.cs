/*
 * Shows one category's base stat and its upgrade progress. Start writes the category's base value:
 * cloth 30, weapon 10, boots 50. UpdateStatus sets the gauge to the upgrade count out of 5 and,
 * once upgraded, adds the equipped bonus from PlayerEquip. Update polls the stored upgrade count
 * and refreshes whenever it differs from the last one shown.
 */
using UnityEngine;

public class EquipStatusObject : MonoBehaviour {

    public EquipItem.ITEM_CATEGORY category;

    public UISlider upgradeGaugebar = null;
    public UILabel baseStatusLabel = null;

    int currentUpgradeCount = 0;

    public PlayerEquip playerEquip = null;

	// Use this for initialization
    void Start()
    {
        switch( category )
        {
            case EquipItem.ITEM_CATEGORY.CLOTH:
            baseStatusLabel.text = 30.ToString();
            break;
            case EquipItem.ITEM_CATEGORY.WEAPON:
            baseStatusLabel.text = 10.ToString();
            break;
            case EquipItem.ITEM_CATEGORY.BOOTS:
            baseStatusLabel.text = 50.ToString();
            break;
        }

        UpdateStatus();
    }

    void UpdateStatus()
    {
        // Five upgrades fill the gauge; for example, 2 upgrades gives 0.4.
        upgradeGaugebar.value = (float)MonoSingleton<UserInfoManager>.instance.GetUpgrade(category) / 5.0f;

        // At zero upgrades the base label from Start stays, and currentUpgradeCount is also 0, so
        // Update does not keep calling this.
        if( MonoSingleton<UserInfoManager>.instance.GetUpgrade(category) == 0 )
        {
            return;
        }
        switch( category )
        {
            case EquipItem.ITEM_CATEGORY.CLOTH:
            // For example, an HP bonus of 12 shows 42.
            baseStatusLabel.text = ( 30 + playerEquip.GetHP()).ToString();
            break;
            case EquipItem.ITEM_CATEGORY.WEAPON:
            baseStatusLabel.text = ( 10 + playerEquip.GetATK()).ToString();
            break;
            case EquipItem.ITEM_CATEGORY.BOOTS:
            baseStatusLabel.text = ( 50 + playerEquip.GetJump()).ToString();
            break;
        }

        currentUpgradeCount = MonoSingleton<UserInfoManager>.instance.GetUpgrade(category);
    }
	// Update is called once per frame
    void Update()
    {
        if (currentUpgradeCount != MonoSingleton<UserInfoManager>.instance.GetUpgrade(category))
        {
            UpdateStatus();
        }
	}
}

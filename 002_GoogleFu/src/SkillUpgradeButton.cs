/*
 * Compares the selected skill's price with the user's coins and opens a yes/no box. When coins are
 * short it offers the store; otherwise it asks to unlock or upgrade, and a yes pays, upgrades and
 * refreshes the panel.
 */
using UnityEngine;

// upgrade skill on main panel
// if not enough coin, show Purchase Message
public class SkillUpgradeButton : MonoBehaviour 
{
	// connect main panel
	public SkillMainPanel parentPanel;

	void Start() 
	{

	}

	void OnClick()
	{
		if(parentPanel.GetSelectItem() == null)
		{
			return;
		}

		// The price comes from the panel's selected item, while the unlock check below uses the
		// scene manager's selected skill.
		if(MonoSingleton<UserInfoManager>.instance.GetUserCoin() < MonoSingleton<SkillManager>.instance.GetPrice(parentPanel.GetSelectItem().skillIndex))
		{
			MonoSingleton<UiPanelManager>.instance.MessageBox(Localization.Get("need_coin"), gameObject, 
			                                                  MessageBoxPanel.MESSAGEBOX_TYPE.YESNO, "OnPurchasePanel");
		}
		// if not unlock skill
		else if(MonoSingleton<SkillManager>.instance.GetUpgradeCount(MonoSingleton<SkillEquipSceneManager>.instance.GetSelectSkill()) <= 0)
		{
			// An upgrade count of zero or less means the skill is still locked, so the
			// "skill_unlock" text is shown. The skill's enum name is used as the localisation key
			// for its displayed name.
			MonoSingleton<UiPanelManager>.instance.MessageBox(
				string.Format(Localization.Get("skill_unlock"), 
			                  Localization.Get(MonoSingleton<SkillEquipSceneManager>.instance.GetSelectSkill().ToString())), 
				gameObject, 
				MessageBoxPanel.MESSAGEBOX_TYPE.YESNO, 
				"OnUpgrade");
		}
		else
		{
			MonoSingleton<UiPanelManager>.instance.MessageBox(
				string.Format(Localization.Get("skill_upgrade"), 
			                  Localization.Get(MonoSingleton<SkillEquipSceneManager>.instance.GetSelectSkill().ToString())), 
				gameObject, 
				MessageBoxPanel.MESSAGEBOX_TYPE.YESNO, 
				"OnUpgrade");
		}


		// This refresh runs as soon as the box opens, before any answer. OnUpgrade refreshes again
		// after a yes.
		parentPanel.UpdateItem();
	}

	void OnPurchasePanel(bool bYes)
	{
		if(bYes)
		{
			MonoSingleton<UiPanelManager>.instance.ShowStorePanel();
		}
	}

	void OnUpgrade(bool bYes)
	{
		if(bYes)
		{
			// sound
			if(MonoSingleton<SkillManager>.instance.GetUpgradeCount(MonoSingleton<SkillEquipSceneManager>.instance.GetSelectSkill()) <= 0)
			{
				// The count is read before Upgrade below, so the unlock sound plays on the
				// purchase that takes the count from zero.
				MonoSingleton<SoundManager>.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_SKILL_UNLOCK);
			}
			else
			{
				MonoSingleton<SoundManager>.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_SKILLUPGRADE);
			}

			// upgrade
			MonoSingleton<UserInfoManager>.instance.DecreaseUserCoin(MonoSingleton<SkillManager>.instance.GetPrice(parentPanel.GetSelectItem().skillIndex));
			// Coins are deducted first, then the skill is upgraded.
			MonoSingleton<SkillManager>.instance.Upgrade(parentPanel.GetSelectItem().skillIndex);

			// ui refresh
			parentPanel.UpdateItem();
			MonoSingleton<SkillEquipSceneManager>.instance.TrollEffect();
		}
	}
	
}

/*
 * A click hides the option panel and then saves the options through UserInfoManager.
 */
using UnityEngine;

public class OptionCloseButton : MonoBehaviour {

    public OptionPanel parentPanel;

    void OnClick()
    {
        parentPanel.HidePanel();
        MonoSingleton<UserInfoManager>.instance.OptionSave();
    }
}

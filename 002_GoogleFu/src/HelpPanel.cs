/*
 * Help popup with a set of pages. ShowPanel hides every page, sets the title, plays the popup
 * sound, and activates the panel and its close button. OnHelpIndexClick shows the page numbered by
 * the clicked object's name and loads a localized title for it.
 */
using UnityEngine;

public class HelpPanel : MonoBehaviour {

    public GameObject closeButton;

    public GameObject[] helpTextureList;

    public UILabel titleLabel;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

        public void ShowPanel()
    {
        foreach( GameObject ob in helpTextureList )
        {
            ob.SetActive(false);
        }

        titleLabel.text = "Troll Impact";
        MonoSingleton<SoundManager>.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_POPUP);
        gameObject.SetActive(true);
        closeButton.SetActive(false);
        
        closeButton.SetActive(true);
        
    }
    void InvokeCloseButtonEnable()
    {
        closeButton.SetActive(true);
    }

    public void HidePanel()
    {
        closeButton.SetActive(false);
       gameObject.SetActive(false);
    }

    void InvokeDisable()
    {
        gameObject.SetActive(false);
    }

    public void OnHelpIndexClick( GameObject ob )
    {
        foreach (GameObject item in helpTextureList)
        {
            item.SetActive(false);
        }

        // Object names are 1-based page numbers: the name "1" shows helpTextureList[0] and looks
        // up the key troll_help_title_0. A name that isn't a number makes int.Parse throw.
        int helpindex = int.Parse(ob.name)-1;
        helpTextureList[int.Parse(ob.name) - 1].SetActive(true);

        titleLabel.text = Localization.Get(string.Format("troll_help_title_{0}", helpindex));
    }

}

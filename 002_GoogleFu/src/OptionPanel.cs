/*
 * Options popup. Its left and right buttons cycle the language through english, japan and korea,
 * wrapping around in both directions; each change is stored in UserInfoManager and the language
 * sprite is swapped. OnEnable slides the panel in, shows the current language and loads the saved
 * BGM and SE volumes into the sliders. After the slide it fades in a dark backdrop and shows the
 * back button. HidePanel reverses the slide and deactivates the object once it ends.
 */
using UnityEngine;

public class OptionPanel : MonoBehaviour {

    public UISlider bgmslider = null;
    public UISlider effectslider = null;

    public UISprite tweenblack = null;

    public UIButton languageLeftButton = null;
    public UIButton languageRightButton = null;

    public UISprite languageSprite = null;

    public GameObject backButton;
	// Use this for initialization
	void Start () {
        // Set replaces any existing onClick delegates instead of adding to them.
        EventDelegate.Set(languageLeftButton.onClick, ChangeLanguagePrevious);

        EventDelegate.Set(languageRightButton.onClick, ChangeLanguageNext);
	}

    void ChangeLanguagePrevious()
    {
        // A stored language that isn't recognized falls back to english; the previous direction
        // maps english to korea, japan to english and korea to japan.
        string language = "english";
        switch( MonoSingleton<UserInfoManager>.instance.GetCurrentLanguage() )
        {
            case "english":
            language = "korea";
            break;
            case "japan":
            language = "english";
            break;
            case "korea":
            language = "japan";
            break;
        }
        ChangeLanguage(language);
    }

    void ChangeLanguageNext()
    {
        // Forward order is english, then japan, then korea, then back to english; an unrecognized
        // language also falls back to english.
        string language = "english";
        switch( MonoSingleton<UserInfoManager>.instance.GetCurrentLanguage() )
        {
            case "english":
            language = "japan";
            break;
            case "japan":
            language = "korea";
            break;
            case "korea":
            language = "english";
            break;
        }
        ChangeLanguage(language);
    }

    void ChangeLanguage( string iLanguage )
    {
        switch( iLanguage )
        {
            case "english":
            MonoSingleton<UserInfoManager>.instance.SetLanguage("english");
            languageSprite.spriteName = "troll__0022_English";
            break;
            case "japan":
            MonoSingleton<UserInfoManager>.instance.SetLanguage("japan");
            languageSprite.spriteName = "troll__0022_Japanese";
            break;
            case "korea":
            MonoSingleton<UserInfoManager>.instance.SetLanguage("korea");
            languageSprite.spriteName = "troll__0022_Korean";
            break;
        }
        languageSprite.MakePixelPerfect();
        // MakePixelPerfect resets the sprite to its native size, so the 80% scale must come after
        // it or it would be undone.
        languageSprite.transform.localScale = languageSprite.transform.localScale * 0.8f;
    }
	// Update is called once per frame
	void Update () {
	    
	}

    void OnEnable()
    {
        GetComponent<TweenPosition>().Play();
        switch (MonoSingleton<UserInfoManager>.instance.GetCurrentLanguage())
        {
            case "english":
            languageSprite.spriteName = "troll__0022_English";
                break;
            case "japan":
            languageSprite.spriteName = "troll__0022_Japanese";
                break;
            case "korea":
            languageSprite.spriteName = "troll__0022_Korean";
                break;
        }
        languageSprite.MakePixelPerfect();
        languageSprite.transform.localScale = languageSprite.transform.localScale * 0.8f;

        // The sliders are reloaded from the stored volumes each time the panel opens.
        bgmslider.value = MonoSingleton<UserInfoManager>.instance.BGM_VOLUME;
        effectslider.value = MonoSingleton<UserInfoManager>.instance.SE_VOLUME;

        // The backdrop stays transparent during the slide; InvokeBlackAlpha fades it in once the
        // tween duration has passed.
        tweenblack.alpha = 0;
        Invoke("InvokeBlackAlpha", GetComponent<TweenPosition>().duration);

        MonoSingleton<SoundManager>.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_POPUP);
    }

    void InvokeBlackAlpha()
    {
        backButton.SetActive(true);
        UITweener.Begin < TweenAlpha>(tweenblack.gameObject, 0.3f);
    }
    public void HidePanel()
    {
        // The backdrop clears at once, unlike the fade used on open.
        tweenblack.alpha = 0;
        GetComponent<TweenPosition>().Play(false);
        backButton.SetActive(false);
        // As in OnEnable, the delay equals the tween duration, so the slide finishes before
        // deactivation.
        Invoke("InvokeDisable", GetComponent<TweenPosition>().duration);
    }

    void InvokeDisable()
    {
        gameObject.SetActive(false);
    }

}

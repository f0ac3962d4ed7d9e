/*
 * Builds a scrolling credits list and runs the panel's show and hide animations. On Start it picks
 * a credits text resource by the current language, creates one label per line under the parent
 * transform, and then has the wrap content sort them. Update then scrolls the view upward at a
 * steady rate. ShowPanel and HidePanel play a position tween and use delayed Invoke calls, so the
 * close button appears only after the tween and the object is deactivated only once the reverse
 * tween ends.
 */
using UnityEngine;
using System.IO;

public class CreditPanel : MonoBehaviour {

    public GameObject creditTextPrefab;
    public Transform creditParentTransform;
    
    public UIWrapContent wrapContent;
    public UIScrollView uiscrollview;
    public GameObject closeButton;
	// Use this for initialization
	void Start () {

        // Japanese credits are the fallback when the stored language is none of the three listed.
        string creditFile = "Text/credits_jp";

        switch (MonoSingleton<UserInfoManager>.instance.GetCurrentLanguage())
        {
            case "english":
                creditFile = "Text/credits_eng";
                break;
            case "japan":
                creditFile = "Text/credits_jp";
                break;
            case "korea":
                creditFile = "Text/credits_kr";
                break;
        }

        TextAsset textAsset = Resources.Load(creditFile) as TextAsset;    // textAssetを取得

        Stream stream = new MemoryStream(textAsset.bytes);  // バイト配列をMemoryStreamに変換

        int counter = 0;
        using (System.IO.StreamReader reader = new StreamReader(stream)) // MemoryStreamをStreamReaderに変換
        {
            string line;
            // Read file line by line
            while ((line = reader.ReadLine()) != null)
            {
                GameObject ob = Instantiate(creditTextPrefab) as GameObject;
                ob.transform.parent = creditParentTransform;
                ob.transform.localScale = Vector3.one;
                ob.transform.localPosition = Vector3.zero;
                // Zero-padded names make alphabetical order equal line order, which the sort at
                // the end relies on. For example, counter 7 gives "text 007", which sorts before
                // "text 010"; an unpadded "text 7" would sort after "text 10".
                ob.name = string.Format("text {0:000}", counter);
                ob.GetComponent<UILabel>().text = line;
                counter++;
            }

        }
        wrapContent.SortAlphabetically();
	}
	
	// Update is called once per frame
	void Update () {
        // Scrolls 10 units per second, whatever the frame rate.
        uiscrollview.MoveRelative(Vector3.up * Time.deltaTime * 10f);
	}

    public void ShowPanel()
    {
        MonoSingleton<SoundManager>.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_POPUP);
        gameObject.SetActive(true);
        UITweener.Begin<TweenPosition>(gameObject, 0.5f);
        closeButton.SetActive(false);

        // The delay equals the 0.5 s tween, so the button cannot be pressed mid-animation.
        Invoke("InvokeCloseButtonEnable", 0.5f);
    }
    void InvokeCloseButtonEnable()
    {
        closeButton.SetActive(true);
    }

    public void HidePanel()
    {
        GetComponent<TweenPosition>().Play(false);
        closeButton.SetActive(false);
        // Deactivation waits for the reverse tween's duration; deactivating earlier would cut the
        // animation off.
        Invoke("InvokeDisable", GetComponent<TweenPosition>().duration);
    }

    void InvokeDisable()
    {
        gameObject.SetActive(false);
    }
}

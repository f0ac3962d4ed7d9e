/*
 * One tappable item in the daily bonus panel. A click marks it opened, plays a sound, launches the
 * jump object along a path built from jumpViewportX, and has the parent panel disable all its
 * items so only one pick counts. Chained Invoke calls then shake the item after 2 s. One second
 * later they swap its sprite and grant a random coin reward. The whole panel is destroyed 5 s
 * after the shake starts.
 */
using UnityEngine;

public class DailyItem : MonoBehaviour {

    public DailyPanel parentPanel;
    bool bOpen = false;
    bool bDisable = false;

    public GameObject rewardOb;

    public JumpPathHandler jumpOb;

    public ScreenPathCreator pathOb;

    public float jumpViewportX;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    /// <summary>
    /// Only sets the opened flag; later calls do nothing.
    /// </summary>
    public void Open(bool giveItem = false)
    {
        if( bOpen )
        {
            return;
        }
        bOpen = true;
    }

    public bool IsOpend()
    {
        return bOpen;
    }

    void OnClick()
    {
        // Opened or disabled items ignore clicks; bOpen is set before DontClick also disables this
        // item.
        if( bOpen || bDisable )
        {
            return;
        }
        bOpen = true;
        MonoSingleton<SoundManager>.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_DAILY_DESTROY);
        jumpOb.gameObject.SetActive(true);
        pathOb.SetPath(jumpViewportX);
        jumpOb.Play(pathOb.pathlist);

        parentPanel.DontClick();
        
        Invoke("InvokeStart", 2.0f);
    }

    void InvokeStart()
    {
        Invoke("InvokeDestoroy", 5.0f);
        iTween.ShakePosition(gameObject, new Vector3(0.1f, 0.1f, 0.1f), 0.5f);
        Invoke("InvokeShakeComplete", 1.0f);
    }

    void InvokeShakeComplete()
    {
        transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "troll_brokentower";
        transform.FindChild("Sprite").GetComponent<UISprite>().MakePixelPerfect();
        // The int overload excludes 100, so roll is 0–99: 91–99 (9 values) gives 1000, 61–90 (30
        // values) gives 500, and 0–60 (61 values) gives 150.
        int roll = Random.Range(0, 100);
        int money = 150;
        if( roll > 90 )
        {
            money = 1000;
        }
        else if( roll > 60 )
        {
            money = 500;
        }
        else
        {
            money = 150;
        }

        rewardOb.SetActive(true);
        rewardOb.transform.FindChild("Label").GetComponent<UILabel>().text = money.ToString();

        MonoSingleton<UserInfoManager>.instance.AddUserCoin(money);

        OpenAnimationStart();
    }

    public void DisableButton()
    {
        bDisable = true;
    }

    void InvokeDestoroy()
    {
        // Destroying the parent panel removes this item along with it.
        Destroy(parentPanel.gameObject);
    }
    void OpenAnimationStart()
    {
        // The sprite starts fully transparent so the one-second tween fades it in to opaque white.
        transform.FindChild("Sprite").GetComponent<UIWidget>().color = new Color(1.0f, 1.0f, 1.0f, 0);
        TweenColor.Begin(transform.FindChild("Sprite").gameObject, 1.0f, Color.white);
    }
}

/*
 * Shows a web view over a margin-inset area of the screen for the URL set earlier, and hides ads
 * while it is open. Terminate removes it, and disabling the panel calls Terminate. SetUrl has to
 * come before SetWebViewObject, because LoadURL reads mUrl.
 */
using UnityEngine;

public class WebviewPanel : MonoBehaviour
{
  private bool mIsShowing;
  private string mUrl;
  private WebViewObject mWebViewObject;

  public void SetUrl(string iUrl)
  {
    mUrl = iUrl;
  }

  public void SetWebViewObject()
  {
    mIsShowing = true;

    float sWidth  = 620.0f;
    float sHeight = 1024.0f;
    // Margins are scaled from a 620x1024 reference. Example: a screen width of 1240 gives a left
    // margin of 320 and a right margin of 280.
    int inOffsetL = (int)(( 160.0f) * ((float)Screen.width / sWidth));
    int inOffsetR = (int)(( 140.0f) * ((float)Screen.width / sWidth));
    int inOffsetT = (int)(( 370.0f) * ((float)Screen.height / sHeight));
    int inOffsetB = (int)(( 290.0f) * ((float)Screen.height / sHeight));

    try
    {
      Debug.LogError ("### Create gameobject of WebViewObject. mUrl=" + mUrl);
      mWebViewObject = new GameObject("WebViewObject").AddComponent<WebViewObject>();
      mWebViewObject.Init(null);
      mWebViewObject.LoadURL(mUrl);
      mWebViewObject.SetMargins(inOffsetL, inOffsetT, inOffsetR, inOffsetB);
      mWebViewObject.SetVisibility(true);
      // Ads are hidden only once every step above has succeeded. A failure jumps to the catch,
      // which tears down whatever was created.
      ST_Singleton<Game>.GetInstance().SetHideAds(true);
    }
    catch
    {
      Debug.LogError ("### Can't create gameobject of WebViewObject.");
      Terminate ();
    }
  }

  public void Terminate()
  {
    try
    {
      // Ads are shown again only when a web view existed to remove.
      if(mWebViewObject != null)
      {
        mWebViewObject.SetVisibility(false);
        Destroy(mWebViewObject.gameObject);
        ST_Singleton<Game>.GetInstance().SetHideAds(false);
      }
    }
    catch{}

    // The flag is cleared even if teardown throws, since the empty catch swallows the error.
    mIsShowing = false;
  }

  public bool IsShowing()
  {
    return mIsShowing;
  }

	void Awake ()
  {
    mWebViewObject = null;
	}

  // Use this for initialization
  void Start()
  {
  }

  // Update is called once per frame
  void Update()
  {
  }

  void OnDisable ()
  {
    Terminate ();
  }
}

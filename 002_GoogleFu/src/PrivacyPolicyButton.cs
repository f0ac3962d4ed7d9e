/*
 * Opens the privacy policy in the web view panel. The page is japanese.html when the language is
 * Japanese and english.html otherwise. The panel is activated, and half a second later the web
 * view object is set up if it isn't already showing. OnClose cancels that pending call, terminates
 * the web view and hides the panel.
 */
using UnityEngine;


public class PrivacyPolicyButton : MonoBehaviour {

    public WebviewPanel mWebviewPanel;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick () {
         string url = "http://www.studio-site.example/privacy-policies/";
         url += MonoSingleton<UserInfoManager>.instance.GetCurrentLanguage() == "japan" ? "japanese.html" : "english.html";

         mWebviewPanel.SetUrl(url);
       
        mWebviewPanel.gameObject.SetActive(true);

        Invoke("ShowPrivacyPolicyPanel", .5f);
       
	}

    void ShowPrivacyPolicyPanel()
    {
        if( mWebviewPanel != null && !mWebviewPanel.IsShowing() )
        {
            mWebviewPanel.SetWebViewObject();
        }
    }
    public void OnClose()
    {
        // A web view not yet created is not created after the close.
        CancelInvoke("ShowPrivacyPolicyPanel");
        mWebviewPanel.Terminate();
        mWebviewPanel.gameObject.SetActive(false);

      
    }
}

using UnityEngine;

/// <summary>
/// Loads sceneName through LoadAsyncLevel when clicked (through the full-screen ad scene when
/// showInterstitialAds is set); one click only, and SetClick(true) locks it.
/// </summary>
public class NextSceneButton : MonoBehaviour {

	public string sceneName;
	public bool showInterstitialAds;

	bool bClick = false;

	public void SetClick(bool b)
	{
		bClick = b;
	}

	void OnClick()
	{
		if(bClick)
			return;

		bClick = true;
		MonoSingleton<LoadAsyncLevel>.instance.Load(sceneName, showInterstitialAds);
	}
}

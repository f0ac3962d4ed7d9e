// Stand-in for the device side: the game's Java activity for ads and the store review page.
using UnityEngine;

public class UnityPlayerNativeActivity
{
	public static UnityPlayerNativeActivity sInstance = new UnityPlayerNativeActivity();

	public bool BannerShown { get; private set; }

	public void InitializeBanner() { BannerShown = true; Debug.Log("[device] ads: banner shown"); }
	public void TerminateBanner() { BannerShown = false; Debug.Log("[device] ads: banner hidden"); }
	public void OpenReview() { Debug.Log("[device] ads: store review page opened"); }

	public void ShowFullScreenAds()
	{
		Debug.Log("[device] ads: full-screen ad shown and closed");
		UnityPlayer.UnitySendMessage("Native", "OnFinishFullScreenAds", "");
	}
}

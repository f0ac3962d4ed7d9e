/*
 * On Start, a coroutine fades the screen, shows a full-screen ad through Native and waits frame by
 * frame until the ad is no longer showing. It then loads the nextScene scene through
 * LoadAsyncLevel. mIsLoading keeps Start from launching the coroutine while a load is already
 * running.
 */
using UnityEngine;
using System.Collections;

public class LoadInterstitial : MonoBehaviour {

    public string nextScene = "Lobby";
    bool mIsLoading = false;
    
    void Awake(){

    }
    
    void Start () {
        if(!mIsLoading){
            StartCoroutine( "ShowInterstitialAds" );
        }
    }
    
    // Update is called once per frame
    void Update () {
        
    }
    
    IEnumerator ShowInterstitialAds()
    {
        mIsLoading = true;
        MonoSingleton<ScreenColor>.instance.FadeIn(Color.black, 1.5f, this.gameObject);
        Native.ShowFullScreenAds();
        
        while(Native.IsFullScreenAds()){
            yield return null;
        }
        
        MonoSingleton<LoadAsyncLevel>.instance.Load( nextScene );
        
        mIsLoading = false;
    }
}

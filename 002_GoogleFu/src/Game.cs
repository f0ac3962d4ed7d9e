using UnityEngine;

public class Game : ST_Singleton<Game>
{
    private bool mIsHideAds;
    private bool mIsRecording;

    public void SetHideAds(bool iIs)     { mIsHideAds = iIs; UpdateAds(); }
    public bool IsRecording()            { return mIsRecording; }
    public void SetRecording(bool iIs)   { mIsRecording = iIs; }

    /// <summary>
    /// The banner is hidden while ads are hidden or a full-screen ad is up, and shown otherwise.
    /// </summary>
    public void UpdateAds()
    {
        if (mIsHideAds || Native.IsFullScreenAds())   Native.TerminateBanner();
        else                                          Native.InitializeBanner();
    }

    protected override void Initialize()
    {
        mIsHideAds = false;
        mIsRecording = false;
    }
}

/*
 * Sets up the lobby on Start: clears the first-start flag, shows the daily bonus panel when a
 * bonus is due, starts the lobby music and initializes the banner ad.
 */
using UnityEngine;


public class LobbyMainPanel : MonoBehaviour {

    public DailyPanel dailyPanel;

	// Use this for initialization
    void Start()
    {
        if (MonoSingleton<UserInfoManager>.instance.IsFirstStart())
        {
            MonoSingleton<UserInfoManager>.instance.SetFirstStartEnd();
        }
        if( MonoSingleton<UserInfoManager>.instance.IsDailyBonus() )
        {
            dailyPanel.ShowPanel();
        }

        MonoSingleton<SoundManager>.instance.PlayBGM(SoundManager.BGM_SOUND_TYPE.BGM_LOBBY);

        Native.InitializeBanner();
    }
	// Update is called once per frame
	void Update () {
	    
	}
}

/*
 * Whenever the attached slider changes, writes its value into UserInfoManager as the BGM or SE
 * volume, according to type. Add keeps any onChange delegates that are already registered.
 */
using UnityEngine;

public class SoundVolumeSlider : MonoBehaviour {

    public enum TYPE
    {
        BGM,
        SE,

    }

    public TYPE type;

	// Use this for initialization
	void Start () {
        EventDelegate.Add(GetComponent<UISlider>().onChange, OnChangeValue);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnChangeValue()
    {
        // UIProgressBar.current is the slider that raised the event, and it is only set during the
        // callback.
        Debug.Log( UIProgressBar.current.value );
        switch( type )
        {
            case TYPE.BGM:
            MonoSingleton<UserInfoManager>.instance.BGM_VOLUME = UIProgressBar.current.value;
            break;

            case TYPE.SE:
            MonoSingleton<UserInfoManager>.instance.SE_VOLUME = UIProgressBar.current.value;
            break;
        }
    }
}

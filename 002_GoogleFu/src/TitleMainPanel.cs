/*
 * Starts the title background music when the title panel starts.
 */
using UnityEngine;

public class TitleMainPanel : MonoBehaviour 
{
	void Start () 
	{
		MonoSingleton<SoundManager>.instance.PlayBGM(SoundManager.BGM_SOUND_TYPE.BGM_TITLE);
	}
	
	void Update () 
	{
	
	}

}

using UnityEngine;

public class TitleStartButton : MonoBehaviour 
{
	void Start () 
	{
	}

	void OnClick()
	{
		// tutorial flag initialize.
		if(!(MonoSingleton<UserInfoManager>.instance.IsIngameTutorialComplete()))
		{
			MonoSingleton<GlobalDataManager>.instance.SetTutorial(true);
		}
		
		// if player first play game then GameScene, not then lobby.
		if(MonoSingleton<GlobalDataManager>.instance.IsTutorial())
		{
			Debug.Log("game");
			MonoSingleton<LoadAsyncLevel>.instance.Load("GameScene");
		}
		else
		{
			MonoSingleton<LoadAsyncLevel>.instance.Load("Lobby");
		}
	}
}

using UnityEngine;

/// <summary>
/// Loads sceneName through LoadAsyncLevel when clicked; one click only, and SetClick(true) locks it.
/// </summary>
public class NextSceneButton : MonoBehaviour {

	public string sceneName;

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
		MonoSingleton<LoadAsyncLevel>.instance.Load(sceneName);
	}
}

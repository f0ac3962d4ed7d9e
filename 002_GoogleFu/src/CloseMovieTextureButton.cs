/*
 * On click, hides the preview movie camera and movie UI through the scene manager's
 * StopMovieTexture.
 */
using UnityEngine;

public class CloseMovieTextureButton : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick()
	{
		MonoSingleton<SkillEquipSceneManager>.instance.StopMovieTexture ();
	}
}

/*
 * Whenever the panel is enabled, plays the popup sound and starts the preview movie for the
 * scene's selected skill.
 */
using UnityEngine;

public class PreviewPanel : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable () {
		MonoSingleton<SoundManager>.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_POPUP);

		MonoSingleton<SkillEquipSceneManager>.instance.PlayMovieTexture (MonoSingleton<SkillEquipSceneManager>.instance.GetSelectSkill ());
	}
}

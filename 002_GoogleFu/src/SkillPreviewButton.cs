/*
 * Preview button for one skill: shows the selected sprite while its skillIndex is the scene's
 * selected skill, and opens the preview movie when clicked.
 */
using UnityEngine;
using static GoogleFu.skill_upgrade;

public class SkillPreviewButton : MonoBehaviour {
	public rowIds skillIndex;
	private UISprite icon;
	private bool bBlueIcon;

	// Use this for initialization
	void Start () {
		icon = transform.FindChild ("Sprite").GetComponent<UISprite> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (SkillEquipSceneManager.instance.GetSelectSkill () != skillIndex) {
			ResetIcon();
		}
		else {
			BlueIcon();
		}
	}

	/// <summary>
	/// bBlueIcon keeps the sprite name from being reassigned every frame.
	/// </summary>
	public void ResetIcon() {
		if (bBlueIcon == false) return;

		GetComponent<UISprite> ().spriteName = "skill_background";
		bBlueIcon = false;
	}
	
	public void BlueIcon() {
		if (bBlueIcon == true) return;
		
		GetComponent<UISprite>().spriteName = "troll_skill_button_selected";
		bBlueIcon = true;
	}

	void OnClick() {
		MonoSingleton<SkillEquipSceneManager>.instance.PlayMovieTexture (skillIndex);
	}
}

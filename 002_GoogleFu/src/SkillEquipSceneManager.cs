/*
 * Scene-wide singleton for the skill equip screen. It holds the selected skill, shows and hides
 * the preview movie camera and UI together, spawns the effect at the troll, and finds slots and
 * drag items.
 */
using UnityEngine;
using static GoogleFu.skill_upgrade;

public class SkillEquipSceneManager : MonoSingleton<SkillEquipSceneManager> {
	public GameObject movieCameraObject;
	public GameObject movieTextureUI;
	public SkillSlot[] skillSlotObject;
	public SkillDragItem[] skillDragItemObject;
	public rowIds selectSkill;
	public GameObject trollObject;
	public GameObject effectPrefab;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// The index is not used; both movie objects are simply shown.
	/// </summary>
	public void PlayMovieTexture(rowIds _index) {
		movieCameraObject.SetActive (true);
		movieTextureUI.SetActive (true);
	}


	public rowIds GetSelectSkill() {
		return selectSkill;
	}

	public void SetSelectSkill(rowIds skill) {
		selectSkill = skill;
	}

	public void TrollEffect() {
		// Spawns effectPrefab at the troll's position with no rotation.
		Instantiate (effectPrefab,MonoSingleton<SkillEquipSceneManager>.instance.trollObject.transform.position,Quaternion.identity);
	}

	public void StopMovieTexture() {
		movieCameraObject.SetActive (false);
		movieTextureUI.SetActive (false);
	}

	public SkillSlot GetSkillSlot(int index) {
		// An index outside skillSlotObject throws IndexOutOfRangeException.
		return skillSlotObject [index];
	}

	/// <summary>
	/// Linear search by skillIndex; returns the first match, or null if none.
	/// </summary>
	public SkillDragItem GetSkillDragItem(rowIds index) {
		foreach (SkillDragItem sd in skillDragItemObject) {
			if(sd.skillIndex == index) {
				return sd;
			}
		}
		return null;
	}
}

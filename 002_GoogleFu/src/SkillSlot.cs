using UnityEngine;

// Skill Slot is tracking child item.
public class SkillSlot : MonoBehaviour 
{
	// Slot Number
	public int slotNumber;

	// Child SkillObject
	GameObject skillObject;

	// bted is destroy on starting.
	bool bDestroySkill;

	// skill effect object prefab.
	public GameObject effectPrefab;

	void Start()
	{
		Debug.Log("start");
		// if equip skill is exist.
		if(MonoSingleton<UserInfoManager>.instance.GetEquipSkill(slotNumber) != GoogleFu.skill_upgrade.rowIds.none)
		{

			Debug.Log("dz");
			// get Skill origin data.
			GameObject originalSkill = MonoSingleton<SkillEquipSceneManager>.instance.GetSkillDragItem(MonoSingleton<UserInfoManager>.instance.GetEquipSkill(slotNumber)).gameObject;
			// The clone is a display copy of the list item, so the list entry itself stays where
			// it is.
			GameObject clone = Instantiate(originalSkill) as GameObject;

			// skill setting
			clone.GetComponent<SkillDragItem>().EquipItemSetting();
			// The clone is parented to this slot; SetSkill later destroys it because bDestroySkill
			// marks it as a display copy.
			clone.transform.parent = transform;
			clone.transform.localPosition = Vector3.zero;
			clone.transform.localScale = Vector3.one;
			// The collider is turned off so the copy cannot be dragged out of the slot.
			clone.collider.enabled = false;
			skillObject = clone;

			// this skill is 'origin skill', destroy on next update.
			bDestroySkill = true;
		}
	}

	// Show skill call on UserInfomanager on/off.
	public void UpdateItem()
	{
		if(skillObject == null) return;

		skillObject.GetComponent<SkillDragItem>().UpdateItem();
	}

	// set skill on the slot.
	public void SetSkill(GameObject _skillObject)
	{
		// already set skill on this slot, 
		if(skillObject != null)
		{
			// destroy origin skill.
			if(bDestroySkill)
			{
				// A display copy is destroyed, while a dragged list item is sent back to its list
				// so it is never lost.
				Destroy(skillObject);
				bDestroySkill = false;
			}
			// dragdrop, return to parent list
			else
			{
				skillObject.GetComponent<SkillDragItem>().ReturnToBase();
			}
		}

		// Only the parent and position are reset here; the scale of the dropped item is kept.
		_skillObject.transform.parent = transform;
		_skillObject.transform.localPosition = Vector3.zero;
		skillObject = _skillObject;

		// set skill changed.
		MonoSingleton<UserInfoManager>.instance.SetEquipSkill(slotNumber, skillObject.GetComponent<SkillDragItem>().skillIndex);


		MonoSingleton<SkillEquipSceneManager>.instance.TrollEffect();

		// play sound.
		MonoSingleton<SoundManager>.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_SKILLINSERT);
	}

	// check slot is empty
	public bool IsEmpty()
	{
		if(skillObject != null)
		{
			return false;
		}
		return true;
	}

	// click skill on the slot
	void OnPress(bool bpress)
	{
		Debug.Log("press");
		// Pressing a filled slot empties it and writes none to the equip data; pressing an empty
		// slot does nothing.
		if(bpress && skillObject != null)
		{
			// destory temp skill.
			if(bDestroySkill)
			{
				bDestroySkill = false;
				Destroy(skillObject);
			}
			// change List sibiing.
			else
			{
				skillObject.GetComponent<SkillDragItem>().ReturnToBase();
			}
			
			// reset skill.
			skillObject = null;
			
			// delete skill in saveData.
			MonoSingleton<UserInfoManager>.instance.SetEquipSkill(slotNumber, GoogleFu.skill_upgrade.rowIds.none);
		}
	}
}

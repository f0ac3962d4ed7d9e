/*
 * Detail panel of the skill screen. Start collects the buttons in both grids and shows the opening
 * description. SetClickItem records the pressed drag item as the selected skill, passes it to the
 * scene manager and refreshes the panel. UpdateItem redraws the item, the slot, price and
 * description, and chooses between the upgrade and unlock buttons.
 */
using UnityEngine;
using System.Collections.Generic;

using static GoogleFu.skill_upgrade;

public class SkillMainPanel : MonoBehaviour {
	public UILabel descLabel;
	public UILabel priceLabel;
	private SkillDragItem oldClickObject;
	private List<UIButton> buttonList;
	public Transform grid1;
	public Transform grid2;
	public GameObject upgradeButton;
	public GameObject unlockButton;
	private rowIds selectSkillIndex;
	public SkillSlot skillSlot;
	// Use this for initialization
	void Start () {

		buttonList = new List<UIButton>();
		for(int i=0;i<grid1.childCount;i++) {
			buttonList.Add(grid1.GetChild(i).GetComponent<UIButton>());
		}

		for(int i=0;i<grid2.childCount;i++) {
			buttonList.Add(grid2.GetChild(i).GetComponent<UIButton>());
		}

		descLabel.text = Localization.Get ("skill_desc_first_message");
		upgradeButton.SetActive (false);
		unlockButton.SetActive (false);

		// GameObject.Find sees only active objects, so previewButton must be active at start or
		// the next line throws.
		GameObject previewButton = GameObject.Find ("previewButton");
		previewButton.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetClickItem(SkillDragItem _ob) {
		// Pressing the same item again does nothing, so its description typewriter is not
		// restarted.
		if (oldClickObject == _ob)
			return;

		oldClickObject = _ob;
		selectSkillIndex = _ob.skillIndex;
		SkillEquipSceneManager.instance.SetSelectSkill (selectSkillIndex);

		UpdateItem ();
	}

	public void UpdateItem () {
		// Needs a prior SetClickItem, since oldClickObject is null until then.
		oldClickObject.UpdateItem ();
		skillSlot.UpdateItem ();
		// Turning the slot off and on again reruns its disable and enable handling.
		skillSlot.gameObject.SetActive (false);
		skillSlot.gameObject.SetActive (true);

		int price = MonoSingleton<SkillManager>.instance.GetPrice (selectSkillIndex);
		// {0:N0} groups thousands, e.g. 12000 shows as 12,000 in an English culture; -1 shows
		// dashes.
		priceLabel.text = price == -1 ? "-----" : string.Format ("{0:N0}", MonoSingleton<SkillManager>.instance.GetPrice (selectSkillIndex));

		descLabel.text = Localization.Get ("skill_desc_" + selectSkillIndex.ToString ());
		descLabel.GetComponent<TypewriterEffect> ().Reset ();

		// Price -1 (maxed) hides both buttons. Otherwise level 0 or less shows unlock, and a
		// higher level shows upgrade.
		if (price == -1) {
			upgradeButton.SetActive (false);
			unlockButton.SetActive (false);
		}
		else {
			if(MonoSingleton<SkillManager>.instance.GetUpgradeCount(selectSkillIndex) <= 0) {
				upgradeButton.SetActive(false);
				unlockButton.SetActive(true);
			}
			else {
				upgradeButton.SetActive(true);
				unlockButton.SetActive(false);
			}
		}
	}

	public SkillDragItem GetSelectItem() {
		return oldClickObject;
	}

	public void ResetItem() {
	}
}

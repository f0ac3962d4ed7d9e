/*
 * Draggable skill icon on the equip screen. Start and UpdateItem read the skill's upgrade level
 * and price from SkillManager to toggle the lock, max and level markers; a price of -1 means
 * maxed. Dropping on an object tagged "DragItem Slot" equips the dragged object there, and any
 * other drop destroys it. Update shows the selected sprite while this skill is the scene's
 * selected skill.
 */
using UnityEngine;

public class SkillDragItem : UIDragDropItem {
	public SkillMainPanel mainPanel;
	public GoogleFu.skill_upgrade.rowIds skillIndex;
	public int limitLevel;
	private UISprite icon;
	private bool bBlueIcon;
	private GameObject lockobject;
	private GameObject maxobject;
	private GameObject levelobject;

	protected override void Start () {
		base.Start ();
		this.lockobject = transform.FindChild ("lock").gameObject;
		this.maxobject = transform.FindChild ("Max").gameObject;
		this.levelobject = transform.FindChild ("Level").gameObject;
		int level = MonoSingleton<SkillManager>.instance.GetUpgradeCount (skillIndex);

		// Locked icons (level 0 or less) are not cloned when dragged.
		if (level <= 0) {
			lockobject.SetActive(true);
			cloneOnDrag = false;
		}
		else {
			lockobject.SetActive(false);
		}


		int price = MonoSingleton<SkillManager>.instance.GetPrice (skillIndex);
		// Price -1 shows the Max marker.
		maxobject.SetActive(price == -1 ? true : false);

		// Example: price -1 hides the level; price 500 with level 2 shows "Lv.2"; level 0 hides
		// it.
		levelobject.SetActive (price == -1 || level <= 0 ? false : true);

		levelobject.GetComponent<UILabel> ().text = string.Format ("Lv.{0}", level);

		icon = transform.FindChild ("Sprite").GetComponent<UISprite> ();

	}

	protected override void OnDragDropRelease (GameObject surface) {
		Debug.Log (surface);

		// On a slot, the slot records this object, which is then reparented and centered there.
		if (surface != null && surface.CompareTag ("DragItem Slot")) {
			surface.GetComponent<SkillSlot>().SetSkill(gameObject);
			transform.parent = surface.transform;
			transform.localPosition = Vector3.zero;
			EquipItemSetting();
		}
		else
		{
			Debug.Log("destory");
			// Any drop off a slot, including onto nothing, destroys the dragged object.
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Restores full alpha after the 0.6 set at drag start and scales the item to 0.94 for the
	/// slot.
	/// </summary>
	public void EquipItemSetting() {
		gameObject.GetComponent<UISprite> ().alpha = 1.0f;
		gameObject.transform.localScale = Vector3.one * 0.94f;
	}

	/// <summary>
	/// Runs the base release with no surface, bypassing this class's slot and destroy handling.
	/// </summary>
	public void ReturnToBase() {
		base.OnDragDropRelease (null);
	}

	protected override void OnDragDropStart()
	{
		// Level 0 blocks the drag: collider and alpha stay unchanged and the base start never
		// runs.
		if (MonoSingleton<SkillManager> .instance.GetUpgradeCount (skillIndex) == 0) {
			return;
		}
		gameObject.GetComponent<BoxCollider> ().enabled = false;
		gameObject.GetComponent<UISprite> ().alpha = 0.6f;
		base.OnDragDropStart();
	}

	/// <summary>
	/// A press, not a release, selects the item on the panel.
	/// </summary>
	void OnPress(bool bPress) {
		if (bPress) {
			mainPanel.ResetItem();
			mainPanel.SetClickItem(this);
		}
	}

	void Update() {
		if (MonoSingleton<SkillEquipSceneManager> .instance.GetSelectSkill () != skillIndex) {
			ResetIcon();
		}
		else {
			BlueIcon();
		}
	}

	/// <summary>
	/// Unlike Start, a positive level turns cloneOnDrag on, so a skill unlocked while on screen
	/// becomes draggable.
	/// </summary>
	public void UpdateItem() {
		int level = MonoSingleton<SkillManager>.instance.GetUpgradeCount (skillIndex);
		
		if (level > 0) {
			lockobject.SetActive(false);
			cloneOnDrag = true;
		}
		else {
			lockobject.SetActive(true);
		}
		
		int price = MonoSingleton<SkillManager>.instance.GetPrice (skillIndex);
		maxobject.SetActive(price == -1 ? true : false);
		
		levelobject.SetActive (price == -1 || level <= 0 ? false : true);
		
		levelobject.GetComponent<UILabel> ().text = string.Format ("Lv.{0}", level);
	}

	/// <summary>
	/// bBlueIcon means the sprite is reassigned only when the selection state changes, not every
	/// frame.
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
}

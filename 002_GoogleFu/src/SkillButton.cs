/*
 * Drives one on-screen skill button for the skill equipped in slot index. Start shows the matching
 * icon and disables the button's collider. Each frame Update works out whether the button can be
 * pressed from the skill type, whether enemies are near, the jump and jump-fall state and the
 * cooldown. It then refills the icon sprite's fillAmount as a cooldown timer. OnClick repeats the
 * same checks, starts the skill with its sound, and resets fillAmount to 0 to restart the
 * cooldown.
 */
using UnityEngine;

public class SkillButton : MonoBehaviour
{
	public Player orc = null;
	public int index = 1;
	/// <summary>
	/// The icon's fillAmount doubles as the cooldown timer, where a value of 1 means ready.
	/// </summary>
	private UISprite coolTimeSprite = null;
	private UIButton uiButton = null;
	private float curTime = 0.0f;
	public GameObject[] skillIconList;
	private BoxCollider boxcollider;
	private UISprite buttonSprite;

	// Use this for initialization
	void Start () {

		foreach(GameObject iconobj in skillIconList){
			if(iconobj != null){
				iconobj.SetActive(false);
			}
		}

		// An empty slot (skill 0) hides the whole button.
		if(MonoSingleton<UserInfoManager>.instance.GetEquipSkill(this.index) == 0){
			gameObject.SetActive(false);
		}
			
		if(MonoSingleton<UserInfoManager>.instance.GetEquipSkill(this.index) != 0){
			// The equipped skill id indexes skillIconList directly, so the list order must follow
			// the skill ids, and slot 0 is not shown.
			skillIconList[(int)MonoSingleton<UserInfoManager>.instance.GetEquipSkill(this.index)].SetActive(true);
			coolTimeSprite = skillIconList[(int)MonoSingleton<UserInfoManager>.instance.GetEquipSkill(this.index)].GetComponent<UISprite>();
		}
		
		uiButton = GetComponent<UIButton>();

		boxcollider = GetComponent<BoxCollider>();
		
		this.buttonSprite = this.transform.FindChild("Background").GetComponent<UISprite>();
		
		// Starts unclickable, and Update enables the collider once the skill is usable.
		this.boxcollider.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {

		// Area skills need enemies near and a full cooldown; other skills need a full cooldown and
		// the player not jumping.
		if(this.IsAroundCheckSkill()){
			if(this.orc.IsEnemyAround() && this.coolTimeSprite.fillAmount >= 1f){
				this.uiButton.SetState(UIButtonColor.State.Normal, true);
				this.boxcollider.enabled = true;
				this.transform.FindChild("Background").GetComponent<UIWidget>().alpha = 1.0f;
				this.coolTimeSprite.alpha = 1f;


			}else{
				this.uiButton.SetState(UIButtonColor.State.Disabled, true);
				this.boxcollider.enabled = false;
				this.coolTimeSprite.alpha = 0.5f;
			}
		}else if(this.coolTimeSprite.fillAmount >= 1f && !MonoSingleton<GameManager>.instance.player.bJump){
			this.uiButton.SetState(UIButtonColor.State.Normal, true);
			this.boxcollider.enabled = true;
			this.transform.FindChild("Background").GetComponent<UIWidget>().alpha = 1.0f;
			this.coolTimeSprite.alpha = 1f;

		}else{
			this.uiButton.SetState(UIButtonColor.State.Disabled, true);
			this.boxcollider.enabled = false;
			this.coolTimeSprite.alpha = 0.5f;
		}



		// For jump-fall this check runs after the general one, so its state wins for that skill.
		if(MonoSingleton<UserInfoManager>.instance.GetEquipSkill(this.index) == GoogleFu.skill_upgrade.rowIds.jump_fall){
			if(this.orc.IsJumpFall() && this.coolTimeSprite.fillAmount >= 1f){
				this.uiButton.SetState(UIButtonColor.State.Normal, true);
				this.transform.FindChild("Background").GetComponent<UIWidget>().alpha = 1.0f;
				this.boxcollider.enabled = true;
			}else{
				this.uiButton.SetState(UIButtonColor.State.Disabled, true);
			}
		}



		//Cooldown time up -> can use sprite.
		if(this.coolTimeSprite == null ||this.coolTimeSprite.fillAmount >= 1f){
			// The spriteName is compared first, so it is only assigned when it actually changes.
			if(this.buttonSprite.spriteName != "troll_skill_button_selected"){
				this.buttonSprite.spriteName = "troll_skill_button_selected";
			}
			return;
		}

		float fillAmount = this.coolTimeSprite.fillAmount;
		// The fill rises 0.2 per second, so a cooldown takes 5 seconds; at deltaTime 0.02 each
		// frame adds 0.004.
		fillAmount+=Time.deltaTime*0.2f;
		
		// Overshoot is clamped to 1 and the ready look is applied in the same frame.
		if(fillAmount > 1f){
			fillAmount = 1f;
			this.coolTimeSprite.alpha = 1f;
			this.coolTimeSprite.fillAmount = fillAmount;
			if(this.buttonSprite.spriteName != "troll_skill_button_selected"){
				this.buttonSprite.spriteName = "troll_skill_button_selected";
			}
		}else{
			this.coolTimeSprite.fillAmount = fillAmount;
			this.coolTimeSprite.alpha = 0.8f;
			if(this.buttonSprite.spriteName != "skill_background"){
				this.buttonSprite.spriteName = "skill_background";
			}
		}
	}

	/// <summary>
	/// Returns true for skills that only act on nearby enemies: pull, poison, wheel wind and
	/// freeze.
	/// </summary>
	private bool IsAroundCheckSkill(){
		
		switch(MonoSingleton<UserInfoManager>.instance.GetEquipSkill(this.index)){
		case GoogleFu.skill_upgrade.rowIds.pull_enemy:
		case GoogleFu.skill_upgrade.rowIds.poison:
		case GoogleFu.skill_upgrade.rowIds.wheel_wind:
		case GoogleFu.skill_upgrade.rowIds.freeze:
			return true;
		default:
			return false;
		}
	}


	/// <summary>
	/// Called for a click on the button, and guarded with the same readiness rules as Update.
	/// </summary>
	void OnClick() {

		if(this.coolTimeSprite.fillAmount < 1f){
			return;
		}

		if(this.IsAroundCheckSkill() && !this.orc.IsEnemyAround()){
			return;
		}

		if(MonoSingleton<UserInfoManager>.instance.GetEquipSkill(this.index) == GoogleFu.skill_upgrade.rowIds.jump_fall){
			if(!this.orc.IsJumpFall()){
				return;
			}
		}
		Debug.Log("click skill "+MonoSingleton<UserInfoManager>.instance.GetEquipSkill(this.index));

		switch(MonoSingleton<UserInfoManager>.instance.GetEquipSkill(this.index)){
		case GoogleFu.skill_upgrade.rowIds.poison:
			this.orc.Poison();
			MonoSingleton<SoundManager>.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_POISON);
			break;
		case GoogleFu.skill_upgrade.rowIds.pull_enemy:
			this.orc.PullEnemy();
			MonoSingleton<SoundManager>.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_GRAVITY);
			break;
		case GoogleFu.skill_upgrade.rowIds.build_object:
			this.orc.CreateObstacle();
			MonoSingleton<SoundManager>.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_BLOCKCREATE);
			break;
		case GoogleFu.skill_upgrade.rowIds.wheel_wind:
			// Wheel wind plays no sound effect here.
			this.orc.WheelWindStart();
			break;
		case GoogleFu.skill_upgrade.rowIds.freeze:
			this.orc.FreezeEnemy();
			MonoSingleton<SoundManager>.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_FREEZE);
			break;
		case GoogleFu.skill_upgrade.rowIds.jump_fall:
			this.orc.JumpFall();
			MonoSingleton<SoundManager>.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_SKILL_LANDING);
			break;
		}
		Debug.Log("1");
		// Resetting the fill restarts the cooldown that Update refills.
		this.coolTimeSprite.fillAmount = 0f;
		Debug.Log("2");
	}
}

/*
 * Drives the player character: holding a touch or the mouse charges a gauge, and releasing it
 * launches a physics jump toward the ground point under the pointer, which deals area damage on
 * landing. Update reads input, fills the gauge and raises bJumpForce; the next FixedUpdate turns
 * that flag into an impulse, and the collision and trigger callbacks then apply damage and fever
 * points and end the jump through GroundLandingSetting. Shared flags (bJump, bFeverMode, bMujuk,
 * bNodamage, bDownAttack) decide damage taken, camera mode and which attacks run, and Invoke
 * timers and coroutines started by name clear them later. Start fetches the equipment and weapon
 * collider, calls Reset, and then starts the auto-attack and enemy-scan loops.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Player : MonoBehaviour
{
	public float force = 5f;		// 속도(힘)
	public bool bJump;				// 점프 여부
	/// <summary>
	/// Raised by Update when the press is released and cleared by the next FixedUpdate, so the jump
	/// impulse is applied during the physics step.
	/// </summary>
	bool bJumpForce;
	public GameObject preditOb;		// 점프할 위치의 오브젝트
	/// <summary>
	/// Screen point where the press was released; FixedUpdate casts its ray from this point.
	/// </summary>
	Vector3 position;				// 마우스 위치값
	
	public UISlider gaugeBar;		// 게이지 바
	/// <summary>
	/// Gauge value at release. It keeps the charge after landing sets gaugeBar back to 0, and it
	/// scales the spin and landing damage.
	/// </summary>
	float oldGuageBarValue;			// 그 전 게이지바 값

	int hp = 100;
	int maxHp = 100;

	Animator anim;					// 애니메이터

	Vector3 targetPosition;			// 목표지점

	public BoxCollider hammer;		// 공격무기

	Vector3 velocityW;
	float maxJumpDistance = 20f;

	bool bReposition;
	float curTime;					// 현재 시간

	/// <summary>
	/// Seconds since the current spin started. A new touch may cancel a spin only once this passes
	/// 1.
	/// </summary>
	float curwheelCancelTime;

	public UISlider hpGaugebar;

	/// <summary>
	/// bUiCheck makes the UI raycast run once per touch. bUiCollision records that the touch began
	/// on NGUI UI, which blocks charging and turning for that touch.
	/// </summary>
	bool bUiCheck;
	bool bUiCollision;

	bool bWheelWind;
	/// <summary>
	/// Set by JumpFall. It stops Update from treating the deliberate mid-air stop as a landing, and
	/// it selects the skill damage on ground contact.
	/// </summary>
	bool bDownAttack;

	public Transform camTargetTransform;
	/// <summary>
	/// Camera target offset saved in Start; OnWheelWindEnd restores it after a spin has moved the
	/// target to the player's centre.
	/// </summary>
	Vector3 camTargetLocalPosition;

	public GameObject rangeObject;

	/// <summary>
	/// Height at takeoff. The drop below it (oldGroundHeight - y) gives a damage bonus of 1 at 0
	/// units, rising to 2 at 15 units or more.
	/// </summary>
	float oldGroundHeight;

	float testRadius;

	MagicElement magicElement;
	public MagicElement.ELEMENT selectElement;

	public GameObject obstacleObject;

	/// <summary>
	/// Radius that CheckAround searches for enemies.
	/// </summary>
	float skillRange = 20f;

	public float poisonDamageTimeStep = 1f;

	int jumpAtk = 30;

	public ParticleSystem jumpReadyEffect;

	public UISlider feverGauge;
	/// <summary>
	/// Fever points from 0 to 100; AddFeverPoint starts fever mode when they reach 100.
	/// </summary>
	float feverValue;
	bool bFeverMode;
	public float feverModeTime = 10f;

	bool bEnemyAround;

	bool bJumpFall;

	public float maxJumpAttackRange = 20f;

	PlayerEquip equipInfo;

	/// <summary>
	/// Last object cracked by CrackExploderObject; the search stops when it meets this object
	/// again.
	/// </summary>
	GameObject oldCrackObject;

	public bool IsJump()
	{
		return bJump;
	}

	/// <summary>
	/// Rebuilds the stats from equipment and one-shot extra items and gives 3 seconds of
	/// invincibility. Example: equipment HP 70 gives maxHp 100, and the HP item raises that to
	/// (int)(100 * 1.2) = 120.
	/// </summary>
	public void Reset()
	{
		// Drops timers still pending from before, such as the fever and invincibility ends; the
		// landing's no-damage window and the poison they would have ended are ended here.
		CancelInvoke();
		bNodamage = false;
		StopCoroutine("PoisonAttack");

		equipInfo = GetComponent<PlayerEquip>();
		maxHp = 30 + equipInfo.GetHP();
		jumpAtk = 10 + equipInfo.GetATK();
		maxJumpDistance = 50 + equipInfo.GetJump();

		// hp is filled before the HP item check, so the 1.2 multiplier there works on the full
		// value.
		hp = maxHp;

		if(MonoSingleton<UserInfoManager>.instance.GetExtraItem(ExtraItemPanel.EXTRAITEM.ITEM_HP))
		{
			maxHp = (int)(hp * 1.2f);
			hp = maxHp;
		}

		if(MonoSingleton<UserInfoManager>.instance.GetExtraItem(ExtraItemPanel.EXTRAITEM.ITEM_POWER))
		{
			jumpAtk += 20;
		}

		if(MonoSingleton<UserInfoManager>.instance.GetExtraItem(ExtraItemPanel.EXTRAITEM.ITEM_JUMP))
		{
			maxJumpDistance += 20f;
		}

		// The extra items are cleared once applied, so each one affects only this run.
		MonoSingleton<UserInfoManager>.instance.ClearExtraItem();

		// Damage ignores every hit until InvokeMujuk runs 3 seconds later.
		bMujuk = true;

		bFeverMode = false;
		feverGauge.value = 0;
		feverValue = 0;

		hpGaugebar.value = 1f;

		Invoke("InvokeMujuk", 3f);

		if(MonoSingleton<GlobalDataManager>.instance.IsTutorial())
		{
			// The tutorial overrides every attack bonus above with a fixed value.
			jumpAtk = 200;
		}

		// On the first call, made from Start, modelRenderer has not been assigned yet and the tint
		// is skipped.
		if(modelRenderer != null)
			modelRenderer.material.color = Color.white;
	}

	bool bMujuk;
	bool bNodamage;

	/// <summary>
	/// Ends a timed invincibility and removes the effect created by ForceMuteki(float).
	/// </summary>
	void InvokeMujuk()
	{
		bMujuk = false;

		if(invincibleEffect != null)
		{
			Destroy(invincibleEffect);
			invincibleEffect = null;
		}
	}

	GameObject invincibleEffect;

	bool bControlLock;
	public void ControlLock(bool enable)
	{
		bControlLock = enable;
	}

	public int GetAtk()
	{
		return jumpAtk;
	}

	Renderer modelRenderer;

	void Start()
	{
		gaugeBar.value = 0;

		anim = gameObject.GetComponent<Animator>();
		
		hpGaugebar.value = 1f;

		camTargetLocalPosition = camTargetTransform.localPosition;

		magicElement = new MagicElement(selectElement);

		equipInfo = GetComponent<PlayerEquip>();
		// The inspector value of hammer is replaced by the collider of the equipped weapon.
		hammer = equipInfo.GetWeaponCollider();
		Reset();

		// Coroutines are started by name so that StopCoroutine("AutoAttack") in the spin methods
		// can halt this one.
		StartCoroutine("AutoAttack");

		StartCoroutine("CheckAround");

		modelRenderer = GetComponent<PlayerEquip>().modelRender;
	}

	/// <summary>
	/// SkillMotion sets "Skill"; clearing it here at the end of the same frame makes it a one-frame
	/// signal.
	/// </summary>
	void LateUpdate()
	{	
		if(anim.GetBool("Skill") == true)
		{
			anim.SetBool("Skill", false);
		}
	}

	void Update()
	{
		if(bWheelWind == false)
		{
			
		}
		else
		{
			curwheelCancelTime += Time.deltaTime;
		}

		// Mouse release takes the same path as a touch that ends: with any charge it flags a jump,
		// otherwise a tap turns the player toward the ground point clicked.
		if(bControlLock == false && Input.GetMouseButtonUp(0) == true && bJump == false)
		{
			if(gaugeBar.value > 0.01f)
			{
				bJumpForce = true;
				jumpReadyEffect.Stop();
				jumpReadyEffect.gameObject.SetActive(false);
			}
			else if(bUiCollision == false)
			{
				// 턴
				gaugeBar.value = 0;

				RaycastHit hit;

				// Only the "ground" layer is hit, so the player turns toward floor points only.
				if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity, 1 << LayerMask.NameToLayer("ground")))
				{
					Vector3 viewDirection = hit.point;

					viewDirection.y = transform.position.y;
					
					transform.LookAt(viewDirection);
				}
			}

			// The charge is stored before anything clears the gauge, because damage is later
			// scaled by this value.
			oldGuageBarValue = gaugeBar.value;

			position = Input.mousePosition;

			rangeObject.SetActive(false);

			// Clearing both flags makes the next press run the UI check again.
			bUiCollision = false;
			bUiCheck = false;

			if(bJumpForce == true)
			{
				MonoSingleton<SoundManager>.instance.StopSeLoop();
			}
		}

		// ----------------------- test code ---
		if(Input.GetKeyUp(KeyCode.C))
		{
			MonoSingleton<GameManager>.instance.SubStageClear(1);	
			anim.SetBool("Jump", true);
			bJump = true;
			MonoSingleton<GameManager>.instance.mainCamera.SetCameraMode(MainCamera.CAMERA_MODE.JUMP_READY);
			
			float flightTime = 2f;
			// The vector is applied as an impulse after multiplying by mass, so the velocity
			// changes by exactly that vector.
			rigidbody.AddForce (Moon.Util.GetTrajectoryVelocity (transform.position, MonoSingleton<GameManager>.instance.GetStartPoint().position, flightTime, Physics.gravity) * rigidbody.mass, ForceMode.Impulse);
		}
		// ------------------------------------
		
		if (bControlLock == false && 0 < Input.touchCount && bJump == false)
		{
			RaycastHit hit;
			
			// The UI test runs only on the first frame of a touch. A touch that starts off the UI
			// shows the range marker and starts the charge sounds.
			if(bUiCheck == false)
			{
				Camera cam = MonoSingleton<GameManager>.instance.uiCamera;
				Ray ray = cam.ScreenPointToRay(Input.GetTouch(0).position);
				
				if(Physics.Raycast(ray, out hit, Mathf.Infinity, 1 << LayerMask.NameToLayer("UI_NGUI")))
				{
					bUiCollision = true;
				}
				else
				{
					bUiCollision = false;
					rangeObject.SetActive(true);

					MonoSingleton<SoundManager>.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_JUMP_READY_START);
					MonoSingleton<SoundManager>.instance.PlaySeLoop(SoundManager.SE_SOUND_TYPE.SE_JUMP_READY_LOOP);
				}

				bUiCheck = true;

				// A touch more than 1 second into a spin stops the tween. The oncomplete callback
				// then never runs, so the end handling is done here.
				if(bWheelWind == true && curwheelCancelTime > 1f)
				{
					iTween.Stop(gameObject);
					// The stopped tween never calls OnWheelWindEnd, so it is called here.
					OnWheelWindEnd();
					hammer.enabled = false;
				}
			}

			if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.GetTouch(0).position), out hit, Mathf.Infinity, 1 << LayerMask.NameToLayer("ground")))
			{
				Vector3 viewDirection = hit.point;

				viewDirection.y = transform.position.y;
			}

			if(bUiCollision == false)
			{
				float oldGauge = gaugeBar.value;

				// Charging adds 0.5 per second, so a full gauge takes 2 seconds; in fever it adds
				// 5.5 per second and fills in about 0.18 seconds.
				gaugeBar.value += Time.deltaTime * 0.5f;

				if(bFeverMode == true)
					gaugeBar.value += Time.deltaTime * 5f;

				anim.SetBool("JumpReady", true);

				// Comparing with the previous frame's value plays the flash and sound once, when
				// the gauge crosses 0.3 and again when it reaches 1.
				if(gaugeBar.value >= 1)
				{
					if(oldGauge < 1f)
					{
						Instantiate(chargeFlashEffectPrefab, transform.position, Quaternion.identity);

						MonoSingleton<SoundManager>.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_CHARGE);
					}
				}
				else if(gaugeBar.value >= 0.3f && oldGauge < 0.3f)
				{
					Instantiate(chargeFlashEffectPrefab, transform.position, Quaternion.identity);

					MonoSingleton<SoundManager>.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_CHARGE);
				}
			}
			
			// Above 0.2 charge the camera switches to jump-ready, except in fever, which keeps its
			// own camera mode.
			if(gaugeBar.value > 0.2f || bFeverMode == true)
			{
				if(bFeverMode == false)
				{
					MonoSingleton<GameManager>.instance.mainCamera.SetCameraMode(MainCamera.CAMERA_MODE.JUMP_READY);
				}
			}
			
			if(gaugeBar.value > 0.5f)
			{
				if(jumpReadyEffect.gameObject.activeSelf == false)
				{
					jumpReadyEffect.gameObject.SetActive(true);
				}
					
				if(jumpReadyEffect.isPlaying == false)
				{
					jumpReadyEffect.Play();
				}
			}
			
			if(gaugeBar.value > 1f)
			{
				gaugeBar.value = 1;
			}
			
			// 손을 홰었을때
			if(Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				if(gaugeBar.value > 0.01f )
				{
					bJumpForce = true;
					jumpReadyEffect.Stop();
					jumpReadyEffect.gameObject.SetActive(false);
				}
				else if(bUiCollision == false)
				{
					// 턴
					gaugeBar.value = 0;
					
					if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.GetTouch(0).position), out hit))
					{
						Vector3 viewDirection = hit.point;

						viewDirection.y = transform.position.y;
						
						transform.LookAt(viewDirection);
					}
				}

				oldGuageBarValue = gaugeBar.value;

				position = Input.GetTouch(0).position;

				rangeObject.SetActive(false);

				bUiCollision = false;
				bUiCheck = false;

				if(bJumpForce == true)
				{
					MonoSingleton<SoundManager>.instance.StopSeLoop();
				}
			}
		}


		if(rangeObject.activeSelf == true)
		{
			// Scales the range marker with the possible jump length. Example: maxJumpDistance 50,
			// gauge 0.6 and player scale 1 give 50 * 0.6 * 0.25 = 7.5.
			rangeObject.transform.localScale = Vector3.one * maxJumpDistance * gaugeBar.value / transform.localScale.x;

			rangeObject.transform.localScale *= 0.25f;
		}


		// A body at rest is treated as landed. The down-attack stop is excluded because it sets
		// the velocity to zero on purpose.
		if(bJump && rigidbody.velocity == Vector3.zero && !bDownAttack)
		{
			bJump = false;
		}
	}

	/// <summary>
	/// Needs the jump_fall skill equipped and the player airborne. It halts the body in the air,
	/// spins it, and after 0.3 seconds InvokeDownAttack drops it.
	/// </summary>
	public void JumpFall()
	{
		if(MonoSingleton<UserInfoManager>.instance.IsEquipSkill(GoogleFu.skill_upgrade.rowIds.jump_fall))
		{
			if(bJump && !bDownAttack)
			{
				Debug.Log("down");
				rigidbody.velocity = Vector3.zero;
				rigidbody.useGravity = false;
				iTween.Stop(gameObject);
				
				iTween.RotateTo(gameObject, iTween.Hash("x", 720, "time", 0.15f, "easetype", iTween.EaseType.linear));
				bDownAttack = true;

				Invoke("InvokeDownAttack", 0.3f);
			}
		}
	}

	void InvokeDownAttack()
	{
		rigidbody.useGravity = true;

		// A downward velocity change of 200 units per second. The ground hit then uses the
		// jump_fall skill's range and damage.
		rigidbody.AddForce(Vector3.down * 200, ForceMode.VelocityChange);
	}

	/// <summary>
	/// Faces the next stage and jumps there in a 2-second arc, using the same mass-scaled impulse
	/// as the charged jump.
	/// </summary>
	public void NextStageJump(Transform nextStagePos)
	{
		Vector3 viewDirection = nextStagePos.position;
		viewDirection.y = transform.position.y;

		transform.LookAt(viewDirection);

		anim.SetBool("Jump", true);
		bJump = true;
		MonoSingleton<GameManager>.instance.mainCamera.SetCameraMode(MainCamera.CAMERA_MODE.JUMP_READY);
		
		float flightTime = 2f;
		rigidbody.AddForce (Moon.Util.GetTrajectoryVelocity (transform.position, nextStagePos.position, flightTime, Physics.gravity) * rigidbody.mass, ForceMode.Impulse);
	}

	public bool IsEnemyAround()
	{
		return bEnemyAround;
	}

	public bool IsJumpFall()
	{
		return bJumpFall;
	}

	/// <summary>
	/// Every 1.5 seconds, while neither charging nor jumping, it turns to the nearest Enemy within
	/// 10 units (measured to the closest point of its bounds), plays the attack and enables the
	/// hammer for 0.5 seconds.
	/// </summary>
	IEnumerator AutoAttack()
	{
		while(true)
		{
			Collider[] colList = Physics.OverlapSphere(gameObject.transform.position, 10f);

			if(anim.GetBool("JumpReady") == false && bJump == false && colList.Length != 0)
			{
				float mindistance = 10000f;
				// Starts as the first collider, which may not be an enemy; the tag check below
				// then skips the attack.
				GameObject approachObject = colList[0].gameObject;

				for(int i=0; i<colList.Length; i++)
				{
					if(colList[i].gameObject.CompareTag("Enemy") == false)
						continue;

					float distance = Vector3.Distance(transform.position, colList[i].ClosestPointOnBounds(transform.position));

					if(distance < mindistance)
					{
						mindistance = distance;
						approachObject = colList[i].gameObject;
					}
				}

				if(bJump == false && approachObject.CompareTag("Enemy") == true)
				{
					Debug.Log(approachObject);

					Vector3 look = approachObject.transform.position;
					look.y = transform.position.y;
					transform.LookAt(look);

					anim.SetTrigger("Attack");

					hammer.enabled = true;
					MonoSingleton<SoundManager>.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_NORMAL_ATTACK);

					Invoke("InvokeDisableHammerCollider", 0.5f);
				}
			}

			yield return new WaitForSeconds(1.5f);
		}
	}

	void InvokeDisableHammerCollider()
	{
		hammer.enabled = false;
	}

	/// <summary>
	/// Every 0.5 seconds it sets bEnemyAround when any Enemy-tagged collider lies within
	/// skillRange.
	/// </summary>
	IEnumerator CheckAround()
	{
		while(true)
		{
			bEnemyAround = false;

			Collider[] colList = Physics.OverlapSphere(gameObject.transform.position, skillRange);
			
			if(colList.Length != 0)
			{
				for(int i=0; i<colList.Length; i++)
				{
					if(colList[i].gameObject.CompareTag("Enemy") == false)
						continue;

					bEnemyAround = true;

					break;
				}
			}

			yield return new WaitForSeconds(0.5f);
		}
	}

	/// <summary>
	/// The effect plays at the spot where the skill was cast, while the damage sphere follows the
	/// player's current position. Each step deals poison damage and sets the POIZON status for 5
	/// seconds, until OnPoisonEnd or Reset stops it.
	/// </summary>
	IEnumerator PoisonAttack()
	{
		Vector3 pos = transform.position;
		
		while(true)
		{
			MonoSingleton<EffectManager>.instance.PlayEffect(EffectManager.EFFECT_INDEX.EFFECT_POISON, pos);
			
			Collider[] colList = Physics.OverlapSphere(gameObject.transform.position, MonoSingleton<SkillManager>.instance.GetRange(GoogleFu.skill_upgrade.rowIds.poison));
			
			if(colList.Length != 0)
			{
				for(int i=0; i<colList.Length; i++)
				{
					if(colList[i].gameObject.CompareTag("Enemy") == true)
					{
						EnemyBase enemy = colList[i].gameObject.GetComponent<EnemyBase>();
						enemy.Damage(MonoSingleton<SkillManager>.instance.GetAtk(GoogleFu.skill_upgrade.rowIds.poison), false, false, false);
						enemy.SetStatus(EnemyBase.STATUS.POIZON, 5f);
					}
				}
			}

			yield return new WaitForSeconds(poisonDamageTimeStep);
		}
	}

	public GameObject rotateActionEffectPrefab;
	public GameObject chargeFlashEffectPrefab;

	/// <summary>
	/// Spins eight full turns in 1 second and hits everything within max(release gauge, 0.5) *
	/// maxJumpAttackRange; example: gauge 0.8 with range 20 gives 16. AutoAttack is paused until
	/// OnWheelWindEnd.
	/// </summary>
	void WheelWind()
	{
		bWheelWind = true;
		
		iTween.Stop(gameObject);
		
		iTween.RotateTo(gameObject, iTween.Hash("y", 360f * 8 + transform.localEulerAngles.y
		                                        , "time", 1f, "oncomplete", "OnWheelWindEnd"));
		
		curwheelCancelTime = 0f;
		camTargetTransform.localPosition = Vector3.zero;

		// In fever, DamageSphere sets oldGuageBarValue to 1 after this radius is already computed.
		DamageSphere(Mathf.Max(oldGuageBarValue, 0.5f) * maxJumpAttackRange, jumpAtk);

		MonoSingleton<SoundManager>.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_SWING);

		Instantiate(rotateActionEffectPrefab, transform.position, Quaternion.identity);

		StopCoroutine("AutoAttack");
	}

	/// <summary>
	/// Same spin, with range and damage from the wheel_wind skill.
	/// </summary>
	void WheelWindBySkill()
	{
		bWheelWind = true;
		
		iTween.Stop(gameObject);
		
		iTween.RotateTo(gameObject, iTween.Hash("y", 360f * 8 + transform.localEulerAngles.y
		                                        , "time", 1f, "oncomplete", "OnWheelWindEnd"));
		
		curwheelCancelTime = 0f;
		camTargetTransform.localPosition = Vector3.zero;

		DamageSphere(MonoSingleton<SkillManager>.instance.GetRange(GoogleFu.skill_upgrade.rowIds.wheel_wind), 
		             MonoSingleton<SkillManager>.instance.GetAtk(GoogleFu.skill_upgrade.rowIds.wheel_wind));

		GameObject effect = Instantiate(rotateActionEffectPrefab, transform.position, Quaternion.identity) as GameObject;;
		// The effect grows by 20% per upgrade; example: 3 upgrades give 1.6 times the prefab
		// scale.
		effect.transform.localScale = effect.transform.localScale + 
			effect.transform.localScale * (MonoSingleton<SkillManager>.instance.GetUpgradeCount(GoogleFu.skill_upgrade.rowIds.wheel_wind) * 0.2f);

		MonoSingleton<SoundManager>.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_SWING);
		MonoSingleton<SoundManager>.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_WHEELATTACK);

		StopCoroutine("AutoAttack");
	}

	public void WheelWindStart()
	{
		WheelWindBySkill();
	}

	/// <summary>
	/// Reached either through the tween's oncomplete or through the touch cancel in Update; both
	/// paths restore the camera and auto-attack.
	/// </summary>
	void OnWheelWindEnd()
	{
		bWheelWind = false;
		camTargetTransform.localPosition = camTargetLocalPosition;

		StartCoroutine("AutoAttack");
	}

	/// <summary>
	/// Poison ticks for about 6 seconds, then OnPoisonEnd stops the coroutine.
	/// </summary>
	public void Poison()
	{
		StartCoroutine("PoisonAttack");
		Invoke("OnPoisonEnd", 6f);

		SkillMotion();
	}

	public void SkillMotion()
	{
		anim.SetBool("Skill", true);
	}

	void OnPoisonEnd()
	{
		StopCoroutine("PoisonAttack");
	}

	public void PullEnemy()
	{
		MonoSingleton<EffectManager>.instance.PlayEffect(EffectManager.EFFECT_INDEX.EFFECT_PULL, transform.position + Vector3.up * 2);

		Collider[] colList = Physics.OverlapSphere(gameObject.transform.position, MonoSingleton<SkillManager>.instance.GetRange(GoogleFu.skill_upgrade.rowIds.pull_enemy));
		
		if(colList.Length != 0)
		{
			for(int i=0; i<colList.Length; i++)
			{
				if(colList[i].gameObject.CompareTag("Enemy") == true)
				{
					// Each enemy in the pull_enemy range is pulled toward the player's current
					// position.
					colList[i].gameObject.GetComponent<EnemyBase>().PullTargetPoint(transform.position, 0.8f);
				}
			}
		}

		SkillMotion();
	}

	/// <summary>
	/// Places an obstacle 10 units ahead. Its scale grows by 20% per upgrade and its hit points
	/// come from the build_object attack value.
	/// </summary>
	public void CreateObstacle()
	{
		Vector3 pos = transform.position + transform.forward * 10f;
		GameObject ob = Instantiate(obstacleObject) as GameObject;
		ob.transform.position = pos;

		ob.transform.localScale = ob.transform.localScale + 
			ob.transform.localScale * (MonoSingleton<SkillManager>.instance.GetUpgradeCount(GoogleFu.skill_upgrade.rowIds.build_object) * 0.2f);

		ob.transform.localEulerAngles = new Vector3(-90, 0, 0);

		ob.GetComponent<BaseConstruction>().maxHp = MonoSingleton<SkillManager>.instance.GetAtk(GoogleFu.skill_upgrade.rowIds.build_object);

		// All rotation and X/Z movement are frozen, so the obstacle can only move vertically.
		ob.rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;
		MonoSingleton<EffectManager>.instance.PlayEffect(EffectManager.EFFECT_INDEX.EFFECT_BUILDOBJECT, pos);

		SkillMotion();
	}

	public void FreezeEnemy()
	{
		MonoSingleton<EffectManager>.instance.PlayEffect(EffectManager.EFFECT_INDEX.EFFECT_FREEZE, transform.position);
		Collider[] colList = Physics.OverlapSphere(gameObject.transform.position, MonoSingleton<SkillManager>.instance.GetRange(GoogleFu.skill_upgrade.rowIds.freeze));
		
		if(colList.Length != 0)
		{
			for(int i=0; i<colList.Length; i++)
			{
				if(colList[i].gameObject.CompareTag("Enemy") == true)
				{
					// Each enemy in the freeze range gets the FREEZE status for 5 seconds.
					colList[i].gameObject.GetComponent<EnemyBase>().SetStatus(EnemyBase.STATUS.FREEZE, 5f);
				}
			}
		}

		SkillMotion();
	}

	void FixedUpdate()
	{
        if (bJumpForce)
        {
			RaycastHit hit;

            if (Physics.Raycast(Camera.main.ScreenPointToRay(position),
                out hit, Mathf.Infinity, 1 << LayerMask.NameToLayer("ground")))
            {
				targetPosition = hit.point;

				iTween.Stop(gameObject);

				oldGroundHeight = transform.position.y;

				Vector3 playerPos = transform.position;
				Vector3 targetPos = hit.point;
				playerPos.y = 0;
				targetPos.y = 0;
				// Fraction of the way to the pointed spot the jump can cover, scaled by charge (at
				// least 0.2) and capped at 1. Example: maxJumpDistance 50 and a target 100 away
				// give 0.5; gauge 0.6 makes it 0.3. A target 20 away gives 2.5 * 0.6 = 1.5, which
				// is capped to 1 so the jump lands on the point.
				float jumpRatio = maxJumpDistance / Vector3.Distance(playerPos, targetPos);
				
				Vector3 newTargetPos = hit.point;
				if(jumpRatio > 1f)
				{
					jumpRatio *= Mathf.Clamp(gaugeBar.value, 0.2f, 1f);

					if(jumpRatio > 1f)
						jumpRatio = 1f;
				}
				else
				{
					jumpRatio *= Mathf.Clamp(gaugeBar.value, 0.2f, 1f);
				}

				// The lerp uses full 3D positions, so the landing height is also interpolated
				// between the player and the hit point.
				newTargetPos = Vector3.Lerp(transform.position, hit.point, jumpRatio);			

				preditOb.SetActive(true);
				preditOb.transform.position = newTargetPos + Vector3.up * 1f;

				if(bFeverMode == true)
				{
					rigidbody.AddForce (Moon.Util.GetTrajectoryVelocity (transform.position, newTargetPos, 0.6f, Physics.gravity) * rigidbody.mass, ForceMode.Impulse);
				}
				else
				{
					// Flight time grows with charge, from 0.7 seconds when empty to 1.45 seconds
					// when full; fever uses a fixed 0.6 seconds.
					rigidbody.AddForce (Moon.Util.GetTrajectoryVelocity (transform.position, newTargetPos, Mathf.Lerp(0.7f, 1.45f, gaugeBar.value), Physics.gravity) * rigidbody.mass, ForceMode.Impulse);
				}

				// Anything crackable near the predicted landing spot starts breaking at takeoff.
				CrackExploderObject(newTargetPos);

				// 회전
				curTime = 0f;
				
				Vector3 viewDirection = hit.point;
				viewDirection.y = transform.position.y;
				transform.LookAt(viewDirection);

				anim.SetBool("Jump", true);
				anim.SetBool("JumpReady", false);

				MonoSingleton<SoundManager>.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_JUMP);

				if(MonoSingleton<UserInfoManager>.instance.IsEquipSkill(GoogleFu.skill_upgrade.rowIds.jump_fall) == true)
				{
					bJumpFall = true;
				}

				if(bFeverMode == false)
				{
					MonoSingleton<GameManager>.instance.mainCamera.SetCameraMode(MainCamera.CAMERA_MODE.JUMP);
					Debug.Log("jumpmode");
				}
			}

			// Set even when the ray misses; Update then clears bJump once the body is at rest.
			bJump = true;
			bJumpForce = false;
		}
		
		if(bJump )
		{
			if(anim.GetBool("Jump") == false)
			{
				anim.SetBool("Jump", true);
			}
		}

		RaycastHit hit2;
		// Falling faster than 1 unit per second with ground or a gimmick within 20 units below
		// ends the jump animation before contact.
		if(rigidbody.velocity.y < -1f && bJump == true 
		   && Physics.Raycast(transform.position, Vector3.down, out hit2, 20f, 1 << LayerMask.NameToLayer("ground") 
		                | 1 << LayerMask.NameToLayer("gimmick")))
		{
			anim.SetBool("Jump", false);
		}
	}

	/// <summary>
	/// Cracks the first Exploder- or Construction-tagged object within 3 units of the landing
	/// point, moving the shared exploder to its centroid. A Construction is retagged as Exploder
	/// first.
	/// </summary>
	void CrackExploderObject(Vector3 point)
	{
		Collider[] colList = Physics.OverlapSphere(point, 3f);
		
		foreach (Collider col in colList)
		{
			if(col.gameObject.CompareTag("Exploder") || col.gameObject.CompareTag("Construction"))
			{
				// Meeting the previously cracked object ends the whole search rather than moving
				// on to the next collider.
				if(oldCrackObject == col.gameObject)
					break;

				Debug.Log("Exploder " + col.gameObject);

				col.gameObject.tag = "Exploder";

				MonoSingleton<GameManager>.instance.exploder.gameObject.SetActive(true);
				
				MonoSingleton<GameManager>.instance.exploder.gameObject.transform.position = ExploderUtils.GetCentroid(col.gameObject);
				MonoSingleton<GameManager>.instance.exploder.Crack();
				
				oldCrackObject = col.gameObject;
				break;
			}
		}
	}
	
	public int GetHp()
	{
		return hp;
	}
	
	/// <summary>
	/// Ignored while airborne, while invincible, and during the 1-second window after landing.
	/// </summary>
	public void Damage( int damage )
	{
		if(bJump == true)
			return;

		if(bMujuk == true)
			return;

		if(bNodamage == true)
			return;

		Debug.Log("orc damage");
		int oldHp = hp;
		
		if(MonoSingleton<GlobalDataManager>.instance.IsTutorial())
		{
			// In the tutorial each hit costs 1 HP whatever the damage, and dropping below 0 sets
			// hp to 1.
			hp--;
			
			if(hp < 0)
				hp = 1;
		}
		else
		{
			hp -= damage;
		}
		
		// The alert fires only when this hit crosses 30%. Example: with maxHp 100, going from 35
		// to 25 fires it; starting at exactly 30 does not.
		if(hp < maxHp * 0.3f && oldHp > maxHp * 0.3f)
		{
			MonoSingleton<SoundManager>.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_ALERT);
			MonoSingleton<GameManager>.instance.ShowWarringSprite();
		}
		
		// Game over only when hp goes below zero; a hit that leaves exactly 0 does not end the
		// game.
		if(hp < 0)
		{
			MonoSingleton<SoundManager>.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_DEAD);
			
			hp = 0;	
			MonoSingleton<GameManager>.instance.GameOver();
		}
		else
		{
			MonoSingleton<SoundManager>.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_DAMAGE);
		}
		
		hpGaugebar.value = (float)hp / (float)maxHp;
		hpGaugebar.foregroundWidget.color = Color.red;
		
		// The model flashes pink and the HP bar red for 0.1 seconds until InvokeResetColor.
		modelRenderer.material.color = new Color(1f, 23f/255f, 115f/255f);
		
		Invoke("InvokeResetColor", 0.1f);
	}
	
	void InvokeResetColor()
	{
		modelRenderer.material.color = Color.white;
		hpGaugebar.foregroundWidget.color = Color.green;
	}

	/// <summary>
	/// An "area" trigger moves the camera one way or the other depending on the sign of the Z
	/// velocity. A "formation" trigger hit while falling deals center damage, scaled by charge (at
	/// least 0.3), the drop bonus and a factor of 2.
	/// </summary>
	void OnTriggerEnter( Collider col )
	{
		if( col.gameObject.layer == LayerMask.NameToLayer("area") )
		{
			if(rigidbody.velocity.z > 0)
			{
				Camera.main.GetComponent<MainCamera>().cameraMove(1);
			}
			else
			{
				Camera.main.GetComponent<MainCamera>().cameraMove(2);
			}
		}
		else if(col.gameObject.layer == LayerMask.NameToLayer("formation"))
		{
			if(bJump)
			{
				if(rigidbody.velocity.y < 0)
				{
					Debug.Log("formation center");
					
					float height = oldGroundHeight - transform.position.y;
					
					// Example: a 7.5-unit drop gives 1 + 0.5 = 1.5. Landing higher than takeoff
					// clamps the bonus to 1.
					float heightBonusValue = 1 + Mathf.InverseLerp(0, 15, height);
					
					col.gameObject.GetComponent<Formation>().
						FormationCenterDamage((int)(jumpAtk * Mathf.Max(oldGuageBarValue, 0.3f) * heightBonusValue * 2f), transform.position);
				}
			}
		}
	}

	void TimeReset()
	{
		Time.timeScale = 1f;
		Debug.Log("timeReset");
	}

	/// <summary>
	/// Ends a jump. Contact while still rising faster than 5 units per second is ignored, so hits
	/// on the way up do not count as a landing.
	/// </summary>
	void GroundLandingSetting()
	{
		if(rigidbody.velocity.y > 5f)
		{
			Debug.Log("not land " + rigidbody.velocity);
			return;
		}

		preditOb.SetActive(false);
		anim.SetBool("Jump", false);
		bJump = false;
		bJumpFall = false;

		if(bFeverMode == false)
		{
			MonoSingleton<GameManager>.instance.mainCamera.SetCameraMode(MainCamera.CAMERA_MODE.FOLLOW);
		}
		
		float gauge = gaugeBar.value;
		
		if(bFeverMode == true)
		{
			// In fever every landing counts as a full charge and gets the large effects.
			gauge = 1f;
		}
		
		if(gauge > 0.5f)
		{
			// Shake size and duration grow with charge. Example: gauge 0.75 shakes by 1.5 on X and
			// Z for 0.2 seconds.
			iTween.ShakePosition(Camera.main.gameObject, new Vector3(gauge * 2f, 0f, gauge * 2f), Mathf.InverseLerp(0.5f, 1f, gauge) * 0.4f);
			
			MonoSingleton<EffectManager>.instance.PlayEffect(EffectManager.EFFECT_INDEX.EFFECT_LAND_BOOM, gameObject.transform.position);

			switch(MonoSingleton<UserInfoManager>.instance.GetEquipSkill(0))
			{
				case GoogleFu.skill_upgrade.rowIds.freeze:
					MonoSingleton<EffectManager>.instance.PlayEffect(EffectManager.EFFECT_INDEX.EFFECT_LAND_ROCKS_FREEZE, gameObject.transform.position);
					break;
				case GoogleFu.skill_upgrade.rowIds.poison:
					MonoSingleton<EffectManager>.instance.PlayEffect(EffectManager.EFFECT_INDEX.EFFECT_LAND_ROCKS_POISON, gameObject.transform.position);
					break;
				default:
					MonoSingleton<EffectManager>.instance.PlayEffect(EffectManager.EFFECT_INDEX.EFFECT_LAND_ROCKS_DEFAULT, gameObject.transform.position);
					break;
			}
		}
		else
		{
			MonoSingleton<EffectManager>.instance.PlayEffect(EffectManager.EFFECT_INDEX.EFFECT_LAND_BOOM_SMALL, gameObject.transform.position);
		}

		if(bDownAttack == true)
		{
			MonoSingleton<EffectManager>.instance.PlayEffect(EffectManager.EFFECT_INDEX.EFFECT_LANDING_IMPACT_SKILL, gameObject.transform.position);
		}
		else
		{
			MonoSingleton<EffectManager>.instance.PlayEffect(EffectManager.EFFECT_INDEX.EFFECT_LANDING_IMPACT, gameObject.transform.position);
		}

		MonoSingleton<EffectManager>.instance.PlayEffect(EffectManager.EFFECT_INDEX.EFFECT_LANDING_ADD, gameObject.transform.position);

		rigidbody.velocity = Vector3.zero;
		gaugeBar.value = 0;
		bDownAttack = false;

		// Damage is ignored for 1 second after landing, until InvokeNoDamageReset.
		bNodamage = true;

		MonoSingleton<SoundManager>.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_DEFAULT_LANDING);

		Invoke("InvokeNoDamageReset", 1f);
	}

	void InvokeNoDamageReset()
	{
		bNodamage = false;
	}

	/// <summary>
	/// Starts fever directly for _time seconds. It cancels any pending fever end, so the new
	/// duration applies. Unlike AddFeverPoint, it does not add to the fever statistics.
	/// </summary>
	public void ForceFeverMode(float _time)
	{
		feverGauge.value = 1;
		feverValue = 100f;
		bFeverMode = true;
		MonoSingleton<GameManager>.instance.mainCamera.SetCameraMode(MainCamera.CAMERA_MODE.FEVER_MODE);
		
		CancelInvoke("InvokeFeverModeReset");
		
		MonoSingleton<GameManager>.instance.ShowFeverMode();
		
		Invoke("InvokeFeverModeReset", _time);
	}

	public void StopFeverMode()
	{
		// The pending end of this fever must not end a later one.
		CancelInvoke("InvokeFeverModeReset");
		bFeverMode = false;
		feverValue = 0;
		feverGauge.value = 0;
		
		if(gaugeBar.value > 0.2f)
		{
			if(bJump == false)
			{
				MonoSingleton<GameManager>.instance.mainCamera.SetCameraMode(MainCamera.CAMERA_MODE.JUMP_READY);
			}
			else
			{
				MonoSingleton<GameManager>.instance.mainCamera.SetCameraMode(MainCamera.CAMERA_MODE.JUMP);
			}
		}
		else
		{
			MonoSingleton<GameManager>.instance.mainCamera.SetCameraMode(MainCamera.CAMERA_MODE.FOLLOW);
		}
		
		MonoSingleton<GameManager>.instance.HideFeverMode();
	}

	/// <summary>
	/// Gives invincibility with no end, because the pending InvokeMujuk is cancelled.
	/// </summary>
	public void ForceMuteki()
	{
		if(invincibleEffect != null)
		{
			Destroy(invincibleEffect);
		}
		
		CancelInvoke("InvokeMujuk");
		bMujuk = true;
	}

	public void ForceMuteki(float time)
	{
		// An earlier end timer and effect are replaced by this grant's.
		ForceMuteki();

		Invoke("InvokeMujuk", time);

		invincibleEffect = MonoSingleton<EffectManager>.instance.PlayEffect(EffectManager.EFFECT_INDEX.EFFECT_INVINCIBLE, transform.position + Vector3.up * 5f);
		invincibleEffect.transform.parent = transform;
		invincibleEffect.transform.localScale = Vector3.one * 300;
		invincibleEffect.transform.localPosition = Vector3.up * 30f;
	}

	public GameObject GetOldCrackObject()
	{
		return oldCrackObject;
	}

	/// <summary>
	/// Only contacts during a jump count. A construction takes the jump attack and ends the jump.
	/// Ground or an obstacle deals splash damage and ends the jump. An enemy hit head-on takes
	/// direct damage and adds 5 fever points.
	/// </summary>
	void OnCollisionEnter (Collision collision) 
	{
		if(bJump == false)
			return;

		Debug.Log(collision.gameObject);

		if(collision.gameObject.CompareTag("Exploder") || collision.gameObject.CompareTag("Construction"))
		{
			Debug.Log("damae base");
			if(collision.gameObject.GetComponent<BaseConstruction>().Damage(GetJumpAttackValue()) == true)
			{
			}

			GroundLandingSetting();
			
			AddFeverPoint(1f);
		}

		if(collision.gameObject.layer == LayerMask.NameToLayer("ground") || collision.gameObject.layer == LayerMask.NameToLayer("obstacle"))
		{
			if(bDownAttack == true)
			{
				DamageSphere(MonoSingleton<SkillManager>.instance.GetRange(GoogleFu.skill_upgrade.rowIds.jump_fall),
				             MonoSingleton<SkillManager>.instance.GetAtk(GoogleFu.skill_upgrade.rowIds.jump_fall));
			}
			else
			{
				// An enemy within 2 units is caught by both spheres, since the wide radius is at
				// least half of maxJumpAttackRange.
				DamageSphere(2f, jumpAtk);
				DamageSphere(Mathf.Max(oldGuageBarValue, 0.5f) * maxJumpAttackRange, jumpAtk);
			}
			
			// Only a hard fall (faster than 20 units per second downward) or a down attack shakes
			// the camera.
			if(rigidbody.velocity.y < -20f || bDownAttack == true)
			{
				iTween.ShakePosition(Camera.main.gameObject, new Vector3(2f, 0f, gaugeBar.value * 2f), 0.4f);

				MonoSingleton<EffectManager>.instance.PlayEffect(EffectManager.EFFECT_INDEX.EFFECT_LAND_BOOM, gameObject.transform.position);
			}

			// 땅에 착지 한 경우
			GroundLandingSetting();
		}
		else if(collision.gameObject.CompareTag("Enemy"))
		{
			collision.gameObject.GetComponent<EnemyBase>().DamageExplosion(GetJumpAttackValue(), transform.position, true, true);
			AddFeverPoint(5f);
		}
	}

	/// <summary>
	/// Ignored during fever. Reaching 100 starts fever for feverModeTime seconds. In the tutorial
	/// the points stop at 95, so fever never starts.
	/// </summary>
	public void AddFeverPoint(float _point)
	{
		if(bFeverMode == true)
			return;

		feverValue += _point;
		
		if(feverValue >= 100f)
		{
			feverValue = 100f;

			if(MonoSingleton<GlobalDataManager>.instance.IsTutorial() == true)
			{
				feverValue = 95f;
			}
			else
			{
				MonoSingleton<StatisticsManager>.instance.AddFeverCount();

				bFeverMode = true;
				MonoSingleton<GameManager>.instance.mainCamera.SetCameraMode(MainCamera.CAMERA_MODE.FEVER_MODE);
				
				MonoSingleton<GameManager>.instance.SystemMessage("Fever Mode", 0);
				
				Invoke("InvokeFeverModeReset", feverModeTime);
				
				Debug.Log("fervermode");
				
				MonoSingleton<GameManager>.instance.ShowFeverMode();
			}
		}

		feverGauge.value = feverValue / 100f;
	}

	/// <summary>
	/// Uses the current gauge (at least 0.5), which still holds the charge until landing resets it.
	/// Example: jumpAtk 30, gauge 0.8 and a 15-unit drop give 30 * 0.8 * 2 * 2 = 96.
	/// </summary>
	int GetJumpAttackValue()
	{
		float height = oldGroundHeight - transform.position.y;
		
		float heightBonusValue = 1 + Mathf.InverseLerp(0, 15, height);

		return (int)(jumpAtk * Mathf.Max(gaugeBar.value, 0.5f) * heightBonusValue * 2f);
	}

	/// <summary>
	/// Heals up to maxHp and hides the low-HP warning whatever the resulting HP.
	/// </summary>
	public void HpRecovery(int plushp)
	{
		hp += plushp;
		
		if(hp > maxHp)
			hp = maxHp;
		
		hpGaugebar.value = (float)hp / (float)maxHp;
		
		MonoSingleton<GameManager>.instance.HideWarringSprite();
	}

	/// <summary>
	/// Ends fever and picks the camera mode from the current charge and jump state.
	/// </summary>
	void InvokeFeverModeReset()
	{
		bFeverMode = false;
		feverValue = 0;
		feverGauge.value = 0;

		MonoSingleton<GameManager>.instance.HideFeverMode();

		if(gaugeBar.value > 0.2f)
		{
			if(bJump == false)
			{
				MonoSingleton<GameManager>.instance.mainCamera.SetCameraMode(MainCamera.CAMERA_MODE.JUMP_READY);
			}
			else
			{
				MonoSingleton<GameManager>.instance.mainCamera.SetCameraMode(MainCamera.CAMERA_MODE.JUMP);
			}
		}
		else
		{
			MonoSingleton<GameManager>.instance.mainCamera.SetCameraMode(MainCamera.CAMERA_MODE.FOLLOW);
		}

		Debug.Log("fever reset ---------------------------");
	}
	
	void InvokeWheelWind()
	{
        WheelWind();
	}

    /// <summary>
    /// Hits every collider in range that has both a rigidbody and an EnemyBase. Enemies within 5
    /// units take double damage. Example: atk 30, release gauge 0.6 and no drop give 36 near and 18
    /// far.
    /// </summary>
    void DamageSphere(float range, int atk)
	{
		float height = oldGroundHeight - transform.position.y;
		float heightBonusValue = 1 + Mathf.InverseLerp(0, 15, height);

		Collider[] colList = Physics.OverlapSphere(transform.position, range);

		if(bFeverMode == true)
		{
			// This stays at 1 after the call, so later hits that use oldGuageBarValue also count
			// as full charge.
			oldGuageBarValue = 1f;
		}

		bool bAttacked = false;
		int attackCount = 0;
		for (int i=0;i<colList.Length;i++)	
		{
			if(colList[i] == null) continue; 

			if(colList[i].rigidbody !=null && colList[i].transform.GetComponent<EnemyBase>() != null)
			{
				if(Vector3.Distance(transform.position, colList[i].transform.position) < 5f)
				{
					colList[i].transform.GetComponent<EnemyBase>().DamageExplosion(
						(int)(atk * Mathf.Max(oldGuageBarValue, 0.3f) * heightBonusValue * 2f), transform.position, false, false);
				}
				else
				{
					colList[i].transform.GetComponent<EnemyBase>().DamageExplosion(
						(int)(atk * Mathf.Max(oldGuageBarValue, 0.3f) * heightBonusValue), transform.position, false, false);
				}
				// Each enemy hit adds 2 fever points. At most three scream sounds play per call,
				// however many enemies are hit.
				AddFeverPoint(2f);
				bAttacked = true;
				if(attackCount < 3)
				{
					MonoSingleton<SoundManager>.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_ENEMY_SCREAM);
				}
				attackCount++;
			}
		}
	}

	/// <summary>
	/// Deals a base 20 damage, scaled by how the player's magic element matches the enemy's.
	/// </summary>
	public void NormalWeaponAttack(EnemyBase enemy)
	{
		// enemy와 palyer의 마법속성에 따라 데미지가 변한다.
		int damage = (int)(20f * magicElement.GetDamageRate(enemy.GetMagicElementType()));

		enemy.Damage(damage, false, true, false);
	}

	void OnDrawGizmos()  
	{
		//체크 원
		Gizmos.color = new Color(1f, 1f, 1f, 0.3f);
		// Draws a 16-unit sphere around the player in the editor.
		Gizmos.DrawSphere(transform.position, 16f);
	}

	void OnDestroy()
	{
		// Stops the looping charge sound so it does not outlive the player.
		MonoSingleton<SoundManager>.instance.StopSeLoop();
		Debug.Log("on destroy troll");
	}
}

/*
 * Enemy AI that walks with its formation until the base camp or the player comes within run range,
 * then chases at double speed and strikes once in attack range. Each strike damages the target,
 * plays the attack clip, pushes the enemy back, and starts a cooldown that OnUpdate counts down
 * before movement resumes. The formation's AI type decides whether the player may be targeted at
 * all.
 */
using UnityEngine;

public class EnemyApproach : EnemyBase 
{
	/// <summary>
	/// Subtracted from the distance to the base camp so attack range is measured from its edge: at
	/// distance 5 and attackRange 2.5, 5 - 3 = 2 is in range.
	/// </summary>
	private const float basecampColliderRadius = 3.0f;

	public Player orc;

	bool bAttack = false;
	float attackCurTime = 0.0f;
	/// <summary>
	/// Cooldown in speed-scaled seconds: with actionSpeed 1.5 it lasts 3.0 / 1.5 = 2 real seconds.
	/// </summary>
	float attackTargetTime = 3.0f;

	public override void OnStart () 
	{
		base.OnStart();

		orc = MonoSingleton<GameManager>.instance.player;
	}
	
	public override void OnUpdate () 
	{
		base.OnUpdate();

		// Damage, stun and freeze suspend both the cooldown and movement.
		if(bDamage || bStun || IsFreeze())
			return;

		if(bAttack == true)
		{
			attackCurTime += Time.deltaTime * actionSpeed;

			if(attackCurTime > attackTargetTime)
			{
				bAttack = false;
				attackCurTime = 0.0f;
			}
		}

		if(!bDamage && !bAttack)
		{
			MoveUpdate();
		}

	}

	
	
	void MoveUpdate()
	{
		if(parentFormation == null || bAttack == true)
			return;

		switch(parentFormation.aiType)
		{
		case Formation.AI_TYPE.AI_BALANCE:
		// AI_ONLY_ORC shares the balance logic, so it also attacks the base camp first.
		case Formation.AI_TYPE.AI_ONLY_ORC:
			AiBalanceUpdate();
			break;
		case Formation.AI_TYPE.AI_ONLY_BASECAMP:
			AiOnlyBaseCampUpdate();
			break;
		}
	}


	void AiBalanceUpdate()
	{
		// The base camp is checked before the player, so it wins whenever both are within run
		// range; this XZ check ignores height, while the player's attack check below uses full 3D
		// distance.
		if(Moon.Util.GetDistanceXZ(MonoSingleton<GameManager>.instance.baseCampPosition.position, transform.position) < runRange)
		{
			if(bAttack == false && Moon.Util.GetDistanceXZ(MonoSingleton<GameManager>.instance.baseCampPosition.position, transform.position) - basecampColliderRadius < attackRange)
			{
				(MonoSingleton<GameManager>.instance.baseCampPosition).GetComponent<BaseCamp>().Damage(atk);
				
				// The attack sound is left out when the hit took the base camp to zero HP or
				// below.
				if((MonoSingleton<GameManager>.instance.baseCampPosition).GetComponent<BaseCamp>().GetHp() <= 0)
				{
					AttackMottion(false);
				}
				else
				{
					AttackMottion();
				}
			}
			else
			{
				MoveTargetUpdate(MonoSingleton<GameManager>.instance.baseCampPosition, moveSpeed*2.0f);
			}
		}
		else if(Moon.Util.GetDistanceXZ(orc.transform.position, transform.position) < runRange)
		{
			if(bAttack == false && Vector3.Distance(orc.transform.position, transform.position) < attackRange)
			{
				orc.Damage(atk);
				if(orc.GetHp() <= 0)
				{
					AttackMottion(false);
				}
				else
				{
					AttackMottion();
				}
			}
			else
			{
				MoveTargetUpdate(orc.transform, moveSpeed*2.0f);
			}
		}
		else
		{
			FormationMoveUpdate();
		}
	}

	void AttackMottion(bool bSound = true)
	{
		// The push is always away from the player, even when the base camp was the target.
		rigidbody.AddForce((transform.position - orc.transform.position).normalized * 5.0f, ForceMode.Impulse);
		
		if(CustomAnimation == null)
		{
			animation.Play(animationAttack);
		}
		else
		{
			CustomAnimation.Play(animationAttack);
		}
		
		if(bSound == true)
			MonoSingleton<SoundManager>.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_ENEMY_ATTACK_SWORD);
		
		bAttack = true;
		
		// Ghost enemies drawn at under half opacity are shown at their original colour while
		// attacking.
		if(index >= GoogleFu.enemy_index.rowIds.ghost_level1 && index <= GoogleFu.enemy_index.rowIds.ghost_level3)
		{
			foreach(MeshRenderer meshRenderer in meshRendererList)
			{
				if(meshRenderer.material.color.a < 0.5f)
				{
					meshRenderer.material.color = originalMaterialColor;
				}
			}
		}
	}

	void AiOnlyBaseCampUpdate()
	{
		// This path measures 3D distance throughout and never considers the player.
		if(Vector3.Distance(MonoSingleton<GameManager>.instance.baseCampPosition.position, transform.position) < runRange)
		{
			if(bAttack == false && Vector3.Distance(MonoSingleton<GameManager>.instance.baseCampPosition.position, transform.position) - basecampColliderRadius < attackRange)
			{
				(MonoSingleton<GameManager>.instance.baseCampPosition).GetComponent<BaseCamp>().Damage(atk);

				AttackMottion();
			}
			else
			{
				MoveTargetUpdate(MonoSingleton<GameManager>.instance.baseCampPosition, moveSpeed*2.0f);

			}

		}
		else
		{
			FormationMoveUpdate();
		}
	}


	public override void OnDamage()
	{
		base.OnDamage();
		
		
		bDamage = true;
		
		// The damage flag clears after one second, which resumes movement in OnUpdate.
		Invoke ("InvokeDamageReset", 1.0f);
	}

	void OnCollisionEnter(Collision collision)
	{
		if(bAttack || bStun)
			return;
		
	}
	
	void InvokeDamageReset()
	{
		bDamage = false;
	}

	void InvokeAttackReset()
	{
		// Clears the attack flag and returns to the walk clip through whichever animation
		// component is in use.
		bAttack = false;

		if(CustomAnimation == null)
		{
			animation.Play(animationWalk);
		}
		else
		{
			CustomAnimation.Play(animationWalk);
		}
	}

}

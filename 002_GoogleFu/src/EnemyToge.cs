/*
 * Makes a melee enemy that charges the base camp or the player inside runRange, strikes once
 * inside attackRange, and otherwise follows its formation. The formation's aiType decides whether
 * the player is a target at all. bAttack acts as the attack cooldown and is cleared either by the
 * timer in OnUpdate or by InvokeAttackReset after a contact hit. DamageExplosion lets only blasts
 * in front of the unit deal damage, while blasts from behind are blocked and only push it.
 * Touching the player also deals atk damage when no attack is cooling down.
 */
using UnityEngine;

public class EnemyToge : EnemyBase
{
    public Player orc;
    bool bAttack = false;
    float attackCurTime = 0.0f;

    private float attackTargetTime = 2.0f;

    public override void OnStart()
    {
        base.OnStart();
        orc = MonoSingleton<GameManager>.instance.player;
    }

    public override void OnUpdate()
    {
        base.OnUpdate();

        if (true == bDamage || true == bStun || true == IsFreeze())
            return;

        // The timer adds deltaTime times actionSpeed and compares against attackTargetTime times
        // actionSpeed, so actionSpeed cancels out: the cooldown lasts about 2 seconds whatever its
        // value.
        if (bAttack == true)
        {
            attackCurTime += Time.deltaTime * actionSpeed;
            if (attackCurTime > attackTargetTime * actionSpeed)
            {
                bAttack = false;
                attackCurTime = 0.0f;
            }
        }

        if (bDamage == false && bAttack == false)
        {
            MoveUpdate();
        }
    }

    void MoveUpdate()
    {
        // 타입이 받지않았을 경우 패스
        if (parentFormation == null)
            return;

        // AI_BALANCE and AI_ONLY_ORC share the same routine; with any other aiType the unit stands
        // still.
        switch (parentFormation.aiType)
        {
            case Formation.AI_TYPE.AI_BALANCE:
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
        // The base camp is checked first, so when both targets are within runRange the camp wins.
        // The hit lands immediately, with no wind-up, and bAttack then blocks further hits until
        // the cooldown passes.
        if (Vector3.Distance(MonoSingleton<GameManager>.instance.baseCampPosition.position, transform.position) < runRange)
        {
            // 캠프 근처까지 왔으면
            if (bAttack == false && Vector3.Distance(MonoSingleton<GameManager>.instance.baseCampPosition.position, transform.position) < attackRange)
            {
                animation.Play(animationAttack);
                MonoSingleton<GameManager>.instance.baseCampPosition.GetComponent<BaseCamp>().Damage(atk);
                bAttack = true;
            }
            else
            {
                // Reached only outside attackRange, because OnUpdate skips MoveUpdate while
                // bAttack is set.
                this.MoveTargetUpdate(MonoSingleton<GameManager>.instance.baseCampPosition, moveSpeed * 2.0f);
            }
        }
        else if (Vector3.Distance(orc.transform.position, transform.position) < runRange)
        {
            // 일정 범위 안에 들어왔으면
            if (bAttack == false && Vector3.Distance(orc.transform.position, transform.position) < attackRange)
            {
                animation.Play(animationAttack);
                orc.Damage(atk);
                bAttack = true;
            }
            else
            {
                this.MoveTargetUpdate(orc.transform, moveSpeed * 2.0f);
            }
        }
        else
        {
            FormationMoveUpdate();
        }
    }

    /// <summary>
    /// Ignores the player and charges only the base camp.
    /// </summary>
    void AiOnlyBaseCampUpdate()
    {
        // 캠프 근처까지 왔으면
        if (Vector3.Distance(MonoSingleton<GameManager>.instance.baseCampPosition.position, transform.position) < runRange)
        {
            if (bAttack == false && Vector3.Distance(MonoSingleton<GameManager>.instance.baseCampPosition.position, transform.position) < attackRange)
            {
                animation.Play(animationAttack);
                MonoSingleton<GameManager>.instance.baseCampPosition.GetComponent<BaseCamp>().Damage(atk);
                bAttack = true;
            }
            else
            {
                this.MoveTargetUpdate(MonoSingleton<GameManager>.instance.baseCampPosition, moveSpeed * 2.0f);
            }
        }
        else
        {
            FormationMoveUpdate();
        }
    }


    public override void DamageExplosion(int damage, Vector3 explosionPos, bool bCritical = false, bool bonus = false)
    {
        if (bDie == true || bDamage == true)        // 유닛 중복 공격 방지
            return;

        // 몸체 앞으로 120도 이내 일경우에만 폭팔 데미지를 함.. 그이외의 경우에는 밀려남
        Vector3 dir = explosionPos - transform.position;
        // Zeroing y measures the angle in the horizontal plane.
        dir.y = 0.0f;

        Debug.Log(Vector3.Angle(transform.forward, dir.normalized));
        // The test is between the forward vector and the vector from the unit toward the blast.
        // Under 120 degrees the blast does normal damage. Otherwise "Block" is shown, the unit is
        // only pushed back and turned to face the blast, and it loses no HP and gets no hit
        // cooldown.
        if (Vector3.Angle(transform.forward, dir.normalized) < 120.0f)
        {
            base.DamageExplosion(damage, explosionPos, bCritical, bonus);
        }
        else
        {
            MonoSingleton<UISpawnManager>.instance.FlowTextSpawn(transform.position, "Block", Color.gray);

            Vector3 _dir = transform.position - explosionPos;
            _dir.Normalize();


            float _distance = Vector3.Distance(transform.position, explosionPos);
            float _power = 1.0f;

            // A blocked push is weaker than a normal blast: it falls from 3 at the centre to 1 at
            // 30 units, e.g. 2 at 15, and gets no added upward part.
            if (_distance == 0.0f)
            {
                _power = 3.0f;
            }
            else
            {
                _power = Mathf.Lerp(3.0f, 1.0f, _distance / 30.0f);
            }

            explosionPos.y = 0.0f;
            transform.LookAt(explosionPos);

            rigidbody.AddForce(_dir * _power, ForceMode.Impulse);
        }
    }

    /// <summary>
    /// The hit cooldown here is 1 second, half that of the healer and ranged enemies.
    /// </summary>
    public override void OnDamage()
    {
        base.OnDamage();
        bDamage = true;
        Invoke("InvokeDamageReset", 1.0f);
    }

    void InvokeDamageReset()
    {
        bDamage = false;
    }

    void InvokeAttackReset()
    {
        bAttack = false;
        animation.CrossFade(animationWalk);
    }


    /// <summary>
    /// Contact damage shares the bAttack flag with the charge attack but clears it through
    /// InvokeAttackReset after 2 seconds, which also crossfades back to walk.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("Player") == true)
        {
            // 공격 중이지 않을 경우에만 어택..
            if (bAttack == false)
            {
                collision.gameObject.GetComponent<Player>().Damage(atk);
                Debug.Log("player damage by toge");
                MonoSingleton<UISpawnManager>.instance.FlowTextSpawn(transform.position, "damage toge", Color.red);
                bAttack = true;
                Invoke("InvokeAttackReset", 2.0f);
            }
        }
    }
}

/*
 * Makes a ranged enemy that backs away from the player, fires projectiles at the base camp or the
 * player when close enough, and otherwise follows its formation. OnUpdate checks in priority
 * order: a pending avoid move first, then the base camp, then the player, each within 1.5 times
 * attackRange, so the base camp wins when both are near. Every 3 seconds the CheckAvoid coroutine
 * picks a retreat point if the player is inside minRange. bDamage, bAttack and bStun each block
 * the AI until their Invoke timers clear them.
 */
using UnityEngine;
using System.Collections;
using Moon;

public class EnemyRange : EnemyBase
{
    public Player orc;
    public Transform baseCamp;          // targetting esle
    public GameObject missilePrefab;
    bool bAttack = false;

    float attackCurTime = 0.0f;
    
    // 미사일 발사 위치
    public Transform shootPosition;


    bool bAvoid = false;        //  회피 기능 트리거
    Vector3 avoidTargetPoint;       // avoid 목표 포인트.

    public float attackTargetTime = 3.0f;
    public float minRange = 5.0f;

    public override void OnStart()
    {
        base.OnStart();
        orc = MonoSingleton<GameManager>.instance.player;
        baseCamp = MonoSingleton<GameManager>.instance.baseCampPosition;
        StartCoroutine("CheckAvoid");
    }

    // 플레이어가 너무 가까울 경우 회피시스템 작동
    IEnumerator CheckAvoid()
    {
        // Like the healer's loop, a busy unit waits an extra 3 seconds before checking.
        while(true)
        {
            if (bDamage == true || bAttack == true || bStun == true)
            {
                yield return new WaitForSeconds(3.0f);
            }


            float distance = Util.GetDistanceXZ(orc.transform.position, transform.position);

            if (distance < minRange)
            {
                bAvoid = true;
                Vector3 direction = Util.GetDirectionXZ(orc.transform.position, transform.position);
                direction.Normalize();

                // The retreat moves (minRange - distance) * 1.5 along the normalized direction
                // that Util.GetDirectionXZ returns; with minRange 5 and the player 2 away, that is
                // 4.5 units.
                avoidTargetPoint = transform.position + direction * (minRange - distance) * 1.5f;
            }

            yield return new WaitForSeconds(3.0f);
        }
    }

    public override void OnUpdate()
    {
        if (orc == null)
            return;

        if (bDamage == true || bAttack == true || bStun == true || IsFreeze() == true)
            return;

        // 회피 동작 취할 경우
        if(bAvoid == true)
        {
            // The retreat runs at double speed and ends within 1 unit of the point; being hit
            // cancels it through OnDamage.
            MoveTargetUpdate(avoidTargetPoint, moveSpeed * 2.0f);
            if(Util.GetDistanceXZ(transform.position, avoidTargetPoint) < 1.0f)
            {
                bAvoid = false;
            }

            return;
        }

        // Distances are measured on the XZ plane, so height differences do not affect targeting.
        float baseCampDistance = Util.GetDistanceXZ(baseCamp.position, transform.position);
        // Attack Range 체크.
        if (baseCampDistance < attackRange * 1.5f)
        {
            TargetBattle(baseCamp);
        }
        else if (Util.GetDistanceXZ(orc.transform.position, transform.position) < attackRange * 1.5f)
        {
            TargetBattle(orc.transform);
        }
        else
        {
            FormationMoveUpdate();
            attackCurTime = 0.0f;
        }
    }

    /// <summary>
    /// Inside attackRange the unit faces the target and builds attackCurTime, scaled by
    /// actionSpeed, firing once it passes attackTargetTime. Between attackRange and 1.5 times that
    /// range, it closes in at double speed and the build-up resets.
    /// </summary>
    void TargetBattle(Transform target)
    {
        if (Util.GetDistanceXZ(target.position, transform.position) < attackRange)
        {
            // 공격속도에 맞게 공격 스피드 셋 (1초면 1초, 2초면 2초)
            attackCurTime += Time.deltaTime * actionSpeed;

            Vector3 pos = target.position;
            pos.y = transform.position.y;
            transform.LookAt(pos);

            // The attack clip starts 0.2 seconds early, so with attackTargetTime 3 it begins at
            // 2.8 and the shot fires just after 3.
            if (attackCurTime > attackTargetTime - 0.2f)
            {

                if (animation.IsPlaying(animationAttack) == false)
                {
                    animation.CrossFade(animationAttack);
                }
            }

            // 어택 타임이 되면
            if (attackTargetTime < attackCurTime)
            {
                attackCurTime = 0f;
                ShootMissile(target.position);
            }
        }
        else
        {
            MoveTargetUpdate(target, moveSpeed * 2.0f);
            attackCurTime = 0.0f;
        }
    }

    /// <summary>
    /// A prefab with a Rigidbody is thrown on an arc toward the target's position, with the impulse
    /// scaled by its mass. A prefab without one is set up as a MagicBall with a flat XZ direction,
    /// a kinematic, gravity-free Rigidbody and a sound. Either way, bAttack pauses the AI for 2
    /// seconds.
    /// </summary>
    void ShootMissile(Vector3 shootTargetpos)
    {
        var missile = Instantiate(missilePrefab) as GameObject;
        var missileRigidbody = missile.GetComponent<Rigidbody>();

        // 미사일일 경우
        if (missileRigidbody != null)
        {
            missileRigidbody.transform.position = shootPosition.position;
            missileRigidbody.GetComponent<Missile>().atk = atk;

            Vector3 velocity = Util.GetTrajectoryVelocity(shootPosition.position, shootTargetpos, 0.6f, Physics.gravity) * missileRigidbody.mass;

            missileRigidbody.AddForce(velocity, ForceMode.Impulse);
        }
        else            // 마법볼일 경우
        {
            missile.transform.position = shootPosition.position;

            MagicBall ball = missile.GetComponent<MagicBall>();
            ball.damage = atk;
            ball.direction = Util.GetDirectionXZ(transform.position, shootTargetpos);

            Rigidbody ballRigidbody = missile.AddComponent<Rigidbody>();
            ballRigidbody.useGravity = false;
            ballRigidbody.isKinematic = true;
            ballRigidbody.mass = 0.1f;

            MonoSingleton<SoundManager>.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_ENEMY_ATTACK_MAGIC);
        }

        bAttack = true;
        Invoke("InvokeAttackReset", 2.0f);
    }

    /// <summary>
    /// Being hit also cancels any retreat in progress.
    /// </summary>
    public override void OnDamage()
    {
        base.OnDamage();
        bDamage = true;
        bAvoid = false;
        Invoke("InvokeDamageReset", 2.0f);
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
}

/*
 * Makes an enemy that follows its formation while far from the base camp and, from a coroutine
 * started in OnStart, periodically heals every enemy within attackRange by its atk value. A
 * successful heal plays the attack clip and sets bHeal for one second, which pauses formation
 * movement. Being hit sets bDamage for two seconds, which stops movement and delays the next heal
 * scan.
 */
using UnityEngine;
using System.Collections;


public class EnemyHealer : EnemyBase
{
    // 유닛 공격 frame
    public bool bHeal = false;
    public float healDelayTime = 3.0f;

    public override void OnStart()
    {
        base.OnStart();
        StartCoroutine("CheckDamageTarget");
    }

    public override void OnUpdate()
    {
        base.OnUpdate();

        if (true == bDamage || true == IsFreeze())
            return;

        MoveUpdate();
    }

    void MoveUpdate()
    {
        if (parentFormation == null)
            return;

        // 베이스캠프와 가까우면
        if (Vector3.Distance(MonoSingleton<GameManager>.instance.baseCampPosition.position, transform.position) < 30.0f)
        {
        }
        else
        {
            // Movement stops within 30 units of the base camp, and also for a second after a heal.
            if (bHeal == false)
            {
                FormationMoveUpdate();
            }
        }
    }

    IEnumerator CheckDamageTarget()
    {
        while (true)
        {
            // When hit or stunned, the loop waits an extra delay before scanning, so the gap grows
            // to two delays.
            if (bDamage == true || bStun == true)       // 몬스터 공격 시스템 딜레이
            {
                yield return new WaitForSeconds(healDelayTime * actionSpeed);
            }

            // Every collider on the enemy layer in range is expected to carry an EnemyBase; if
            // Heal returns true for any of them, it counts as a heal.
            Collider[] colList = Physics.OverlapSphere(transform.position, attackRange, (1 << LayerMask.NameToLayer("enemy")));

            bool isHealUnit = false;

            foreach (Collider _col in colList)
            {
                EnemyBase _unit = _col.GetComponent<EnemyBase>();
                // Heal
                if (true == _unit.Heal(atk))
                {
                    isHealUnit = true;
                }

            }

            if (true == isHealUnit)
            {
                bHeal = true;
                Invoke("InvokeHealReset", 1.0f);
                animation.Play(animationAttack);
            }

            // With healDelayTime 3 and actionSpeed 1 a scan happens every 3 seconds; a larger
            // actionSpeed lengthens the wait.
            yield return new WaitForSeconds(healDelayTime * actionSpeed);
        }
    }

    void InvokeHealReset()
    {
        bHeal = false;
    }


    /// <summary>
    /// The hit cooldown here is 2 seconds.
    /// </summary>
    public override void OnDamage()
    {
        base.OnDamage();

        bDamage = true;
        Invoke("InvokeDamageReset", 2.0f);
    }

    void InvokeDamageReset()
    {
        bDamage = false;
    }
}

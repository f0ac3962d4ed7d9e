/*
 * Provides the shared enemy behaviour that the subclasses build on. Unity's Start and Update
 * forward to the virtual OnStart and OnUpdate hooks, after which Update ticks timed statuses,
 * shows or hides the HP bar by camera mode, keeps the walk clip looping and lifts units that fell
 * below the floor. VirtualCreate loads stats once from the GoogleFu enemy_index row, then resets
 * health, flags and status on every spawn, including pooled reuse through OnSpawned. The movement
 * helpers steer toward a target or toward the unit's slot in its Formation, and hand off to a
 * Pathfinding component when far away. Damage and DamageExplosion share one flow of hit feedback,
 * OnDamage, HP loss, gauge update and, at zero HP, Die and rewards, and a set bDie or bDamage
 * makes both ignore the hit.
 */
using UnityEngine;
using PathologicalGames;

public class EnemyBase : MonoBehaviour
{
    // 각 유닛의 index
    public enum ENEMY_INDEX
    {
        ENEMY_1 = 0,
        ENEMY_2,
        ENEMY_3,

        MAX_COUNT
    }

    // 각 유닛의 상태
    public enum STATUS
    {
        NORMAL = 0,
        FREEZE,
        POIZON,
        STONE,
        SLOW
    }

    // 적 유닛 타입
    public enum ENEMY_TYPE
    {
        APPROACH = 0,
        RANGE
    }

    /// <summary>
    /// Row key into the GoogleFu enemy_index table; VirtualCreate reads stats from this row, and
    /// DamageExplosion treats the ghost_level1 through ghost_level3 range as cloaked units.
    /// </summary>
    public GoogleFu.enemy_index.rowIds index;
    public ENEMY_TYPE type = ENEMY_TYPE.APPROACH;
    public Transform basecampPoint;

    public MagicElement.ELEMENT magicElementType = MagicElement.ELEMENT.NONE;

    // private member variables

        
    Vector3 hitPoint;
    /// <summary>
    /// Created on the first hit that leaves the unit alive and released again in Die, so an unhurt
    /// unit carries no gauge.
    /// </summary>
    UISlider hpGuagebar;
    /// <summary>
    /// Assigned through SetFormation; while it is null FormationMoveUpdate does nothing.
    /// </summary>
    public Formation parentFormation = null;

    public Transform formationPoint;        // 포메이션에서 해당 유닛의 위치
    private Vector3 convertPos;
    

    [HideInInspector]
    public float moveSpeed = 2.0f;

    [HideInInspector]
    public int hp = 100;

    /// <summary>
    /// Overwritten from the table row on the first VirtualCreate; it refills hp on every spawn and
    /// is the denominator of the gauge fraction.
    /// </summary>
    int maxhp = 100;

    protected int atk = 10;
    protected int def = 1;
    /// <summary>
    /// Loaded from the row; the subclasses scale their attack timers and heal delays by it.
    /// </summary>
    protected float actionSpeed = 1.0f;

    
    /// <summary>
    /// Set at the end of Die; it makes IsFreeze report true and blocks movement and damage until
    /// VirtualCreate clears it.
    /// </summary>
    protected bool bDie = false;
    /// <summary>
    /// Set by PullTargetPoint and cleared two seconds later by InvokeStunReset; IsFreeze reports
    /// true while it is set.
    /// </summary>
    protected bool bStun = false;

    public float attackRange = 20.0f;       // 상대방을 인식하는 거리
    public float runRange = 20.0f;  // carry 상태 (운반)

    /// <summary>
    /// Hit cooldown flag: this class only reads it and clears it on spawn, while the subclasses'
    /// OnDamage overrides set it and clear it after a delay.
    /// </summary>
    protected bool bDamage = false;

    public MeshRenderer[] meshRendererList;
    /// <summary>
    /// Colour painted back onto the mesh materials when a status ends or a ghost is revealed;
    /// VirtualCreate sets it once to a fixed grey instead of reading it from the materials.
    /// </summary>
    protected Color originalMaterialColor;

    STATUS currentStatus = STATUS.NORMAL;
    /// <summary>
    /// Seconds spent in the current FREEZE or POIZON status, compared against statusTargetTime in
    /// StatusUpdate.
    /// </summary>
    float statusCurTime = 0.0f;

    int coin = 0;
    int score = 0;

    /// <summary>
    /// Raised for one second after touching an Obstacle-tagged collider; during that time
    /// FormationMoveUpdate heads for the formation's own position instead of the slot.
    /// </summary>
    bool bObstacleInRoute = false;
    /// <summary>
    /// Guards the one-time table load in VirtualCreate, so pooled reuse skips it.
    /// </summary>
    bool bInit = false;

    /// <summary>
    /// Last heading written by the movement helpers; OnCollisionEnter compares it with the
    /// direction to an obstacle.
    /// </summary>
    Vector3 moveDirection;
    SpawnPool pool;

    // 각 애니메이션 명칭
    public Animation CustomAnimation;
    public string animationAttack = "attack";
    public string animationWalk = "walk";


    /// <summary>
    /// Duration of the current timed status; SetStatus replaces it with its _time argument for
    /// FREEZE and POIZON.
    /// </summary>
    float statusTargetTime = 5.0f;

    /// <summary>
    /// When false, every animation call in this class is skipped.
    /// </summary>
    public bool bAnimationUnit = true;

    /// <summary>
    /// Exists only while long-range routing is active: FormationMoveUpdate adds it as a component
    /// and destroys it once the unit is close enough or the path is used up.
    /// </summary>
    private Pathfinding pathfiding = null;          // 출구에서 멀어졌을 경우 패스파인딩


    /// <summary>
    /// Subclasses put their setup in OnStart rather than Start.
    /// </summary>
    void Start()
    {
        OnStart();
    }

    /// <summary>
    /// The subclass hook runs before StatusUpdate, so a status that expires this frame still
    /// applied during this frame's OnUpdate.
    /// </summary>
    void Update()
    {
        OnUpdate();

        StatusUpdate();
       
        // HP 바  
        if (hpGuagebar != null && bDie == false)
        {
            // The bar is shown only in FOLLOW camera mode. Checking the current alpha first avoids
            // writing to the widget every frame.
            if (MonoSingleton<GameManager>.instance.mainCamera.GetCameraMode() == MainCamera.CAMERA_MODE.FOLLOW)
            {
                if (hpGuagebar.alpha == 0)
                    hpGuagebar.alpha = 1;
            }
            else
            {
                if (hpGuagebar.alpha == 1)
                    hpGuagebar.alpha = 0;
            }
        }

        // 애니메이션 유닛의 경우
        if (bAnimationUnit && IsFreeze() == false)
        {
            // Without a CustomAnimation, the legacy Animation component on this GameObject is
            // used. In both cases walk is restarted only when neither attack nor walk is playing,
            // so this loop never cuts an attack clip short.
            if (CustomAnimation == null)
            {
                if (animation.IsPlaying(animationAttack) == false
                    && animation.IsPlaying(animationWalk) == false)
                {
                    animation.CrossFade(animationWalk);
                }
            }
            else
            {
                if (CustomAnimation.IsPlaying(animationAttack) == false
                    && CustomAnimation.IsPlaying(animationWalk) == false)
                {
                    CustomAnimation.CrossFade(animationWalk);
                }
            }
        }

        // 바닥 아래로 떨어지는 현상 방지
        if (this.transform.position.y < -50.0f)
        {
            // Only the height is reset and the velocity cleared; X and Z are kept, so a unit at
            // (10, -60, 4) reappears at (10, 0, 4).
            Vector3 pos = this.transform.position;
            pos.y = 0;

            this.transform.position = pos;
            this.rigidbody.velocity = Vector3.zero;
            Debug.Log("modify pos");
        }

    }

    /// <summary>
    /// Only FREEZE and POIZON expire on their own; STONE and SLOW stay until SetStatus is called
    /// again. With the default 5 seconds, FREEZE ends on the first frame where the accumulated time
    /// exceeds 5.0.
    /// </summary>
    void StatusUpdate()
    {
        switch (currentStatus)
        {
            case STATUS.FREEZE:
            case STATUS.POIZON:
                {
                    statusCurTime += Time.deltaTime;
                    if (statusCurTime > statusTargetTime)
                    {
                        statusCurTime = 0.0f;
                        SetStatus(STATUS.NORMAL);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Tells callers whether the unit must stand still: true when dead, frozen, turned to stone, or
    /// stunned under any other status. Update uses it to skip the walk loop, and the subclasses use
    /// it to skip their AI.
    /// </summary>
    public bool IsFreeze()
    {
        if (bDie == true)
            return true;

        switch (currentStatus)
        {
            case STATUS.FREEZE:
            case STATUS.STONE:
                return true;
            default:
                if (bStun == true)
                    return true;
                return false;
        }
    }

    /// <summary>
    /// Moves straight toward the target at runSpeed units per second at the unit's own height, then
    /// turns to face it. Only death and FREEZE are checked here; stone and stun are not.
    /// </summary>
    protected void MoveTargetUpdate(Transform targetPoint, float runSpeed)
    {
        if (bDie == true || currentStatus == STATUS.FREEZE)
            return;

        Vector3 pos = targetPoint.position;
        pos.y = transform.position.y;

        transform.position += (pos - transform.position).normalized * runSpeed * Time.deltaTime;
        // moveDirection is taken after the step, so it holds the offset still left to the target.
        moveDirection = pos - transform.position;
        transform.LookAt(pos);
    }


    /// <summary>
    /// Same as the Transform overload but aimed at a fixed point, as EnemyRange does for its avoid
    /// target.
    /// </summary>
    protected void MoveTargetUpdate(Vector3 targetPoint, float runSpeed)
    {
        if (bDie == true || currentStatus == STATUS.FREEZE)
            return;

        Vector3 pos = targetPoint;
        pos.y = transform.position.y;

        transform.position += (pos - transform.position).normalized * runSpeed * Time.deltaTime;
        moveDirection = pos - transform.position;
        transform.LookAt(pos);
    }

    /// <summary>
    /// Steers the unit toward its formationPoint slot and picks a mode by horizontal distance.
    /// Under 1 it eases in with Lerp, and under 5 it walks straight. Over 30, or while a path is
    /// active, it follows Pathfinding waypoints, and otherwise it walks straight at a fixed speed
    /// of 5. For example, at distance 12 with no path the last branch runs, while at 40 a
    /// Pathfinding component is created.
    /// </summary>
    protected void FormationMoveUpdate()
    {
        if (parentFormation == null || bDie == true || currentStatus == STATUS.FREEZE)
            return;

        Vector3 currentPos = transform.position;            // 유닛의 현재 위치
        // The speed used is the larger of moveSpeed and the formation's speed, so a slow unit is
        // pushed to keep pace: moveSpeed 2 with formationSpeed 3 moves at 3.
        float currentSpeed = moveSpeed;

        //  편대 속도보다 자신의 무브 스피드가 빠를 경우
        if (moveSpeed < parentFormation.formationSpeed)
            currentSpeed = parentFormation.formationSpeed;


        // 포메이션 route에 장애물이 있으면 약간 우회.
        if (bObstacleInRoute == true)
        {
            // During the obstacle detour the unit walks toward the formation's own position, not
            // its slot. moveDirection still records the slot direction, and the method returns
            // before the distance logic.
            convertPos = parentFormation.transform.position;
            convertPos.y = currentPos.y;

            transform.position = currentPos + (convertPos - currentPos).normalized * currentSpeed * Time.deltaTime;
            transform.LookAt(convertPos);

            convertPos = formationPoint.position;
            convertPos.y = currentPos.y;

            moveDirection = convertPos - currentPos;
            return;
        }

        convertPos = formationPoint.position;
        convertPos.y = currentPos.y;


        float distance = Vector3.Distance(currentPos, convertPos);

        if (distance < 1.0f)                   // 편대에 배정된 포지션과 거의 근접했을 때
        {
            // Lerp with Time.deltaTime closes about that fraction of the gap each frame (around
            // 1/60 at 60 fps), so the unit settles in without overshooting.
            transform.position = Vector3.Lerp(currentPos, convertPos, Time.deltaTime);
            
            // Any leftover path is discarded once the unit is close enough to walk directly.
            if (pathfiding != null)
            {
                Destroy(pathfiding);
                pathfiding = null;
            }
        }
        else if (distance < 5.0f)                  // 일정 거리 이하일 때..그대로 다가가는 방식 사용
        {
            transform.position = currentPos + (convertPos - currentPos).normalized * currentSpeed * Time.deltaTime;
            
            if (pathfiding != null)
            {
                Destroy(pathfiding);
                pathfiding = null;
            }
        }
        else if (distance > 30.0f || pathfiding != null)       // 출구에 배치되었다가 jam 상황으로 옮겨질 경우
        {
            if (pathfiding == null)
            {
                // FindPath is called only when the component is added; later frames just follow
                // whatever waypoints are in Path.
                pathfiding = this.gameObject.AddComponent<Pathfinding>();
                pathfiding.FindPath(transform.position, formationPoint.position);
                Debug.Log("unit private pathfinding start");
            }
            else
            {
                if (pathfiding.Path.Count > 0)
                {
                    // Waypoint following uses the unit's own moveSpeed, not the formation-adjusted
                    // currentSpeed.
                    this.transform.position = this.transform.position + (pathfiding.Path[0] - this.transform.position).normalized * moveSpeed * Time.deltaTime;

                    Vector3 tempPos = pathfiding.Path[0];
                    tempPos.y = this.transform.position.y;
                    this.transform.LookAt(tempPos);

                    // 목표 포인트에 도달했을 경우
                    if (Vector3.Distance(this.transform.position, tempPos) < 5.0f)
                    {
                        // A waypoint counts as reached within 5 units. Removing the last one
                        // destroys the component, so the next frame chooses a branch by distance
                        // again.
                        pathfiding.Path.RemoveAt(0);

                        if (pathfiding.Path.Count == 0)
                        {
                            Destroy(pathfiding);
                            pathfiding = null;
                        }
                    }
                }
                else
                {
                    // With an empty path the component is kept, and the unit walks straight at a
                    // fixed speed of 5.
                    transform.position = currentPos + (convertPos - currentPos).normalized * 5.0f * Time.deltaTime;
                }
            }
        }
        else
        {
            if (pathfiding != null)
            {
                Destroy(pathfiding);
                pathfiding = null;
            }
            
            // Between 5 and 30 units the fixed speed 5 is used whatever moveSpeed is.
            transform.position = currentPos + (convertPos - currentPos).normalized * 5.0f * Time.deltaTime;
        }

        // Every branch that reaches this point ends facing the slot, so the LookAt toward a
        // waypoint above is overridden in the same frame.
        moveDirection = convertPos - currentPos;
        transform.LookAt(convertPos);
    }

    // 유닛이 처음 만들어졌을 때 호출
    public virtual void OnStart()
    {

    }

    public virtual void OnUpdate()
    {

    }

    /// <summary>
    /// Called by Damage and DamageExplosion before HP is subtracted; the subclasses override it to
    /// start their hit cooldown.
    /// </summary>
    public virtual void OnDamage()
    {
        
    }

    // 유닛이 spawn 될 때 호출.
    public virtual void VirtualCreate()
    {
        gameObject.SetActive(true);

        // 유닛 최초 생성 시 스탯 초기화
        if (bInit == false)
        {
            // Stats come from the table only once per object, so changing index after the first
            // spawn does not change them.
            var _data = GoogleFu.enemy_index.Instance.GetRow(index);

            maxhp = _data._HP;
            hp = maxhp;

            atk = _data._ATK;
            def = _data._DEF;
            moveSpeed = _data._MOVESPEED;
            attackRange = _data._ACTIONRANGE;
            runRange = _data._RUNRANGE;
            coin = _data._COIN;
            score = _data._SCORE;
            actionSpeed = _data._ACTIONSPEED;

            // 에니메이션 초기 재생
            if(bAnimationUnit == true)
            {
                if (CustomAnimation == null)
                {
                    animation.Play(animationWalk);
                }
                else
                {
                    CustomAnimation.Play(animationWalk);
                }
            }

            originalMaterialColor = new Color(0.5f, 0.5f, 0.5f, 1.0f);
            bInit = true;
        }
            
        // 재활용했을 시 유닛 노멀 상태로 바꾸기.
        hp = maxhp;
        bDie = false;
        bDamage = false;
        bStun = false;

        // Die clears all constraints so the body can tumble; each spawn locks rotation on all
        // three axes again.
        rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;

        // 상태변화 이펙트 삭제
        statusCurTime = 0.0f;

        // 에니메이션 초기 재생
        if (bAnimationUnit == true)
        {
            if (CustomAnimation == null)
            {
                animation.Play(animationWalk);
            }
            else
            {
                CustomAnimation.Play(animationWalk);
            }
        }

        // 상태이상에 걸려있을 경우
        if (currentStatus != STATUS.NORMAL)
        {
            // The status is set directly instead of through SetStatus, so only the mesh colours
            // are restored here; the walk clip was already started above.
            currentStatus = STATUS.NORMAL;

            // 유닛에 적용된 이펙트 삭제
            foreach (var v in meshRendererList)
            {
                v.material.color = originalMaterialColor;
            }
        }
    }

    // 유닛이 destroy 될 때 호출. //
    public virtual void VirtualDestroy()
    {
        gameObject.SetActive(false);
    }

    // 유닛 damage //
    // 일반 히트 했을 경우
    public virtual void Damage(int damage, bool bCritical = false, bool bonus = false, bool bEffect = false)
    {
        // Applies a normal hit in this order: optional critical text and counter, optional hit
        // effect, OnDamage, HP loss and gauge update. At zero or below, the unit dies, DropCoin
        // gets 2 with bonus or 1 otherwise, and the GameManager receives the table coin and score
        // values.
        if (bDie == true || bDamage == true)        // 유닛 중복 공격 방지
            return;

        // Critical 히트
        if (bCritical == true)
        {
            MonoSingleton<UISpawnManager>.instance.FlowTextSpawn(transform.position, "Critical", Color.yellow);
            MonoSingleton<GameManager>.instance.AddCriticalHit(1);
        }

        // 임시코드
        if (bEffect == true)
            MonoSingleton<EffectManager>.instance.PlayEffect(EffectManager.EFFECT_INDEX.EFFECT_TEST_HIT, transform.position);

        OnDamage();
        hp -= damage;

        // UI Slider Instance 생성
        if (hpGuagebar == null && hp > 0)
        {
            // Reached only when the hit leaves the unit alive, so a one-shot kill never creates a
            // gauge.
            GameObject obj = MonoSingleton<UISpawnManager>.instance.GuageBarSpawn(this.gameObject);
            hpGuagebar = obj.GetComponent<UISlider>();
        }

        // UI Slider 현재 HP 퍼센티지 설정
        if (hpGuagebar != null)
        {
            // The cast avoids integer division: 30 of 100 HP gives 0.3 rather than 0.
            hpGuagebar.value = hp / (float)maxhp;
        }

        if (hp <= 0)
        {
            Die();

            if(bAnimationUnit == true)
            {
                if (CustomAnimation == null)
                {
                    animation.Stop();
                }
                else
                {
                    CustomAnimation.Stop();
                }
            }

            if (bonus == true)
                MonoSingleton<DropManager>.instance.DropCoin(transform.position, 2);
            else
                MonoSingleton<DropManager>.instance.DropCoin(transform.position, 1);

            // A critical killing blow doubles the credited coin value, e.g. coin 5 becomes 10;
            // this is separate from the DropCoin argument above.
            if (bCritical == true)
                MonoSingleton<GameManager>.instance.AddCoin(coin * 2);
            else
                MonoSingleton<GameManager>.instance.AddCoin(coin);

            MonoSingleton<GameManager>.instance.AddScore(score);
        }
    }

    // 폭발 데미지 받았을 경우
    public virtual void DamageExplosion(int damage, Vector3 explosionPos, bool bCritical = false, bool bonus = false)
    {
        // Follows the same flow as Damage, but it always plays the hit effect, reveals faded ghost
        // units, and knocks the unit away from the blast before the damage is applied.
        if (bDie == true || bDamage == true)        // 유닛 중복 공격 방지
            return;

        // 은폐상태일 경우
        if(index >= GoogleFu.enemy_index.rowIds.ghost_level1 && index <= GoogleFu.enemy_index.rowIds.ghost_level3)
        {
            foreach (var v in meshRendererList)
            {
                // Only materials whose alpha is under 0.5, i.e. currently faded, are reset to the
                // opaque grey.
                if (v.material.color.a < 0.5f)
                {
                    v.material.color = originalMaterialColor;
                }
            }
        }

        // Critical 히트
        if (bCritical == true)
        {
            MonoSingleton<UISpawnManager>.instance.FlowTextSpawn(transform.position, "Critical", Color.yellow);
            MonoSingleton<GameManager>.instance.AddCriticalHit(1);
        }

        MonoSingleton<EffectManager>.instance.PlayEffect(EffectManager.EFFECT_INDEX.EFFECT_TEST_HIT, transform.position);

        // The push points away from the blast with its y replaced by 3, so it always has a strong
        // upward part: a blast due east at equal height gives (-1, 3, 0) before scaling.
        Vector3 dir = transform.position - explosionPos;
        dir.Normalize();
        dir.y = 3.0f;

        float distance = Vector3.Distance(transform.position, explosionPos);
        float power = 1.0f;

        // Power falls linearly from 5 at the centre to 3 at 30 units; at 15 units Lerp gives 4,
        // and beyond 30 it stays 3 because Mathf.Lerp clamps its t.
        if (distance == 0.0f)
        {
            power = 5.0f;
        }
        else
        {
            power = Mathf.Lerp(5.0f, 3.0f, distance / 30.0f);
        }

        // The impulse is applied before hp is checked, so a killing blast still throws the body,
        // whose constraints Die then releases.
        rigidbody.AddForce(dir * power, ForceMode.Impulse);

        OnDamage();

        hp -= damage;

        // UI Slider Instance 생성
        if (hpGuagebar == null && hp > 0)
        {
            GameObject obj = MonoSingleton<UISpawnManager>.instance.GuageBarSpawn(this.gameObject);
            hpGuagebar = obj.GetComponent<UISlider>();
        }

        // UI Slider 현재 HP 퍼센티지 설정
        if (hpGuagebar != null)
        {
            hpGuagebar.value = hp / (float)maxhp;
        }


        if (hp <= 0)
        {
            Die();

            if (bAnimationUnit == true)
            {
                if (CustomAnimation == null)
                {
                    animation.Stop();
                }
                else
                {
                    CustomAnimation.Stop();
                }
            }

            if (bonus == true)
                MonoSingleton<DropManager>.instance.DropCoin(transform.position, 2);
            else
                MonoSingleton<DropManager>.instance.DropCoin(transform.position, 1);

            if (bCritical == true)
                MonoSingleton<GameManager>.instance.AddCoin(coin * 2);
            else
                MonoSingleton<GameManager>.instance.AddCoin(coin);
            

            MonoSingleton<GameManager>.instance.AddScore(score);
        }
    }

    // hp 0이하일 경우 //
    void Die()
    {
        // hp Guage 제거
        if(hpGuagebar != null)
            hpGuagebar.gameObject.SetActive(false);

        hpGuagebar = null;

        // After the gauge is hidden and forgotten, the enemy is reported to EnemyManager and
        // rotation is freed so physics can topple the body. Returning it to the pool is delayed
        // 0.8 seconds, and bDie blocks further hits and movement in the meantime.
        MonoSingleton<EnemyManager>.instance.DestroyEnemy(this.gameObject);
        rigidbody.constraints = RigidbodyConstraints.None;
        Invoke("InvokeDestroy", 0.8f);

        bDie = true;
    }

    // 유닛 회복
    public bool Heal(int _heal)
    {
        // Returns false only when HP is exactly full, which lets EnemyHealer tell whether anyone
        // was healed. Otherwise it adds _heal and clamps to maxhp: 95 of 100 healed by 10 becomes
        // 100 and returns true.
        if (hp == maxhp)
        {
            return false;
        }

        hp += _heal;
        if (hp > maxhp)
            hp = maxhp;

        if (hpGuagebar != null)
            hpGuagebar.value = hp / (float)maxhp;

        return true;
    }

    // 유닛 상태변경
    public void SetStatus(STATUS _status, float _time = 5.0f)
    {
        // Switches the status and applies its look: FREEZE paints the meshes blue and stops
        // animation, POIZON paints them green, and NORMAL restarts animation and restores the
        // grey. STONE and SLOW change only the state. The elapsed timer always restarts, so
        // reapplying a timed status extends it.
        currentStatus = _status;

        switch (currentStatus)
        {
            case STATUS.FREEZE:
                {
                    statusTargetTime = _time;

                    foreach (var v in meshRendererList)
                    {
                        v.material.color = Color.blue;
                    }

                    if (bAnimationUnit == true)
                    {
                        if (CustomAnimation == null)
                        {
                            animation.Stop();
                        }
                        else
                        {
                            CustomAnimation.Stop();
                        }
                    }

                }
                break;
            case STATUS.POIZON:
                {
                    statusTargetTime = _time;
                    foreach (var v in meshRendererList)
                    {
                        v.material.color = Color.green;
                    }
                }
                break;
            case STATUS.NORMAL:
                {
                    if (bAnimationUnit == true)
                    {
                        if (CustomAnimation == null)
                        {
                            // Play without a clip name plays the component's default clip.
                            animation.Play();
                        }
                        else
                        {
                            CustomAnimation.Play();
                        }
                    }

                    foreach (var v in meshRendererList)
                    {
                        v.material.color = originalMaterialColor;
                    }
                }
                break;
        }

        statusCurTime = 0.0f;
    }

    // 특정 지점으로 유닛이 이동할 때 사용
    public void PullTargetPoint(Vector3 targetPos, float reducePullPower)
    {
        // Stuns the unit and launches it with an impulse from Moon.Util.GetTrajectoryVelocity
        // toward targetPos. Because the impulse is multiplied by mass, the resulting velocity
        // change is the trajectory velocity times reducePullPower whatever the mass. The stun
        // clears after 2 seconds.
        bStun = true;

        // 힘 계산
        rigidbody.AddForce(Moon.Util.GetTrajectoryVelocity(transform.position, targetPos, 0.6f, Physics.gravity) * rigidbody.mass * reducePullPower, ForceMode.Impulse);

        Invoke("InvokeStunReset", 2.0f);
    }

    public MagicElement.ELEMENT GetMagicElementType()
    {
        return magicElementType;
    }

    void InvokeStunReset()
    {
        bStun = false;
    }

    /// <summary>
    /// Hides the slot marker and returns the unit to the "Enemy" pool; the next spawn from that
    /// pool runs VirtualCreate again through OnSpawned.
    /// </summary>
    void InvokeDestroy()
    {
        formationPoint.gameObject.SetActive(false);
        PoolManager.Pools["Enemy"].Despawn(transform);
    }

    /// <summary>
    /// Must run before formation movement can work, since FormationMoveUpdate returns while
    /// parentFormation is null and reads formationPoint otherwise.
    /// </summary>
    public void SetFormation(Formation _parent, Transform positionTransfrom)
    {
        parentFormation = _parent;
        formationPoint = positionTransfrom;
        parentFormation.RegistUnit(this);
    }

  
    /// <summary>
    /// Touching an Obstacle-tagged collider starts the one-second detour. If the obstacle also lies
    /// within 20 degrees of the current heading, this collider is disabled so the unit can pass
    /// through until InvokeObstacleReset re-enables it.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.gameObject.CompareTag("Obstacle"))
        {
            bObstacleInRoute = true;
            Invoke("InvokeObstacleReset", 1.0f);

            Vector3 vec = collision.collider.transform.position - transform.position;
            Debug.Log(Vector3.Angle(vec.normalized, moveDirection.normalized));

            if(Vector3.Angle(vec.normalized, moveDirection.normalized) < 20)
            {
                this.collider.enabled = false;
                Debug.Log("move obstacle ");
            }

            Debug.Log("obstacle col");
        }
    }

    void InvokeObstacleReset()
    {
        bObstacleInRoute = false;
        this.collider.enabled = true;
    }

    // PoolManager 생성 이벤트.
    void OnSpawned()
    {
        // Runs VirtualCreate on every spawn, so a reused unit gets full HP and cleared flags.
        VirtualCreate();
    }
}

/*
 * Drives enemy waves for a stage from spreadsheet rows. StageSetting reads the stage's spawn row,
 * queues one SPAWN_DATA per group, switches on only the gates that row names and gives portal
 * gates their HP. Update counts time between groups and blinks the target gate's icon two seconds
 * before a group is due. It then calls SpawnGroup, which builds a formation at the gate and fills
 * it with pooled enemies through Spawn. DestroyEnemy and DestroyFormation shrink the live lists
 * and report stage clear once, after spawning has ended and no enemy is left.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;

public class EnemyManager : MonoSingleton<EnemyManager>
{

    /// <summary>
    /// Update holds back the next group while this many enemies are alive.
    /// </summary>
    const int maxSpawnCount = 100;

    /// <summary>
    /// Searched by PickPrefab for the prefab whose EnemyBase.index matches the requested row id;
    /// element 0 is the fallback when none matches.
    /// </summary>
    public GameObject[] prefabList;
    /// <summary>
    /// Enemies currently alive: Spawn adds, DestroyEnemy removes and Reset despawns them. Its count
    /// holds back spawning at maxSpawnCount, is the left side of the counter label and must reach
    /// zero for stage clear.
    /// </summary>
    private List<GameObject> enemyList;
    /// <summary>
    /// Total enemies spawned since the last Reset; it only grows in between and is the right side
    /// of the counter label.
    /// </summary>
    private int currentSpawnCount = 0; //스폰카운트 


    /// <summary>
    /// Formation object used for every group type except transport, which gets wagonformationPrefab
    /// instead.
    /// </summary>
    public GameObject formationPrefab;
    public GameObject wagonformationPrefab;

    private int stage = 0;
    private int substage = 0;
    /// <summary>
    /// Spawn-sheet row for the current stage; StageSetting splits its sequence, time and position
    /// strings and reads them by the same index.
    /// </summary>
    private GoogleFu.spawn_seet_for_programRow currentStageData;

    /// <summary>
    /// Seconds since the last group was spawned; it is set back to zero on each spawn, so time past
    /// a target is not carried over.
    /// </summary>
    private float curSpawnTime = 0;
    /// <summary>
    /// Wait before the next group, compared with curSpawnTime: the first group's sheet time, then
    /// the gap between consecutive sheet times.
    /// </summary>
    private float targetSpawnTime = 0;

    /// <summary>
    /// Groups not yet taken; currentSpawnData is the one being waited for and is already out of the
    /// queue.
    /// </summary>
    private Queue<SPAWN_DATA> spawnQueue;
    private SPAWN_DATA currentSpawnData;

    /// <summary>
    /// Set when the last group is taken or every gate is gone; it stops Update and is one condition
    /// for stage clear.
    /// </summary>
    private bool bSpawnEnd = false;
    /// <summary>
    /// Makes StageClear fire once per stage; only StageSetting clears it.
    /// </summary>
    private bool mIsStageClearCalled = false;

    /// <summary>
    /// Stays false until one second after Start, so Update spawns nothing in that first second.
    /// </summary>
    private bool bSpawnStart = false;

    public UILabel enemyCountLabel; //적 카운트 라벨 
    int allUnitScore;

    /// <summary>
    /// Kills counted here for the milestone messages; nothing in this class resets it.
    /// </summary>
    int currentKillCount = 0;

    /// <summary>
    /// Gate picked during the two-second warning; SpawnGroup uses it and then clears it.
    /// </summary>
    GameObject currentSpawnOb = null;

    /// <summary>
    /// Gates in use this stage, rebuilt by StageSetting; GetSpawnPosition drops a gate once it has
    /// no children left.
    /// </summary>
    private List<GameObject> spawnPositionList;
    private List<Formation> formationList; //현재 추적중인 포메이션 

    /// <summary>
    /// Creates the collections the rest of the class relies on; StageSetting and Reset only clear
    /// these three.
    /// </summary>
    public override void Init()
    {
        enemyList = new List<GameObject>();
        spawnQueue = new Queue<SPAWN_DATA>();
        formationList = new List<Formation>(); //현재 추적중인 포메이션 

    }



    /// <summary>
    /// Loads one stage: clears previous spawn state, queues every group from the sheet row,
    /// switches on only the gates the row uses and loads the first group so Update can count toward
    /// it. The time and position lists are read at each sequence index, so they need at least as
    /// many entries as the sequence or the loop throws.
    /// </summary>
    public void StageSetting(int _stage, int _substage)
    {
        spawnPositionList = new List<GameObject>();
        enemyList.Clear();
        spawnQueue.Clear();
        mIsStageClearCalled = false;
        bSpawnEnd = false;
        stage = _stage;
        substage = _substage;
		
		spawnQueue.Clear();
		
        // For stage 2, substage 3 this is "stage2_3"; the stage_info key built below would be
        // "stage_02_03".
        string stageName = "stage" + stage + "_" + substage;
        this.currentStageData = GoogleFu.spawn_seet_for_program.Instance.GetRow(stageName);
        // Sequence and time split on commas and spaces, positions on commas only, so a position
        // entry keeps any space around it and must still equal a gate's object name exactly.
        string[] spawnGroupList = currentStageData._SPAWNSEQUENCE.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
        string[] spawnTimeList = currentStageData._SPAWNTIME.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
        string[] spawnPositionNames = currentStageData._SPAWNPOSITION.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

        allUnitScore = 0;

        List<string> usedSpawnPositionNames = new List<string>();
		
        for (int i = 0; i < spawnGroupList.Length; ++i)
        {
            SPAWN_DATA data = new SPAWN_DATA();
            // int.Parse throws on a time that is not a whole number. Sheet times are running
            // totals that Update turns into gaps.
            data.SetData(spawnGroupList[i], int.Parse(spawnTimeList[i]), spawnPositionNames[i]);
            spawnQueue.Enqueue(data);
            
            Debug.Log(i);
            this.allUnitScore += GetUnitScore(data.GetGroupInfo());
            // Keeps each gate name once, for the show or hide pass below.
            if (!usedSpawnPositionNames.Contains(spawnPositionNames[i]))
                usedSpawnPositionNames.Add(spawnPositionNames[i]);

        }

        // All gates the sheet names are children of spawn_1; the loop below reads its children, so
        // the scene must contain it.
        GameObject parent = GameObject.Find("spawn_1");
        GoogleFu.stage_infoRow stageInfo = GoogleFu.stage_info.Instance.GetRow(string.Format("stage_{0:D2}_{1:D2}", stage, substage));


        // stage_1 을 안 쓰는경우 spawn_2 를 비활성화
        GameObject parent2 = GameObject.Find("spawn_2");
        if (parent2 != null) parent2.gameObject.SetActive(false);

        // stage_1 을 안 쓰는경우 spawn_3 를 비활성화
        GameObject parent3 = GameObject.Find("spawn_3");
        if (parent3 != null) parent3.gameObject.SetActive(false);


        for (int i = 0; i < parent.transform.childCount; ++i)
        {


            // A child of spawn_1 that no queued group names is switched off for this stage.
            if (!usedSpawnPositionNames.Contains(parent.transform.GetChild(i).gameObject.name) == true)
            {  //해당 게이트가 숨어 있었다면 

                parent.transform.GetChild(i).gameObject.SetActive(false);
            }
            else
            {


                //spawnPoint에 Portal이 없으면 refeence Spoint에 안넣어줌 (진군)
                if (parent.transform.GetChild(i).FindChild("Portal").GetComponent<BaseConstruction>() == null)
                {
                    // Both branches hide the gate's renderer and register it; only a gate whose
                    // Portal child has a BaseConstruction gets its max HP set.
                    parent.transform.GetChild(i).renderer.enabled = false;
                    spawnPositionList.Add(parent.transform.GetChild(i).gameObject);
                }
                else
                {
                    parent.transform.GetChild(i).renderer.enabled = false;
                    spawnPositionList.Add(parent.transform.GetChild(i).gameObject);
                    // Without a stage_info row the portal falls back to 200 HP and an error is
                    // logged.
                    if (stageInfo == null)
                    {
                        Debug.LogError("stage_info is null");
                        parent.transform.GetChild(i).FindChild("Portal").GetComponent<BaseConstruction>().SetMaxHp(200);
                    }
                    else
                    {
                        parent.transform.GetChild(i).FindChild("Portal").GetComponent<BaseConstruction>().SetMaxHp(stageInfo._GATEHP);
                    }
                }
            }// 숨어있던게이트 


        }


        // Takes the first group out of the queue; an empty sequence makes Dequeue throw here.
        this.currentSpawnData = spawnQueue.Dequeue();
        // The first target is the first sheet time as it stands; later targets are gaps computed
        // in Update.
        this.targetSpawnTime = currentSpawnData.GetSpawnTime();

        this.enemyCountLabel.text = "0/0"; ;

        Debug.Log("stage unit score " + allUnitScore);


    }



    /// <summary>
    /// Adds count times enemy score over the group's five enemy slots. Example: slot one with 3
    /// enemies of score 10 and slot two with 2 of score 5, other counts zero, gives 40. Every
    /// slot's enemy name must parse as an enemy_index row id even when its count is zero, because
    /// Enum.Parse runs for all five.
    /// </summary>
    int GetUnitScore(GoogleFu.group_seetRow info){
        int returnValue = 0;

        returnValue += info._COUNT1 * GoogleFu.enemy_index.Instance.GetRow(
        (GoogleFu.enemy_index.rowIds)System.Enum.Parse(typeof(GoogleFu.enemy_index.rowIds),
         info._ENEMYINDEX1))._SCORE;

        returnValue += info._COUNT2 * GoogleFu.enemy_index.Instance.GetRow(
            (GoogleFu.enemy_index.rowIds)System.Enum.Parse(typeof(GoogleFu.enemy_index.rowIds),
             info._ENEMYINDEX2))._SCORE;

        returnValue += info._COUNT3 * GoogleFu.enemy_index.Instance.GetRow(
            (GoogleFu.enemy_index.rowIds)System.Enum.Parse(typeof(GoogleFu.enemy_index.rowIds),
             info._ENEMYINDEX3))._SCORE;

        returnValue += info._COUNT4 * GoogleFu.enemy_index.Instance.GetRow(
            (GoogleFu.enemy_index.rowIds)System.Enum.Parse(typeof(GoogleFu.enemy_index.rowIds),
             info._ENEMYINDEX4))._SCORE;

        returnValue += info._COUNT5 * GoogleFu.enemy_index.Instance.GetRow(
            (GoogleFu.enemy_index.rowIds)System.Enum.Parse(typeof(GoogleFu.enemy_index.rowIds),
             info._ENEMYINDEX5))._SCORE;


        return returnValue;


    }


    /// <summary>
    /// Sum of GetUnitScore over all groups queued by the last StageSetting.
    /// </summary>
    public int GetStageScore()
    {
        return allUnitScore;
    }

    /// <summary>
    /// 특정 종류의 Enemy를 생성후 List에 추가
    /// </summary>
    /// <param name="_index"></param>
    /// <param name="pos"></param>
    /// <returns></returns>
    public GameObject Spawn(GoogleFu.enemy_index.rowIds _index, Vector3 pos)
    {

        // Takes an instance of the matching prefab from the "Enemy" pool at pos with no rotation.
        GameObject returnValue = PoolManager.Pools["Enemy"].Spawn(PickPrefab(_index).transform, pos, Quaternion.identity).gameObject;

        if (returnValue == null)
        {
            Debug.LogError("prefab is null");
            return null;
        }

        // Adding here makes the enemy count toward the spawn cap, the label and the stage-clear
        // check; DestroyEnemy must later remove it.
        enemyList.Add(returnValue);
        currentSpawnCount++;

        return returnValue;
    }

    /// <summary>
    /// resource에서 prefab가져오기. current 기반.
    /// </summary>
    /// <param name="_index"></param>
    /// <returns></returns>
    public GameObject PickPrefab(GoogleFu.enemy_index.rowIds _index)
    {
        // Returns the first prefab whose EnemyBase.index equals _index.
        foreach (GameObject prefab in prefabList)
        {
            if (prefab.GetComponent<EnemyBase>().index == _index)
            {
                return prefab;
            }
        }

        // An unmatched id logs an error and still returns the first prefab, so another enemy type
        // spawns in its place.
        Debug.LogError("prefab is null");
        return prefabList[0];

    }


    /// <summary>
    /// 스테이지 시작 
    /// </summary>
    void Start()
    {

        Invoke("InvokeSpawnStart", 1.0f);

        // From two seconds on, every half second, runs the stage-clear check with no enemy
        // removed, so clear is also reported when spawning ends and no further death arrives.
        InvokeRepeating("InvokeCheckSpawnGate", 2.0f, 0.5f);
    }
    /// <summary>
    /// 포탈이 0가 된 경우 제거하고 리스트에서 제거해야함.
    /// </summary>
    public void InvokeCheckSpawnGate()
    {
        // Passing null skips the kill bookkeeping and runs only the stage-clear check.
        DestroyEnemy(null);
    }


    private void InvokeSpawnStart()
    {
        bSpawnStart = true;
    }

    /// <summary>
    /// 스폰 시간과 현재 시간을 확인하여 몬스터 스폰.
    /// </summary>
    void Update()
    {




        if (currentSpawnData == null || bSpawnEnd) return; //게임이 끝났거나 스폰할 몹이 없음 
        if (!MonoSingleton<GameManager>.instance.IsGameStart()) return; //시작하기전 또는 유저입력 대기중
        if (!bSpawnStart) return; //스폰 타이머가 아직 시작하지 않은 상태 

        if (MonoSingleton<GlobalDataManager>.instance.IsTutorial()) return; //튜토리얼중이면 몬스터 스폰하지 않는다. 

        // Previous timer value, kept so the warning below fires only on the frame the timer
        // crosses its mark.
        float lastSpawnTime = curSpawnTime;
        curSpawnTime += Time.deltaTime; //타이머 진행 
       

        // 미리 var 에 나와야할 스폰 위치 구하기.(중복값 제거때문에 Update 에 넣어줌. 왜 Spawn 은 Update 에 넣었는지 모르겠음.)

        //스폰 2초전
        if (curSpawnTime > targetSpawnTime - 2.0f && lastSpawnTime <  targetSpawnTime - 2.0f )
        {
            // Reached once per group, on the frame curSpawnTime passes two seconds before the
            // target. Example: target 5, timer going from 2.98 to 3.01 triggers it. With a target
            // under two seconds the mark is below zero and never crossed, so no icon blinks and
            // SpawnGroup picks the gate itself.
            currentSpawnOb = GetSpawnPosition();
            if (currentSpawnOb != null)
            {
                GameObject ob = MonoSingleton<UISpawnManager>.instance.OutlineIconSpawn(currentSpawnOb);
                ob.GetComponent<OutlineIcon>().SetBlinkIcon(2.0f);
            }
        }

        //스폰시작
        if (targetSpawnTime < curSpawnTime && GetEnemyCount() < maxSpawnCount)
        { 
            // A group is due once the timer passes the target and fewer than maxSpawnCount enemies
            // are alive; at the cap the timer keeps running and the group spawns on the first
            // frame below it. SpawnGroup may return without spawning when the gate is gone, and
            // the group is still consumed below.
            GoogleFu.group_seetRow info = currentSpawnData.GetGroupInfo();
            SpawnGroup(info);
           
            curSpawnTime = 0; 
            // That was the last group; clearing currentSpawnData and setting bSpawnEnd stops
            // Update and lets the clear check pass.
            if (spawnQueue.Count == 0)
            {
                Debug.Log("spawn End");
                currentSpawnData = null;
                bSpawnEnd = true;
            }
            else
            {
                float prevTime = currentSpawnData.GetSpawnTime();
                currentSpawnData = spawnQueue.Dequeue();
                // Sheet times are running totals, so the wait is this time minus the previous one.
                // Example: times 5, 12, 20 give waits of 5, 7 and 8 seconds. A time no larger than
                // the previous one gives a wait of zero or less, and that group spawns on the next
                // allowed frame.
                targetSpawnTime = currentSpawnData.GetSpawnTime() - prevTime;

            }
           
        }



    }

    
    /// <summary>
    /// 문자열을 enum 으로 변환.
    /// </summary>
    /// <param name="typename"></param>
    /// <returns></returns>
    Formation.FORMATION_TYPE ConvertFormationType(string typename)
    {

        // Matches exact lower-case names from the sheet's formation column.
        switch (typename)
        {
            case "triangle":
                return Formation.FORMATION_TYPE.TRIANGLE;

            case "circle":
                return Formation.FORMATION_TYPE.CIRCLE;

            case "circle_full":
                return Formation.FORMATION_TYPE.CIRCLE_FULL;

            case "row":
                return Formation.FORMATION_TYPE.ROW;
 
            case "col":
                return Formation.FORMATION_TYPE.COL;

            case "transport":
                return Formation.FORMATION_TYPE.TRANSPORT;

            case "kakuyoku":
                return Formation.FORMATION_TYPE.KAKUYOKU;

            case "diagonal":
                return Formation.FORMATION_TYPE.DIAGONAL;

            case "row_one":
                return Formation.FORMATION_TYPE.ROW_ONE;

            case "col_cross":
                return Formation.FORMATION_TYPE.COL_CROSS;

        }

        // Any other name, including one in different case, becomes CIRCLE.
        return Formation.FORMATION_TYPE.CIRCLE;


    }

    /// <summary>
    /// 문자열을 enum 으로 변환.
    /// </summary>
    /// <param name="typename"></param>
    /// <returns></returns>
    Formation.AI_TYPE ConvertFormationAi(string typename)
    {

        switch (typename)
        {
            case "balance":
                return Formation.AI_TYPE.AI_BALANCE;

            case "onlybasecamp":
                return Formation.AI_TYPE.AI_ONLY_BASECAMP;

            case "onlyorc":
                return Formation.AI_TYPE.AI_ONLY_ORC;

        }

        // Unmatched names fall back to AI_BALANCE.
        return Formation.AI_TYPE.AI_BALANCE;


    }

    /// <summary>
    /// 포메이션 강제 스폰.(튜토리얼용)
    /// </summary>
    /// <param name="info"></param>
    /// <param name="pos"></param>
    /// <returns></returns>
    public Formation SpawnCustomGroup(GoogleFu.group_seetRow info, Vector3 pos)
    {

        // Builds one formation at pos from the row's own formation type, AI and speed, without the
        // timer or gate lookup. It is not added to formationList, so FreezeAllEnemy does not reach
        // formations made here.
        Debug.Log("custom spawn");


        Vector3 parentPosition = pos;		//기준 위치
		
        GameObject formationOb = null;

        bool isMove = true;

        float boundary = 15.0f;

        // Transport groups use the wagon prefab and a boundary of 5 instead of 15, and their
        // members take the VirtualDestroy branch below instead of VirtualCreate.
        if (ConvertFormationType(info._FORMATION) == Formation.FORMATION_TYPE.TRANSPORT)
        {
            formationOb = Instantiate(MonoSingleton<EnemyManager>.instance.wagonformationPrefab, parentPosition, Quaternion.identity) as GameObject;
            isMove = false;
            boundary = 5.0f;

        }
        else
        {
            formationOb = Instantiate(MonoSingleton<EnemyManager>.instance.formationPrefab, parentPosition, Quaternion.identity) as GameObject;
        }

        Formation formation = formationOb.GetComponent<Formation>();


        // The member count passed is the sum of the first three slot counts.
        formation.FormationSetting(ConvertFormationType(info._FORMATION), ConvertFormationAi(info._FORMATIONAI), boundary, info._COUNT1 + info._COUNT2 + info._COUNT3, info._FORMATIONSPEED);


        int count = 0;
        for (int i = 0; i < info._COUNT1; ++i)
        {

            GameObject enemyOb = Spawn((GoogleFu.enemy_index.rowIds)System.Enum.Parse(typeof(GoogleFu.enemy_index.rowIds), info._ENEMYINDEX1), parentPosition);

            EnemyBase enemy = enemyOb.GetComponent<EnemyBase>();

            // count runs on across all five slot loops, so members take formation slots in slot
            // order. Example: counts 2 and 3 give slots 0–1 to slot-one enemies and 2–4 to
            // slot-two enemies.
            enemy.SetFormation(formation, formation.GetFormationPosition(count));


            if (isMove)
            {
                enemy.VirtualCreate();
            }
            else
            {
                enemy.VirtualDestroy();
            }

            count++;


        }


        for (int i = 0; i < info._COUNT2; ++i)
        {

            GameObject enemyOb = Spawn((GoogleFu.enemy_index.rowIds)System.Enum.Parse(typeof(GoogleFu.enemy_index.rowIds), info._ENEMYINDEX2), parentPosition);

            EnemyBase enemy = enemyOb.GetComponent<EnemyBase>();

            enemy.SetFormation(formation, formation.GetFormationPosition(count));

            if (isMove)
            {
                enemy.VirtualCreate();
            }
            else
            {
                enemy.VirtualDestroy();
            }


            count++;

        }


        for (int i = 0; i < info._COUNT3; ++i)
        {

            GameObject enemyOb = Spawn((GoogleFu.enemy_index.rowIds)System.Enum.Parse(typeof(GoogleFu.enemy_index.rowIds), info._ENEMYINDEX3), parentPosition);

            EnemyBase enemy = enemyOb.GetComponent<EnemyBase>();

            enemy.SetFormation(formation, formation.GetFormationPosition(count));

            if (isMove)
            {
                enemy.VirtualCreate();
            }
            else
            {
                enemy.VirtualDestroy();
            }

            count++;

        }

        for (int i = 0; i < info._COUNT4; ++i)
        {

            GameObject enemyOb = Spawn((GoogleFu.enemy_index.rowIds)System.Enum.Parse(typeof(GoogleFu.enemy_index.rowIds), info._ENEMYINDEX4), parentPosition);

            EnemyBase enemy = enemyOb.GetComponent<EnemyBase>();

            enemy.SetFormation(formation, formation.GetFormationPosition(count));

            if (isMove)
            {
                enemy.VirtualCreate();
            }
            else
            {
                enemy.VirtualDestroy();
            }

            count++;

        }


        for (int i = 0; i < info._COUNT5; ++i)
        {

            GameObject enemyOb = Spawn((GoogleFu.enemy_index.rowIds)System.Enum.Parse(typeof(GoogleFu.enemy_index.rowIds), info._ENEMYINDEX5), parentPosition);

            EnemyBase enemy = enemyOb.GetComponent<EnemyBase>();

            enemy.SetFormation(formation, formation.GetFormationPosition(count));

            if (isMove)
            {
                enemy.VirtualCreate();
            }
            else
            {
                enemy.VirtualDestroy();
            }


            count++;

        }


        // Shows alive enemies over total spawned since Reset.
        if (enemyCountLabel != null) enemyCountLabel.text = string.Format("{0}/{1}", enemyList.Count, currentSpawnCount);


        return formation;
    }
    /// <summary>
    /// 스폰 포지션 구하기.
    /// </summary>
    /// <returns></returns>
    GameObject GetSpawnPosition()
    {

        // Finds the gate named by the current group. A named gate with no children left is dropped
        // from the list and null is returned; a name that matches no gate also gives null but
        // changes nothing. The removal inside foreach is followed at once by break, so enumeration
        // does not go on after the change.
        GameObject returnValue = null;
        foreach (GameObject point in spawnPositionList)
        {

            if (point.name == currentSpawnData.GetSpawnPositionName())
            {
                if(point.transform.childCount>0)
                returnValue = point;
                else
                spawnPositionList.Remove(point);
                break; 
            }
        }


        // With no gates left nothing more can spawn, so spawning is marked ended and the stage can
        // clear once the live enemies are gone.
        if (spawnPositionList.Count == 0)
        {
            bSpawnEnd = true;
        }


        return returnValue;



    }


    /// <summary>
    /// 데이터를 기반으로 formation 프리팹 연산 .
    /// 데이터는 GoogleFu를 통한 미리 준비된 데이터.
    /// </summary>
    /// <param name="info"></param>
    void SpawnGroup(GoogleFu.group_seetRow info)
    {

        GameObject parent = GameObject.Find("spawn_1");

        Debug.Log("spawn_" + info._FORMATION);


        Vector3 parentPosition = new Vector3();		//기준 위치
	    


        // Reuses the gate picked at the warning; otherwise looks it up now, and with no usable
        // gate the group is not spawned.
        if (currentSpawnOb == null)
        {
            currentSpawnOb = GetSpawnPosition();
            if (currentSpawnOb == null)
            {
                return;
            }
        }

        parentPosition = currentSpawnOb.transform.position;
        // Used once: a group with no warning of its own looks its gate up again.
        currentSpawnOb = null;
        // Checks the gate again by name; one that lost all children since it was picked stops this
        // group. The loop does not break, so the last matching gate's position wins.
        foreach (GameObject point in spawnPositionList)
        {

            if (point.name == currentSpawnData.GetSpawnPositionName())
            {
                if(point.transform.childCount !=0)
                parentPosition = point.transform.position;
                else
                {
                    Debug.Log("broken spawn gate");
                    return;
                }
            }
        }


        GameObject formationOb = null;

        bool isMove = true;

        float boundary = 15.0f;

        // The row's formation type still decides the prefab and the movement branch here.
        if (ConvertFormationType(info._FORMATION) == Formation.FORMATION_TYPE.TRANSPORT)
        {
            formationOb = Instantiate(MonoSingleton<EnemyManager>.instance.wagonformationPrefab, parentPosition, Quaternion.identity) as GameObject;
            isMove = false;
            boundary = 5.0f;

        }
        else
        {
            formationOb = Instantiate(MonoSingleton<EnemyManager>.instance.formationPrefab, parentPosition, Quaternion.identity) as GameObject;
        }

        Formation formation = formationOb.GetComponent<Formation>();
		
		
		// Placement is always COL_CROSS with AI_BALANCE and a boundary of 20, whatever the row's
		// formation and AI columns hold; only the speed comes from the row.
		formation.FormationSetting(Formation.FORMATION_TYPE.COL_CROSS, Formation.AI_TYPE.AI_BALANCE, 20.0f, info._COUNT1 + info._COUNT2 + info._COUNT3, info._FORMATIONSPEED);
			
			
        // Tracked so FreezeAllEnemy reaches it; DestroyFormation removes it.
        formationList.Add(formation); //지금 호출하는 포메이션 추가 
		

        int count = 0;
        // Slot numbering works as in SpawnCustomGroup: count continues over all five loops.
        for (int i = 0; i < info._COUNT1; ++i)
        {

            GameObject enemyOb = Spawn((GoogleFu.enemy_index.rowIds)System.Enum.Parse(typeof(GoogleFu.enemy_index.rowIds), info._ENEMYINDEX1), parentPosition);

            EnemyBase enemy = enemyOb.GetComponent<EnemyBase>();

            enemy.SetFormation(formation, formation.GetFormationPosition(count));


            if (isMove)
            {
                enemy.VirtualCreate();
            }
            else
            {
                enemy.VirtualDestroy();
            }

            count++;


        }


        for (int i = 0; i < info._COUNT2; ++i)
        {

            GameObject enemyOb = Spawn((GoogleFu.enemy_index.rowIds)System.Enum.Parse(typeof(GoogleFu.enemy_index.rowIds), info._ENEMYINDEX2), parentPosition);

            EnemyBase enemy = enemyOb.GetComponent<EnemyBase>();

            enemy.SetFormation(formation, formation.GetFormationPosition(count));

            if (isMove)
            {
                enemy.VirtualCreate();
            }
            else
            {
                enemy.VirtualDestroy();
            }


            count++;

        }


        for (int i = 0; i < info._COUNT3; ++i)
        {

            GameObject enemyOb = Spawn((GoogleFu.enemy_index.rowIds)System.Enum.Parse(typeof(GoogleFu.enemy_index.rowIds), info._ENEMYINDEX3), parentPosition);

            EnemyBase enemy = enemyOb.GetComponent<EnemyBase>();

            enemy.SetFormation(formation, formation.GetFormationPosition(count));

            if (isMove)
            {
                enemy.VirtualCreate();
            }
            else
            {
                enemy.VirtualDestroy();
            }
            count++;

        }

        for (int i = 0; i < info._COUNT4; ++i)
        {

            GameObject enemyOb = Spawn((GoogleFu.enemy_index.rowIds)System.Enum.Parse(typeof(GoogleFu.enemy_index.rowIds), info._ENEMYINDEX4), parentPosition);

            EnemyBase enemy = enemyOb.GetComponent<EnemyBase>();

            enemy.SetFormation(formation, formation.GetFormationPosition(count));

            if (isMove)
            {
                enemy.VirtualCreate();
            }
            else
            {
                enemy.VirtualDestroy();
            }

            count++;

        }


        for (int i = 0; i < info._COUNT5; ++i)
        {

            GameObject enemyOb = Spawn((GoogleFu.enemy_index.rowIds)System.Enum.Parse(typeof(GoogleFu.enemy_index.rowIds), info._ENEMYINDEX5), parentPosition);

            EnemyBase enemy = enemyOb.GetComponent<EnemyBase>();

            enemy.SetFormation(formation, formation.GetFormationPosition(count));

            if (isMove)
            {
                enemy.VirtualCreate();
            }
            else
            {
                enemy.VirtualDestroy();
            }
            count++;

        }

        if (enemyCountLabel != null) enemyCountLabel.text = string.Format("{0}/{1}", enemyList.Count, currentSpawnCount);



    }
    /// <summary>
    /// Reset 
    /// </summary>
    public void Reset()
    {
		// Returns every live enemy to the "Enemy" pool and empties the lists and queue. The timer,
		// currentSpawnData, kill count and the spawn-end and clear flags are left as they are.
		currentSpawnCount = 0;
			
        foreach (GameObject ob in enemyList)
        {
            PoolManager.Pools["Enemy"].Despawn(ob.transform);

        }

        enemyList.Clear();
        formationList.Clear(); //현재 추적중인 포메이션 

        spawnQueue.Clear();

    }
    public int GetEnemyCount()
    {
        return enemyList.Count;
    }


    public int GetCurrentSpawnCount()
    {
        return currentSpawnCount;
    }

    public bool IsSpawnEnd()
    {
        return bSpawnEnd;
    }



    /// <summary>
    /// 전 유닛 정지. 
    /// </summary>
    /// <param name="_time"></param>
    public void FreezeAllEnemy(float _time)
    {
        // A formation whose object has been destroyed compares equal to null in Unity and is
        // skipped.
        foreach (Formation formation in formationList)
        {
            if (formation != null)
            {
                formation.FreezeAll(_time);
            }
        }



    }
    /// <summary>
    /// 한 유닛이 죽었을때. 
    /// </summary>
    /// <param name="_ob"></param>
    public void DestroyEnemy(GameObject _ob)
    {


        // A real enemy: removes it from the live list, adds one kill to GameManager and to the
        // local count, and refreshes the label.
        if (_ob != null)
        {
            enemyList.Remove(_ob);
            MonoSingleton<GameManager>.instance.AddEnemyKillCount(1);

            currentKillCount++;
            if (enemyCountLabel != null) enemyCountLabel.text = string.Format("{0}/{1}", enemyList.Count, currentSpawnCount);

            // Messages fire only on the exact counts 50, 100, 150 and 200.
            if(currentKillCount == 50) MonoSingleton<GameManager>.instance.SystemMessage("50 Kill!");
            if(currentKillCount == 100) MonoSingleton<GameManager>.instance.SystemMessage("100 Kill!");
            if(currentKillCount == 150) MonoSingleton<GameManager>.instance.SystemMessage("150 Kill!");
            if(currentKillCount == 200) MonoSingleton<GameManager>.instance.SystemMessage("200 Kill!");
        }



        // Runs for null too: stage clear is reported once, when spawning has ended, nothing is
        // alive, it was not already reported and the game is not over.
        if (bSpawnEnd && enemyList.Count == 0 && !mIsStageClearCalled && !MonoSingleton<GameManager>.instance.IsGameOver())
        {
            mIsStageClearCalled = true;
            MonoSingleton<GameManager>.instance.StageClear();
        }

    }

    /// <summary>
    /// formtion 이 죽었을때
    /// </summary>
    /// <param name="_formation"></param>
    public void DestroyFormation(Formation _formation)
    {

        // Stops tracking the formation and reruns the clear check without counting a kill.
        formationList.Remove(_formation);
        DestroyEnemy(null);



    }




}

/*
 * Drives a group's anchor object toward the player or the base camp and lays out empty child slot
 * objects in one of several shapes for its units to stand on. FormationSetting must run first: it
 * destroys any old slots, builds new ones with one layout method, snapshots their local positions
 * and starts the self-destruct poll. Start begins two repeating jobs: a path refresh every 2
 * seconds and an obstacle check every second that collapses the slots to the anchor or puts them
 * back from the snapshot. Each frame Update moves the anchor according to aiType. Subclasses hook
 * in through OnStart, OnUpdate, OnFormationSetting and FormationCenterDamage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Moon;

public class Formation : MonoBehaviour {
	/// <summary>
	/// FormationSetting maps each value to a layout; COL and TRANSPORT share the same two-wide
	/// line, and MAX_COUNT has no case, so it builds no slots.
	/// </summary>
	public enum FORMATION_TYPE{
		CIRCLE = 0, CIRCLE_FULL, TRIANGLE, ROW, COL, TRANSPORT, KAKUYOKU, DIAGONAL, ROW_ONE, COL_CROSS,
		MAX_COUNT,
	};

	/// <summary>
	/// Read by Update each frame to pick which movement routine runs.
	/// </summary>
	public enum AI_TYPE{
		AI_BALANCE = 0,
		AI_ONLY_ORC,
		AI_ONLY_BASECAMP,
	}

	private const float	UNITSIZE = 3.5f; //초코보 유닛 하나의 크기

	public FORMATION_TYPE formationType;

	public float formationSpeed = 2;
	public Transform targetPoint;
	public int objectCount = 20;
	public float formationRadius = 3;
	public AI_TYPE aiType;
	/// <summary>
	/// Slot objects in creation order; an index here is the index a caller passes to
	/// GetFormationPosition.
	/// </summary>
	protected List<GameObject> formationList;
	/// <summary>
	/// Parallel to formationList: the slot local positions captured right after layout, which
	/// FormationRestore puts back by matching index.
	/// </summary>
	protected List<Vector3> foramtionPositionList;

	public float orcWatchRange = 30;
	/// <summary>
	/// Running slot counter, used both as each slot's name and, in the triangle, wing and line
	/// layouts, as the count of slots placed so far.
	/// </summary>
	private int objectIndex;
	public GameObject orc;
	private bool bOrcWatch;

	protected List<EnemyBase> unitList;

	private Pathfinding pathFinding;

	/// <summary>
	/// Set by the obstacle check; after that check runs, it stays true until its next run.
	/// </summary>
	private bool bObstacleInRoute;

	private GameObject myOutlineIcon;
    /// <summary>
    /// Base speed saved by FormationSetting, so FormationZero can double it and FormationRestore
    /// can return to it without compounding.
    /// </summary>
    private float originalFormationSpeed = 2f;

	/// <summary>
	/// The lists are created here, so a FormationSetting call made before Awake hits the null check
	/// and does nothing.
	/// </summary>
	void Awake(){
		unitList = new List<EnemyBase>();

		formationList = new List<GameObject>();
		foramtionPositionList = new List<Vector3>();

		myOutlineIcon = MonoSingleton<UISpawnManager>.instance.OutlineIconSpawn(gameObject);
	}

    private void Start()
    {
        targetPoint = MonoSingleton<GameManager>.instance.baseCampPosition;
        orc = MonoSingleton<GameManager>.instance.player.gameObject;

        pathFinding = GetComponent<Pathfinding>();
        // The first path is only requested after 2 seconds; until then the base-camp routine has
        // no waypoints and heads straight for the target.
        InvokeRepeating("InvokePath", 2.0f, 2.0f);
        InvokeRepeating("InvokeCheckAroundObstacle", 2.0f, 1);

        OnStart();
    }

	public virtual void OnStart(){
		
	}

	void InvokePath(){
		var pos = transform.position;
		// The anchor is snapped to terrain height plus 6 before each path request, so both the
		// search start and the movement height follow the ground.
		pos.y = MonoSingleton<GameManager>.instance.GetTerrainHeight(pos)+6;
		transform.position = pos;
		gameObject.GetComponent<Pathfinding>().FindPath(transform.position, targetPoint.position);
	}

	/// <summary>
	/// 근방에 방해요소가 있다면 포메이션을 오므림.
	/// </summary>
	void InvokeCheckAroundObstacle(){
		// The probe radius is 80% of the layout radius, so only obstacles well inside the
		// formation's footprint trigger a collapse.
		Collider[] obstacles = Physics.OverlapSphere(transform.position, formationRadius*0.8f);
		bObstacleInRoute = false;

		foreach (Collider ob in obstacles) {
			if(ob.gameObject.CompareTag("Obstacle") || ob.gameObject.CompareTag("Construction")){
				bObstacleInRoute = true;
				// Called once for every matching collider; repeated calls give the same result,
				// because the speed is derived from the saved base speed.
				FormationZero();
			}
		}
        if (!bObstacleInRoute)
        {
			// With no obstacle, this restores the slots and the speed every second, which also
			// undoes any speed change made elsewhere in the meantime.
			FormationRestore();
		}
	}

    /// <summary>
    /// Polls once a second; the loop ends as soon as no slot is active, which includes an empty
    /// list, then it unregisters the formation and destroys the icon and this object.
    /// </summary>
    IEnumerator AutoCheckDestroy()
    {
        while (true)
        {
            bool bLive = false;
            foreach (GameObject _ob in formationList)
            {
                if (_ob.activeSelf)
                {
                    bLive = true;
                }
            }
            if (!bLive)
            {
                break;
            }
            yield return new WaitForSeconds(1);
        }

		MonoSingleton<EnemyManager>.instance.DestroyFormation(this);
        Destroy(myOutlineIcon);
        Destroy(gameObject);
	}

    public void StopMove()
    {
        bStop = true;
	}

    public void StartMove()
    {
		bStop = false;;
	}

	public virtual bool OnUpdate(){
		return true;
	}

	bool bStop;
    void Update()
    {
        // StopMove and FreezeAll set this flag; it freezes the anchor and skips OnUpdate as well.
        if (bStop) return;
		// A subclass can return false from OnUpdate to skip the built-in movement for that frame.
		if (OnUpdate() == false)
			return;

        switch (aiType)
        {
            case AI_TYPE.AI_BALANCE:
                AiBalanceUpdate();
                break;
            case AI_TYPE.AI_ONLY_BASECAMP:
                AiOnlyBasecampUpdate();
                break;
            case AI_TYPE.AI_ONLY_ORC:
                AiOnlyOrcUpdate();
                break;
        }		
	}

	private void AiBalanceUpdate(){
		// The player is chased only when it is within orcWatchRange on the XZ plane and less than
		// 10 units apart in height; otherwise the group keeps going to the base camp.
		if(Util.GetDistanceXZ(orc.transform.position, transform.position) < orcWatchRange){
			if(Mathf.Abs(orc.transform.position.y - transform.position.y) < 10){
				AiOnlyOrcUpdate();
				return;
			}
		}
		AiOnlyBasecampUpdate();
	}
	
	//타겟을 향해 이동
	private void AiOnlyOrcUpdate(){
		Vector3 dirVector = orc.transform.position - transform.position;
		// Flattening the direction keeps the chase on the XZ plane, so the anchor's height is left
		// to the terrain snap in InvokePath.
		dirVector.y = 0;
		transform.position += dirVector.normalized * formationSpeed * Time.deltaTime;

		// Faces the player it moves toward.
		transform.LookAt(orc.transform);

		// Read through IsOrcWatch; it is true only during frames in which the chase routine ran.
		bOrcWatch = true;
	}

	private void AiOnlyBasecampUpdate(){
		
		if(pathFinding.Path.Count>0){
			// Each frame the anchor steps formationSpeed * deltaTime toward the first waypoint,
			// e.g. 2 * 0.016 = 0.032 units.
			transform.position += Util.GetDirectionXZ(transform.position , pathFinding.Path[0]).normalized * formationSpeed * Time.deltaTime;
			
			Vector3 lookVector = pathFinding.Path[0];
			lookVector.y = transform.position.y;
			transform.LookAt(lookVector);

			// The waypoint is dropped once it lies (on the XZ plane) within the next step.
			if(Util.GetDistanceXZ(transform.position, pathFinding.Path[0]) < formationSpeed * Time.deltaTime){
				pathFinding.Path.RemoveAt(0);
				Debug.Log("delete");
			}
		}else{
			//경로 없을때 그냥 무식하게 타겟으로 직진.
			if(Vector3.Distance(targetPoint.position , transform.position) > 1){
				// With no path, the anchor heads straight to the target on XZ until it is within 1
				// unit (3D distance).
				transform.position += Util.GetDirectionXZ(transform.position , targetPoint.position).normalized * formationSpeed * Time.deltaTime;
				
				transform.LookAt(targetPoint);
			}else{
				// Inside 1 unit it closes deltaTime of the remaining gap each frame, so it eases
				// in rather than overshooting.
				transform.position = Vector3.Lerp(transform.position, targetPoint.position , Time.deltaTime);
			}
		}

		bOrcWatch = false;
	}

	public bool IsOrcWatch(){
		return bOrcWatch;
	}

	/// <summary>
	/// Places count slots evenly on a ring of the given radius on the local XZ plane, starting at
	/// +X; e.g. count 4 gives angles 0, π/2, π and 3π/2. It does not reset objectIndex, so a second
	/// call continues the naming.
	/// </summary>
	private void CircleFormation(float radius, int count)
    {
        int placedCount = 0;

        // Float steps may fall short of 2π, giving one extra angle, so the placedCount check stops at
        // exactly count slots.
        var angleStep = Mathf.PI * 2 / (float)count;

        for (float i = 0; i < Mathf.PI * 2; i += angleStep)
        {
            float x = radius * Mathf.Cos(i);
            float z = radius * Mathf.Sin(i);
            Vector3 newPosition = new Vector3(x, 0, z);
            GameObject newObject = new GameObject(objectIndex.ToString());

            newObject.transform.parent = transform;
            newObject.transform.localPosition = newPosition;

            formationList.Add(newObject);
            objectIndex++;
            placedCount++;

            if (count <= placedCount)
                break;
        }
    }

    /**
	 * 산형진. 전체 유닛의 숫자를 2:2열로 나누어 채운다. 따라서 전체 숫자 비율로 앞뒤 간격을 조절할 필요가 있다.
	 * @params count: 전체 유닛 숫자
	 */
	private void TriangleFormation(int count){
		// Row r (after the single front slot) holds 2r slots, so the rows go 1, 2, 4, 6 and so on.
		int rowIndexCount = 0;
		
		int halfCount;
		int i;
		halfCount = 1;
		i = count - 1;
		// Counts rows to size the spacing. For count 7: i goes 6 → 4 → 0 while halfCount goes 1 →
		// 2 → 3, and it is then cut to 2.
		while (i > 0) {
			i = i - halfCount * 2;
			halfCount += 1;
		}
		if (halfCount > 1) {
			halfCount--;
		}
		
		// With halfCount 2, backDistance is radius/2 and sideDistance is radius/4 * 1.5.
		float backDistance = formationRadius / halfCount;
		float sideDistance = formationRadius / (halfCount * 2f) * 1.5f;
		
		//calculate got formation
		for (i=0; i<count; i++) {
			
			//첫줄, 0은 가운데 한 줄을 만들어야 하기 때문에 패스
			if (rowIndexCount == 0) {
				GameObject newObject = new GameObject(objectIndex.ToString());
				newObject.transform.parent = transform;
				newObject.transform.localPosition = Vector3.zero;
				objectIndex ++ ;
				rowIndexCount += 1 ;
				
				formationList.Add(newObject);
			}else {
				//두번째줄부터, 1 2 1 4 1 6 1 8 1 : 2배로 늘어난다.
				
				//가장 우측부터 깐다.
				for (int ii=0; ii<2*rowIndexCount; ii++) {
					//카운트보다 많은 오브젝트를 깔지 않게 예외처리
					if (objectIndex >= count) {
						// Once count is reached, the rest of the row is skipped; the outer loop
						// breaks right after this row.
						continue;
					}
					
					//x 값: 왼쪽이 - 오른쪽이 +
					float x = ii*sideDistance;
					
					//z 값: 앞쪽이 - 뒷쪽이 +
					float z = -rowIndexCount * backDistance;
					
					// Subtracting half of the row width centers it: for row 1, the two slots land
					// at -0.5 and +0.5 sideDistance.
					float diffX = (rowIndexCount * 2 - 1) * sideDistance;
					Vector3 newPosition = new Vector3(x - diffX * 0.5f, 0, z);
					
					GameObject newObject = new GameObject(objectIndex.ToString());
					newObject.transform.parent = transform;
					newObject.transform.localPosition = newPosition;
					objectIndex ++ ;
					
					formationList.Add(newObject);
				}
				
				rowIndexCount += 1 ;
				//카운트만큼 다 그렸으면 break;
				if (objectIndex >= count) {
					break;
				}
			}
		}
		
		// Rows extend toward -Z, so shifting every slot forward by half of rowIndexCount rows
		// centers the shape on the anchor; count 7 ends with 3 rows, giving 1.5 backDistance.
		float fixZ = backDistance * rowIndexCount * 0.5f;
		
		foreach (var item in formationList) {
			Vector3 pos = item.transform.localPosition;
			pos.z += fixZ;
			item.transform.localPosition = pos;
		}
	}


    /**
	 * 학익진 형태.
	 * @param count: 유닛 숫자
	*/
    private void KakuYokuFormation(int count)
    {
        int rowIndexCount = 0;

        int i;
        // Spacing here scales with count/2 rather than with a row count; e.g. count 5 gives
        // backDistance = radius/2.5.
        float backDistance = formationRadius / (count / 2.0f);
        float sideDistance = formationRadius / (count / 2.0f * 2f) * 1.5f;
        Debug.Log(sideDistance);
        //calculate got formation
        for (i = 0; i < count; i++)
        {

            //첫줄, 0은 가운데 한 줄을 만들어야 하기 때문에 패스
            if (rowIndexCount == 0)
            {
                GameObject newObject = new GameObject(objectIndex.ToString());
                newObject.transform.parent = transform;
                newObject.transform.localPosition = Vector3.zero;
                objectIndex++;
                rowIndexCount += 1;

                formationList.Add(newObject);
            }
            else
            {
                //두번째줄부터, 1 2 1 4 1 6 1 8 1 : 2배로 늘어난다.

                //가장 우측부터 깐다.
                for (int ii = 0; ii < 2 * rowIndexCount; ii++)
                {
                    //카운트보다 많은 오브젝트를 깔지 않게 예외처리
                    if (objectIndex >= count)
                    {
                        continue;
                    }

                    //x 값: 왼쪽이 - 오른쪽이 +
                    float x = ii * sideDistance;

                    //z 값: 앞쪽이 + 뒷쪽이 -
                    float z = rowIndexCount * backDistance;

                    float diffX = (rowIndexCount * 2 - 1) * sideDistance;

                    Vector3 newPosition = new Vector3(x - diffX * .5f, 0, z);

                    // Only the two end positions of each row are kept, so after the single front
                    // slot every row adds a left and right pair that spreads wider as z grows
                    // toward +Z.
                    if (ii == 0 || ii == (2 * rowIndexCount - 1))
                    {
                        GameObject newObject = new GameObject(objectIndex.ToString());
                        newObject.transform.parent = transform;
                        newObject.transform.localPosition = newPosition;
                        objectIndex++;

                        formationList.Add(newObject);
                    }
                }

                rowIndexCount += 1;
                //카운트만큼 다 그렸으면 break;
                if (objectIndex >= count)
                {
                    break;
                }
            }
        }

        // Rows grow toward +Z here, so the half-depth correction is subtracted instead of added.
        float fixZ = backDistance * rowIndexCount * .5f;

        foreach (var item in formationList)
        {
            Vector3 pos = item.transform.localPosition;
            pos.z -= fixZ;
            item.transform.localPosition = pos;
        }
    }

	/** 
	 * 한열 종대
	 * 다른 Formation처럼 원으로 배치되는게 아니고 Z축 방향으로 일렬로 늘어섬
	*/
	public void ColCross(int count){
		int rowIndexCount = 0;
		// Each slot steps back by radius/count, so the whole column spans the radius in depth.
		float backDistance = formationRadius / count;
		float interval = 7;
		Debug.Log(interval);
		// objectIndex is reset inside this method as well as in FormationSetting.
		objectIndex = 0;
		
		bool bLeftColumn = false;
		//calculate got formation
		for (int i = 0; i < count; i++) {
			
			float z = -rowIndexCount * backDistance;
			Vector3 newPosition;
			
			// Slots alternate sides and start on the right: with interval 7 and UNITSIZE 3.5, the
			// right column sits at x = 0 and the left one at x = -3.5.
			if (bLeftColumn) {
				float x = 0;
				newPosition = new Vector3(x - interval * 0.5f, 0, z);

				GameObject newObject = new GameObject(objectIndex.ToString());
				newObject.transform.parent = transform;
				newObject.transform.localPosition = newPosition;
				objectIndex++;
				
				formationList.Add(newObject);

			}else{
				float x = UNITSIZE;
				newPosition = new Vector3(x - interval * 0.5f, 0, z);

				GameObject newObject = new GameObject(objectIndex.ToString());
				newObject.transform.parent = transform;
				newObject.transform.localPosition = newPosition;
				objectIndex++;
				
				formationList.Add(newObject);
			}

			if(bLeftColumn){
				bLeftColumn = false;
			}else{
				bLeftColumn = true;
			}
			rowIndexCount ++;
			
		}
		
		// After count slots the shift equals radius/2, which centers the zigzag in depth.
		float fixZ = backDistance * rowIndexCount * 0.5f;
		
		foreach (var item in formationList) {
			Vector3 pos = item.transform.localPosition;
			pos.z += fixZ;
			item.transform.localPosition = pos;
		}
	}

   

	/**
	 * 한줄 종대 형태. 가로 제한있음.
	 * @param count: 전체 유닛 숫자
	 * @param limitRowCount: 가로 최대 숫자
	 */
	public void LimitLineFormation(int count, int limitRowCount){
		int rowIndexCount = 0;
		// backDistance is the radius divided by the number of rows; e.g. 20 slots at 8 per row
		// gives radius/2.5.
		float backDistance = formationRadius / ((float)count/(float)limitRowCount);
		// Full row width; for 8 per row it is 7 * 3.5 = 24.5, so x runs from -12.25 to +12.25.
		float sideDistance = (limitRowCount - 1) * UNITSIZE;
		Debug.Log(sideDistance);
		objectIndex = 0;
		//calculate got formation
		while (true) {

            //한줄에 최대 숫자만큼 세로로 채운다.
			for (int j = 0; j < limitRowCount; j++) {
				// A short last row is filled from the left edge, not centered; e.g. 20 slots at 8
				// per row gives rows of 8, 8 and 4.
				if(objectIndex < count){
					float x = j * UNITSIZE;
					
					float z = -rowIndexCount * backDistance;
					
					Vector3 newPosition;
					
					newPosition = new Vector3(x - sideDistance*0.5f, 0 , z);
					
					GameObject newObject = new GameObject(objectIndex.ToString());
					newObject.transform.parent = transform;
					newObject.transform.localPosition = newPosition;
					objectIndex ++;
					
					formationList.Add(newObject);
				}
			}
			
			rowIndexCount ++;
			if (objectIndex >= count) {
				break;
			}
		}
		
		// The 20-slot example ends with rowIndexCount 3, so slots shift forward by 1.5
		// backDistance.
		float fixZ = backDistance * rowIndexCount * 0.5f;
		
		foreach (var item in formationList) {
			Vector3 pos = item.transform.localPosition;
			pos.z += fixZ;
			item.transform.localPosition = pos;
		}
	}
	
	
	/**
	 * 대각선
	 * @param count: 전체 유닛 숫자
	 */
	public void DiagonalFormation(int count){
		// Slots step radius/count along +X and -Z together; with radius 4 and count 4 they land at
		// (-2,2), (-1,1), (0,0) and (1,-1) after the shift below.
		float sideDistance = formationRadius/count;
		objectIndex = 0;
		
		//calculate got formation
		for (int i=0; i<count; i++) {
			if (objectIndex < count) {
				float x = i * sideDistance;
				
				float z = -i * sideDistance;
				
				Vector3 newPosition = new Vector3(x - formationRadius*0.5f, 0, z);
				
				GameObject newObject = new GameObject(objectIndex.ToString());
				newObject.transform.parent = transform;
				newObject.transform.localPosition = newPosition;
				objectIndex ++ ;
				
				formationList.Add(newObject);
			}
		}
		
		float fixZ = formationRadius * 0.5f;
		
		foreach (var item in formationList) {
			Vector3 pos = item.transform.localPosition;
			pos.z += fixZ;
			item.transform.localPosition = pos;
		}
	}

	public void FormationSetting(FORMATION_TYPE _type, AI_TYPE _aiType, float _radius, int count, float _speed){
		// A null list means Awake has not run yet.
		if(formationList == null)
			return;

		foreach (GameObject obj in formationList) {
			if(obj != null){
				// Destroy takes effect at the end of the frame; the list is cleared below, so the
				// old slots are no longer referenced.
				Destroy(obj);
			}
		}

		// Resetting the counter makes the new slot names start at "0".
		objectIndex = 0;
		formationSpeed = _speed;
		formationList.Clear();
		formationType = _type;
		aiType = _aiType;
		formationRadius = _radius;
		objectCount = count;
        originalFormationSpeed = formationSpeed;
		switch(formationType){
			case FORMATION_TYPE.CIRCLE: 
				CircleFormation(_radius, objectCount); 
				break;
			case FORMATION_TYPE.CIRCLE_FULL:
                                // The inner ring takes the truncated half and the outer ring takes
                                // the rest; e.g. 7 gives 3 inner slots at half radius and 4 outer
                                // slots.
                                int outside = objectCount - (int)(objectCount*0.5f);
				CircleFormation(_radius * 0.5f, (int)(objectCount*0.5f));
				CircleFormation(_radius, outside);
				break;
			case FORMATION_TYPE.TRIANGLE: 
				TriangleFormation(objectCount); 
				break;
			case FORMATION_TYPE.ROW: 
				LimitLineFormation(objectCount, 8); 
				break;
			case FORMATION_TYPE.COL: case FORMATION_TYPE.TRANSPORT: 
				LimitLineFormation(objectCount, 2); 
				break;
			case FORMATION_TYPE.KAKUYOKU: 
				KakuYokuFormation(objectCount); 
				break;
			case FORMATION_TYPE.DIAGONAL: 
				DiagonalFormation(objectCount); 
				break;
			case FORMATION_TYPE.ROW_ONE: 
				LimitLineFormation(objectCount, 1); 
				break;
			case FORMATION_TYPE.COL_CROSS: 
				ColCross(objectCount); 
				break;
		}
		
		// The snapshot must follow the layout so that its indices match formationList for
		// FormationRestore.
		foramtionPositionList.Clear();
		
		foreach (var item in formationList) {
			foramtionPositionList.Add(item.transform.localPosition);
		}
		
		// A new poll is started by every call to this method.
		StartCoroutine("AutoCheckDestroy");

		OnFormationSetting();
	}

	public virtual void OnFormationSetting(){

	}

    //포메이션 모두 0으로. 단발적인 AOE에 대한 까임을 방지하기 위해..
    void FormationZero()
    {
		foreach (var item in formationList) {
			item.transform.localPosition = Vector3.zero;
		}
		// Speed is derived from the saved base speed, so repeated collapses stay at double speed.
		formationSpeed = originalFormationSpeed*2;
	}

    //포메이션 복원
    void FormationRestore()
    {
		// This relies on foramtionPositionList holding at least as many entries as formationList,
		// which FormationSetting ensures by snapshotting after each layout.
		int i=0;
		foreach (var item in formationList) {
			item.transform.localPosition = foramtionPositionList[i];
			i++;
		}
		formationSpeed = originalFormationSpeed;
	}
	
    /**
	 * 포메이션 배치 배열에 몬스터들을 넣고 배치했다면(말이 유닛이지 실제로는 몬스터) 각 몬스터들의 위치 오브젝트의 위치를
	 * enemyManager의 formationList에 넣어준다.
	 */
    public Transform GetFormationPosition(int index)
    {
        // The index follows creation order; an index at or beyond the slot count throws, as List
        // indexing does.
        return formationList[index].transform;
	}

    public void RegistUnit(EnemyBase enemy)
    {
        unitList.Add(enemy);
    }

    public void FreezeAll(float _time)
    {
        bStop = true;
        foreach (EnemyBase unit in unitList)
        {
            // Only units within 1.2 radius of the anchor on XZ are frozen; the anchor itself
            // resumes after _time through StartMove.
            if (unit != null && Util.GetDistanceXZ(unit.transform.position, transform.position) < formationRadius*1.2f)
            {
                unit.SetStatus(EnemyBase.STATUS.FREEZE, _time);
            }
        }
        Invoke("StartMove", _time);
	}

    public virtual bool FormationCenterDamage(int damage, Vector3 position)
    {
        int inRangeCount = 0;
        foreach (EnemyBase unit in unitList)
        {
            if (unit != null && Util.GetDistanceXZ(unit.transform.position, transform.position) < formationRadius * 1.2f)
            {
                inRangeCount++;
            }
        }
        // The threshold is the truncated half of objectCount; e.g. 7 needs at least 3 units within
        // 1.2 radius. Below it no damage is dealt and the method returns false.
        if (inRangeCount >= (int)(objectCount * .5f))
        {
            Debug.Log("formation damage");
        }
        else
        {
            Debug.Log("range unit : " + inRangeCount);
            return false;
        }

        foreach (EnemyBase unit in unitList)
        {
            // Damage uses a slightly wider 1.25 radius than the count check, and the explosion is
            // centered on the anchor.
            if (unit != null && Util.GetDistanceXZ(unit.transform.position, transform.position) < formationRadius * 1.25f)
            {
                unit.DamageExplosion(damage, transform.position, true, true);
            }
        }
        return true;

	}
}

/*
 * Drives a follow camera as a small state machine. Update calls one per-mode method each frame.
 * SetCameraMode switches the mode and sets the collider size and the fixed height those methods
 * use. CameraSetting must be called first: it records the camera's offset from the target, scales
 * that offset into a jump offset, and sizes the box collider from the ground area seen at each
 * offset. Until then Update does nothing. cameraMove pauses game time, and AreaMoveUpdate restores
 * it when the camera arrives.
 */
using UnityEngine;

public class MainCamera : MonoBehaviour {

	public enum CAMERA_MODE
	{
		FOLLOW,
		JUMP_READY,
		JUMP,
		AREA_MOVE,
		FEVER_MODE,
	}

	public GameObject target;

	/// <summary>
	/// Offset of the camera from the target when set up. The jump offset is this times jumpHeight:
	/// (0,10,-8) with 1.5 gives (0,15,-12).
	/// </summary>
	private Vector3 defaultTargetDistance;
	private Vector3 jumpTargetDistance;
	/// <summary>
	/// World Y the camera is held at in JUMP_READY and FEVER_MODE, set when SetCameraMode enters a
	/// mode.
	/// </summary>
	private float jumpFixedHeightY;

	private bool bUpFix = false;
	private bool bDownFix = false;

	private Vector3 defaultBoxSize;
	private Vector3 jumpBoxSize;

	private BoxCollider boxCollider;
	private float jumpHeight;
	private Vector3 cameraMoveTargetPos;

	public float cameraSpeed = 2.0f;
	public float rotateSpeed= 2.0f;

	private bool bInitCamera = false;

	// camerarea
	public LayerMask groundLayer;
	/// <summary>
	/// World X/Z of the nearest "area" colliders, set by CalcurateLimitColliderBox. A direction
	/// with no hit keeps its previous value.
	/// </summary>
	float maxPositionX;
	float minPositionX;
	float maxPositionZ;
	float minPositionZ;

	/// <summary>
	/// Starts as FOLLOW, the enum's zero value, so calling SetCameraMode(FOLLOW) before any other
	/// mode change returns early.
	/// </summary>
	CAMERA_MODE eCameraMode;
	public CAMERA_MODE GetCameraMode()
	{
		return eCameraMode;
	}

	public void CameraSetting(GameObject _target, float _jumpHeight)
	{
		target = _target;
		jumpHeight = _jumpHeight;

		// The camera is placed at the jump offset to measure the view there, then back at the
		// default offset. The measurement reads Camera.main, so it reflects these moves only when
		// this object is the main camera.
		defaultTargetDistance = transform.position - target.transform.position;
		jumpTargetDistance = defaultTargetDistance * jumpHeight;

		transform.position = target.transform.position + jumpTargetDistance;
		jumpBoxSize = GetCurrentCameraBoxColliderSize() ;

		transform.position = target.transform.position + defaultTargetDistance;
		defaultBoxSize = GetCurrentCameraBoxColliderSize() ;

		boxCollider = GetComponent<BoxCollider>();
		boxCollider.size = defaultBoxSize;

		CalcurateLimitColliderBox();

		// Set last so Update waits until every field above is filled.
		bInitCamera = true;
	}

	void CalcurateLimitColliderBox()
	{
		// left 
		RaycastHit hit;
		// The rays have no distance limit and hit the "area" layer only.
		if(Physics.Raycast(transform.position, Vector3.left, out hit, Mathf.Infinity, 1<<LayerMask.NameToLayer("area") ))
		{
			// Uses the hit collider's transform position, not the hit point.
			minPositionX = hit.collider.transform.position.x;
		}
		if(Physics.Raycast(transform.position, Vector3.right, out hit, Mathf.Infinity, 1<<LayerMask.NameToLayer("area") ))
		{
			maxPositionX =  hit.collider.transform.position.x;
		}

		if(Physics.Raycast(transform.position, Vector3.back, out hit, Mathf.Infinity, 1<<LayerMask.NameToLayer("area") ))
		{
			minPositionZ =  hit.collider.transform.position.z;
		}
		if(Physics.Raycast(transform.position, Vector3.forward, out hit, Mathf.Infinity, 1<<LayerMask.NameToLayer("area") ))
		{
			maxPositionZ =  hit.collider.transform.position.z;
		}
		Debug.Log("max " + minPositionZ);
		Debug.Log("min " + maxPositionZ);

	}

	/// <summary>
	/// Casts rays through the bottom-centre, top-centre, left-middle and right-middle screen points
	/// and flattens the hits to y = 0. Returns (left-right distance, bottom-top distance, 1). A ray
	/// that hits nothing leaves its point at Vector3.one, which becomes (1,0,1) after flattening.
	/// </summary>
	Vector3 GetCurrentCameraBoxColliderSize()
	{
		Vector3 currentMaxPosY = Vector3.one;
		Vector3 currentMinPosY = Vector3.one;
		Vector3 currentMaxPosX = Vector3.one;
		Vector3 currentMinPosX = Vector3.one;
		
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width * 0.5f, 0, 0));
		if(Physics.Raycast(ray, out hit))
		{
			currentMaxPosY = hit.point;
		}
		
		ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width * 0.5f, Screen.height, 0));
		if(Physics.Raycast(ray, out hit))
		{
			currentMinPosY = hit.point;
		}
		
		ray = Camera.main.ScreenPointToRay(new Vector3(0, (Screen.height)* 0.5f , 0));
		if(Physics.Raycast(ray, out hit))
		{
			currentMaxPosX = hit.point;
		}
		
		ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width, (Screen.height)* 0.5f, 0 ));
		if(Physics.Raycast(ray, out hit))
		{
			currentMinPosX = hit.point;
		}
		
		currentMaxPosX.y = currentMinPosX.y = currentMaxPosY.y = currentMinPosY.y = 0;
		
		return new Vector3(Vector3.Distance(currentMaxPosX, currentMinPosX), Vector3.Distance(currentMaxPosY, currentMinPosY), 1);
	}

	void UpdateBoxColliderSize()
	{
		// t is where the camera's height sits between the default and jump heights. Example:
		// target y 0, default 10, jump 15, camera at 12.5 gives t = 0.5, so the collider size
		// lands midway. InverseLerp clamps t to 0..1.
		float interpolationValue = Mathf.InverseLerp( (target.transform.position + defaultTargetDistance).y , (target.transform.position + jumpTargetDistance).y , transform.position.y);

		boxCollider.size = Vector3.Lerp(defaultBoxSize, jumpBoxSize, interpolationValue);
	}

	void Start(){
		Application.targetFrameRate = 60;
	}

	public void cameraMove(int type)
	{
		// The mode change and pause happen for any type. Type 1 moves the target point forward by
		// 0.7 times the distance from the player to the ground hit below the bottom-centre ray.
		// Type 2 moves it back using the top-centre ray. Any other type, or a ray that misses,
		// keeps the previous cameraMoveTargetPos.
		SetCameraMode(CAMERA_MODE.AREA_MOVE);
		Time.timeScale = 0;
		switch(type)
		{
			// 야구장으로
		case 1:
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width * 0.5f, 0, 0));
			if(Physics.Raycast(ray, out hit, Mathf.Infinity, 1<<LayerMask.NameToLayer("ground")))
			{
				cameraMoveTargetPos = transform.position + Vector3.forward * Vector3.Distance(target.transform.position, hit.point) *0.7f;
				Debug.Log(hit.collider.gameObject);
			}
			break;
			// 본토로
		case 2:

			ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width * 0.5f, Screen.height, 0));
			if(Physics.Raycast(ray, out hit, Mathf.Infinity, 1<<LayerMask.NameToLayer("ground")))
			{
				Debug.Log(hit.collider.gameObject);
				cameraMoveTargetPos = transform.position - Vector3.forward * Vector3.Distance(target.transform.position, hit.point) *0.7f;
			}
			break;
		}
	}

	private void FollowModeUpdate()
	{
		Vector3 nextPos = Vector3.Lerp( transform.position , target.transform.position + defaultTargetDistance , RealTime.deltaTime * cameraSpeed);
		nextPos = AdjustCameraPosition(nextPos);
		
		transform.position = nextPos;
		LookAtTarget();
	}

	private void JumpModeUpdate()
	{
		// A downward speed above 2 means the target is falling: the camera slerps in 3D toward 0.6
		// times the default offset at three times cameraSpeed. Otherwise it slerps the same way
		// but keeps its height, so it only moves sideways while the target rises.
		if(target.rigidbody.velocity.y < -2)
		{
			Vector3 nextPos = Vector3.Slerp( transform.position , target.transform.position + defaultTargetDistance * 0.6f , RealTime.deltaTime * cameraSpeed * 3);
			nextPos = AdjustCameraPosition(nextPos);
			
			transform.position = nextPos;
			LookAtTarget();
		}
		else
		{
			Vector3 nextPos = Vector3.Slerp( transform.position , target.transform.position + defaultTargetDistance * 0.6f , RealTime.deltaTime * cameraSpeed * 3);
			nextPos = AdjustCameraPosition(nextPos);
			nextPos.y = transform.position.y;
			
			transform.position = nextPos;
			LookAtTarget();
		}
	}

	private void FeverModeUpdate()
	{
		Vector3 nextPos = Vector3.zero;
		// follow constraint Y
		Vector3 constraintPos = target.transform.position + jumpTargetDistance;
		// Follows the jump offset in X and Z, with height fixed at jumpFixedHeightY (0.9 times the
		// jump height, set on entering FEVER_MODE).
		constraintPos.y = jumpFixedHeightY;

		nextPos = Vector3.Lerp( transform.position , constraintPos, RealTime.deltaTime * cameraSpeed);

		nextPos = AdjustCameraPosition(nextPos);
		
		transform.position = nextPos;
		LookAtTarget();
	}

	private void JumpReadyModeUpdate()
	{
		Vector3 nextPos = Vector3.zero;
		// While falling, the camera heads at double speed for the default offset, capped at the
		// fixed jump height, and restores the default collider size. Otherwise it holds the jump
		// height while following the jump offset.
		if(target.rigidbody.velocity.y < -2)
		{
			Vector3 tempPos = target.transform.position + defaultTargetDistance;
			if(tempPos.y > jumpFixedHeightY)
			{
				tempPos.y = jumpFixedHeightY;
			}

			nextPos = Vector3.Lerp( transform.position , tempPos  , RealTime.deltaTime * cameraSpeed * 2);
			boxCollider.size = defaultBoxSize;

		}
		else
		{
			// follow constraint Y
			Vector3 constraintPos = target.transform.position + jumpTargetDistance;
			constraintPos.y = jumpFixedHeightY;
			
			nextPos = Vector3.Lerp( transform.position , constraintPos , RealTime.deltaTime * cameraSpeed);

		}
		nextPos = AdjustCameraPosition(nextPos);
		
		transform.position = nextPos;
		LookAtTarget();
	}

	void LookAtTarget()
	{
		Vector3 targetPos = target.transform.position;
		Vector3 nowPos = transform.position;
		// Zeroing X on both points and keeping only the euler X angle makes the camera pitch
		// toward the target; yaw and roll are forced to 0.
		targetPos.x = nowPos.x = 0;
		Quaternion q = Quaternion.LookRotation( targetPos - nowPos );
		Vector3 yzero = q.eulerAngles;
		yzero.y = yzero.z = 0;
		q.eulerAngles = yzero;
		
		if(bUpFix || bDownFix)
		{
			transform.rotation = Quaternion.Slerp( transform.rotation , q , RealTime.deltaTime * rotateSpeed * 2 );
		}
		else
		{
			transform.rotation = Quaternion.Slerp( transform.rotation , q , RealTime.deltaTime * rotateSpeed * 2 );
		}
	}

	Vector3 AdjustCameraPosition(Vector3 pos)
	{
		// Returns the position unchanged; each movement mode passes its next position through
		// here.
		return pos;
	}


	void AreaMoveUpdate()
	{
		transform.position = Vector3.Lerp(transform.position, cameraMoveTargetPos, RealTime.deltaTime * 2.0f);

		// Arrival within 2 units: recomputes the area limits from the new spot, returns to FOLLOW
		// and sets the time scale back to 1.
		if(Vector3.Distance(transform.position, cameraMoveTargetPos) < 2)
		{
			CalcurateLimitColliderBox();
			SetCameraMode(CAMERA_MODE.FOLLOW);
			Debug.Log("areaMove ok");
			Time.timeScale = 1;
		}

	}

	public void SetCameraMode(CAMERA_MODE _mode)
	{
		// notting to do
		if(_mode == eCameraMode)
			return;

		// Entry effects run only on a real change. JUMP_READY and AREA_MOVE fix the height at jump
		// offset y plus target y, for example 15 + 2 = 17. FEVER_MODE uses 0.9 times that, 15.3.
		// JUMP has no case and keeps the current collider size.
		eCameraMode = _mode;
		switch(_mode)
		{
		case CAMERA_MODE.FOLLOW:
			boxCollider.size = defaultBoxSize;
			bUpFix = false;
			bDownFix = false;	
			break;
		case CAMERA_MODE.JUMP_READY:
			boxCollider.size = jumpBoxSize;
			jumpFixedHeightY = jumpTargetDistance.y + target.transform.position.y ;
			break;
		case CAMERA_MODE.FEVER_MODE:
			boxCollider.size = jumpBoxSize;
			jumpFixedHeightY =  (jumpTargetDistance.y + target.transform.position.y) * 0.9f ;
			break;
		case CAMERA_MODE.AREA_MOVE:
			jumpFixedHeightY = jumpTargetDistance.y + target.transform.position.y ;
			break;
		}
	}

	void Update () {

		if(bInitCamera == false)
			return;

		switch(eCameraMode)
		{
		case CAMERA_MODE.FOLLOW:
			FollowModeUpdate();
			break;
		case CAMERA_MODE.JUMP_READY:
			JumpReadyModeUpdate();
			break;
		case CAMERA_MODE.FEVER_MODE:
			FeverModeUpdate();
			break;
		case CAMERA_MODE.JUMP:
			JumpModeUpdate();
			break;
		case CAMERA_MODE.AREA_MOVE:
			AreaMoveUpdate();
			break;
		}
	}
}

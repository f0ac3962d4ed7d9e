/*
 * Lobs projectiles at the player while the player is within approachDistance. An aim point eases
 * toward the player each frame. Once two seconds have passed in range with the aim point within 2
 * units of the player, a launch velocity from Util.GetTrajectoryVelocity is fired as an impulse.
 * Nothing runs before the game starts or during the tutorial.
 */
using UnityEngine;
using Moon;

public class Tower : MonoBehaviour {
	
	public Rigidbody projectile;       //투사체 프리팹
	public Transform target = null;   //타겟
	public Transform spawnTarget;  //투사체 생성위치
	public LineRenderer predictionLine;  //궤도예측선
	
	public bool enablePrediction = true;  //궤도예측선?
	public bool targetPoint = true;

	public float lob = 0.75f;         //투사체 궤적높이
	public float approachDistance = 40f; //목표접근 거리
	public float targetAimSpeed = 1f; // 목표 조준속도

	//발사체 속도
	private Vector3 startingVelocity;
	//타겟 위치
	private Vector3 currentTargetPosition;

	private float curTime;

	//초기값 설정
	void Start() {
		target = GameManager.instance.player.transform;
		predictionLine.SetWidth(0.5f,0.5f);
	}

	void Update(){
		if(GameManager.instance.IsGameStart() == false)
			return;
		if(GlobalDataManager.instance.IsTutorial() == true)
			return;
		
		//대상이 접근거리 안으로 들어왔는지 판정
		if(Vector3.Distance(transform.position,target.position) < approachDistance){
			
			curTime += Time.deltaTime;
			
			//대상이 접근했을 경우 조준 
			if(curTime > 2 && Vector3.Distance(currentTargetPosition,target.position) < 2){
				curTime = 0;
				Vector3 targetPos = target.position;

				//대상의 높이 보정 (Height Adjustment)
				targetPos.y += 2;

				// Multiplying by mass and applying the result as an impulse gives the body exactly
				// this velocity change, whatever its mass.
				startingVelocity = Util.GetTrajectoryVelocity(spawnTarget.position, targetPos,lob,Physics.gravity)*projectile.mass;

				FireProjectile();
			}
			
			// Example: with targetAimSpeed 1 at 60 frames per second, each frame closes about 1/60
			// of the remaining gap.
			currentTargetPosition = Vector3.Lerp(currentTargetPosition, target.position, Time.deltaTime * targetAimSpeed);
		}else{
			currentTargetPosition = target.position;
		}
			
		
		lob += Input.GetAxis("Mouse ScrollWheel")*0.01f;
		// The mouse wheel moves lob by its axis value times 0.01, kept between 0.25 and 3.
		lob = Mathf.Clamp(lob, 0.25f, 3);
		
		if(enablePrediction && Vector3.Distance(transform.position,target.position) < approachDistance){
			UpdatePredictionLine();
		}else{
			predictionLine.enabled = false;
		}
	}
	
	void UpdatePredictionLine(){
		
	}
	
	private Vector3 GetMousePosition() {
		Ray mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit[] mouseHit = Physics.RaycastAll(mouseRay);
		if (mouseHit.Length > 0)
			return mouseHit[0].point;
		else
			return Vector3.zero;
	}
	
	void FireProjectile() {
		Rigidbody newProjectile = (Rigidbody)Instantiate(projectile);
		newProjectile.transform.position = spawnTarget.position;
		newProjectile.AddForce(startingVelocity, ForceMode.Impulse);
		
		Debug.Log("shoot fire");
	}
	
}

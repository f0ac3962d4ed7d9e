/*
 * Slides an object into its recorded resting position with iTween. OnEnable records that position
 * once, shifts the object by distance against the move direction and flags a start. The next
 * Update calls StartAnimation, which rebuilds the offset from the recorded position and hands the
 * move to iTween. When bAutoDisable is set, Update counts time since enabling and deactivates the
 * object once the move should be over.
 */
using UnityEngine;

public class MoveHelperByiTween : MonoBehaviour {

	public enum LOOPTYPE
	{
		NONE,
		LOOP,
		PINGPONG,
		
	}
	
	
	public enum MOVE_TYPE
	{
		DOWN,
		UP,
		LEFT,
		RIGHT,
		
	}

	Vector3 startPosition;
	Vector3 endPosition;

	public float distance =2.0f;
	public float moveTime = 0.5f;
	public float delayTime;

	public MOVE_TYPE type;
	public bool bMoveTo = true;

	/// <summary>
	/// Set once the resting position is captured, so later enables or starts never record an
	/// already offset position as the rest point.
	/// </summary>
	bool bFirstPositonSetOk;
	Vector3 originalStartPos;

	public bool bAutoStart = true;
	public LOOPTYPE loopType;
	public iTween.EaseType easeType;

	public bool bAutoDisable=false;
	private float curTime = 0.0f;
	private bool bStartAnimation = false;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		// The start flagged by OnEnable is handled once here; with bAutoStart off the flag is
		// cleared without starting, leaving StartAnimation to other callers.
		if(bStartAnimation ==true)
		{
			if(bAutoStart == true)
			{
				StartAnimation();
			}
			bStartAnimation = false;
		}

		if(bAutoDisable ==false) 
			return;

		curTime += Time.deltaTime;
		// With delayTime 0 and moveTime 0.5 the object is disabled after 2.5 seconds, leaving a 2
		// second margin. OnEnable resets curTime, so a re-enabled object slides again.
		if(delayTime + moveTime + 2.0f<curTime)
		{
			gameObject.SetActive(false);
		}



	}
	public void StartAnimation()
	{

		if(bFirstPositonSetOk== false)
		{
			originalStartPos = transform.position;
			bFirstPositonSetOk = true;
		}
		endPosition =originalStartPos;
		
		switch(type)
		{
		// Example: UP with distance 2 and a rest y of 0 places the object at y -2, and the tween
		// raises it back to 0.
		case MOVE_TYPE.UP:
		{
			// The offset is taken from the recorded position, not the current one, which OnEnable
			// may already have shifted.
			startPosition = endPosition + Vector3.down*distance;
			transform.position = startPosition;	
		}break;
		case MOVE_TYPE.DOWN:
		{
			startPosition = endPosition + Vector3.up*distance;
			transform.position = startPosition;
		}break;
		case MOVE_TYPE.LEFT:
		{
			startPosition = endPosition + (new Vector3(-distance,0,0));
			transform.position = startPosition;
		}break;
		case MOVE_TYPE.RIGHT:
		{
			startPosition = endPosition + (new Vector3(distance,0,0));
			transform.position = startPosition;
		}break;
		}
		
		
		// Maps the enum to iTween's looptype names; NONE runs the move once.
		string loopType_="none";
		switch(loopType)
		{
		case LOOPTYPE.NONE: loopType_ = "none"; break;
		case LOOPTYPE.LOOP: loopType_ = "loop"; break;
		case LOOPTYPE.PINGPONG: loopType_ = "pingPong"; break;
		}
		
		if(bMoveTo == true)
		{
			
			iTween.MoveTo(gameObject, iTween.Hash("position", endPosition, "time",moveTime,"delay",delayTime, "easetype", easeType, "looptype", loopType_));
		}
		else
		{
			// MoveFrom jumps the object to endPosition and tweens it back to where it now stands,
			// the offset start point.
			iTween.MoveFrom(gameObject, iTween.Hash("position", endPosition, "time",moveTime,"delay",delayTime, "easetype", easeType, "looptype", loopType_));
		}
		
	}
	void OnEnable () {


		bStartAnimation = true;
		curTime = 0.0f;

		if(bAutoStart == true)
		{
			if(bFirstPositonSetOk==false)
			{
				originalStartPos = transform.position;
				bFirstPositonSetOk =true;
			}
			
			switch(type)
			{
				case MOVE_TYPE.UP:
				{
					startPosition = transform.position + Vector3.down*distance;
					transform.position = startPosition;	
				}break;
				case MOVE_TYPE.DOWN:
				{
					startPosition = transform.position + Vector3.up*distance;
					transform.position = startPosition;
				}break;
				case MOVE_TYPE.LEFT:
				{
					startPosition = transform.position + (new Vector3(-distance,0,0));
					transform.position = startPosition;
				}break;
				case MOVE_TYPE.RIGHT:
				{
					startPosition = transform.position + (new Vector3(distance,0,0));
					transform.position = startPosition;
				}break;
			}
		}
	}
}

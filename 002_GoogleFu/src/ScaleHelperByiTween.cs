/*
 * Scales an object with iTween relative to the localScale captured on its first start.
 * StartAnimation stops any running tween, restores that scale and starts the tween chosen by type.
 * OnEnable with bAutoStart schedules StartAnimation through Invoke. With bAutoDisable set, Update
 * deactivates the object shortly after the full run, including half a second of margin.
 */
using UnityEngine;

public class ScaleHelperByiTween : MonoBehaviour {

	public enum SCALE_TYPE
	{
		SCALE_UP_AND_DOWN,
		SCALE_UP,
		SCALE_DOWN
	}

	Vector3 originalScale;
	public float animationTime=3;
	public float delayTime = 0;
	public float scaleSize =2;
	float curTime;

	bool bStartAnimation;
	public bool bAutoStart =true;

	public float upAndDownDelayTime=0;

	public bool bAutoDisable =true;

	public bool bScaleFrom;
	public SCALE_TYPE type;


	bool bOriginalSettingEnd;

	public bool bLoop=false;
	void Awake () {

	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(bStartAnimation == false)
		{
			return;
		}

		if(bAutoDisable == false)
			return;

		curTime +=Time.deltaTime;
		
		// Example: animationTime 3 with no delays disables the object after 3.5 seconds.
		if(curTime > animationTime+0.5f +delayTime+upAndDownDelayTime)
		{
			bStartAnimation = false;
			gameObject.SetActive(false);
			curTime = 0;
		}
	}

	public void StartAnimation()
	{
		if(bOriginalSettingEnd ==false)
		{
			originalScale = transform.localScale;
			bOriginalSettingEnd =true;
		}
		gameObject.SetActive(true);
		bStartAnimation = true;
		curTime = 0;

		// Stopping and resetting first lets a restart begin from the captured scale instead of a
		// half-finished one.
		iTween.Stop(gameObject);
		transform.localScale = originalScale;

		string loopType_="none";
		if(bLoop == true)
		{
			loopType_ = "pingpong";
		}
		
		switch(type)
		{
		// Two tweens split the time: with animationTime 3, the object grows to scaleSize for 1.5
		// seconds, then after upAndDownDelayTime shrinks back over another 1.5; this case ignores
		// bLoop.
		case SCALE_TYPE.SCALE_UP_AND_DOWN:
		{
			iTween.ScaleTo(gameObject, iTween.Hash( "scale", originalScale*scaleSize, "time",animationTime*0.5f,"delay",delayTime));
			iTween.ScaleTo(gameObject, iTween.Hash( "scale", originalScale, "time",animationTime*0.5f,"delay",animationTime*0.5f+upAndDownDelayTime+delayTime));
		}break;
		case SCALE_TYPE.SCALE_UP:
		{
			if(bScaleFrom)
			{
				iTween.ScaleFrom(gameObject, iTween.Hash( "scale", originalScale*scaleSize, "time",animationTime,"delay",delayTime,"ignoretimescale",true, "looptype", loopType_));
			}
			else 
			{
				iTween.ScaleTo(gameObject, iTween.Hash( "scale", originalScale*scaleSize, "time",animationTime,"delay",delayTime,"ignoretimescale",true, "looptype", loopType_));
			}
		}break;
		case SCALE_TYPE.SCALE_DOWN:
		{
			if(bScaleFrom)
			{
				iTween.ScaleFrom(gameObject, iTween.Hash( "scale", originalScale/scaleSize, "time",animationTime,"delay",delayTime,"ignoretimescale",true, "looptype", loopType_));
			}
			else 
			{
				iTween.ScaleTo(gameObject, iTween.Hash( "scale", originalScale/scaleSize, "time",animationTime,"delay",delayTime,"ignoretimescale",true, "looptype", loopType_));
			}
		}break;
		}	
	}
	public void StopAnimation()
	{
		iTween.Stop(gameObject);
	}
	void OnEnable () {

		if(bAutoStart ==true)
		{
			Invoke("StartAnimation",0);
		}
	}
}

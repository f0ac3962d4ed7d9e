/*
 * Draws full-screen colour effects on a sprite under the ForScreenLoading object. A flash rises
 * and falls in alpha, and fades in or out end by sending OnFadeInComplete or OnFadeOutComplete to
 * a receiver object. Every effect call first resets the shared flags and timers, so the newest
 * effect replaces any running one. Update advances the flash and the fade each frame from
 * Time.deltaTime.
 */
using UnityEngine;

public class ScreenColor : MonoSingleton<ScreenColor> {
	
#region variable
	//이벤트 함수
	private const string fadeInEventFunction = "OnFadeInComplete";
	
	/// <summary>
	/// Both names are sent by SendMessage to eventReceiver when a fade ends, so the receiver needs
	/// methods with exactly these names. DontRequireReceiver makes a missing method silent.
	/// </summary>
	private const string fadeOutEventFunction = "OnFadeOutComplete";
	
	//플래쉬 관련 변수
	private float flashTargetTime = 1.0F;
	
	private float flashCurTime = 0.0F;
	
	private bool bFlash = false;
	
	private Color flashColor;
	
	/// <summary>
	/// Init, FadeIn and FadeOut assign this, and only when an object named ForScreenLoading exists.
	/// Flash and PaintScreen reuse the last assigned sprite.
	/// </summary>
	private UISprite screenTexture;
	
	//fade 관련 변수
	private Color fadeColor;
	
	private bool bFadeIn = false;
	
	private bool bFadeOut = false;
	
	private float fadeCurTime;
	
	private float fadeTargetTime;

	/// <summary>
	/// FadeIn and FadeOut overwrite this on every call, so a fade started without a receiver clears
	/// any earlier one.
	/// </summary>
	private GameObject eventReceiver = null;	
#endregion

#region manager
	public override void Init()
	{
		base.Init();
		DontDestroyOnLoad(this.gameObject);
		
		fadeColor = Color.black;

		// Found here too, so a flash before any fade has its sprite.
		GameObject loadObject = GameObject.Find("ForScreenLoading");
		if(loadObject != null)
			screenTexture = loadObject.transform.FindChild("Camera").FindChild("ScreenSprite").GetComponent<UISprite>();
	}
	
	public void Flash(Color _color, float _time)
	{
		// Starting a flash cancels any fade in progress, and that fade's callback is never sent.
		ResetScreenValue ();
		
		flashColor = _color;
		screenTexture.color = flashColor;
		
		flashTargetTime = _time;
		flashCurTime = 0.01f;
		bFlash = true;
	}
	
	
	public void Flash()
	{
		ResetScreenValue ();
		
		flashColor = Color.white;
		screenTexture.color = flashColor;
		
		flashTargetTime = 0.5f;
		flashCurTime = 0.01f;
		bFlash = true;
	}
	
	public void Flash(float targetTime)
	{
		ResetScreenValue ();
		
		flashColor = Color.white;
		screenTexture.color = flashColor;
		
		flashTargetTime = targetTime;
		flashCurTime = 0.01f;
		bFlash = true;
	}
	
	void Update()
	{
		FlashUpdate ();
		FadeInOutUpdate ();
	}
	
	void FlashUpdate()
	{
		if(!bFlash)
			return;
		
		flashCurTime += Time.deltaTime;
		
		// Alpha climbs linearly to 1 at half of flashTargetTime and falls back toward 0 at the
		// end. With 0.5 s, alpha is 0.5 at 0.125 s, 1 at 0.25 s, and 0.5 at 0.375 s.
		if(flashCurTime < flashTargetTime * 0.5f)
		{
			flashColor.a = flashCurTime/ (flashTargetTime *0.5f);
		}
		else
		{
			flashColor.a = (flashTargetTime - flashCurTime) / (flashTargetTime *0.5f);
		}
		
		if(flashTargetTime <= flashCurTime)
		{
			bFlash = false;
			flashCurTime= 0.01f;
		}
		
		screenTexture.color = flashColor;
	}
	
	void FadeInOutUpdate()
	{
		if(!bFadeIn && !bFadeOut)
			return;
		
		//fade시 time시간이 멈춰있을 수 있으니까 1로 바꿔준다.
		if(Time.timeScale == 0.0f)
		{
			Time.timeScale = 1.0f;
		}
		
		fadeCurTime += Time.deltaTime;
		
		if(bFadeIn)
		{
			// With a 0.5 s fade, the fade-in alpha is 0.5 after 0.25 s. The fade-out mirrors this,
			// going from 1 down to 0.
			fadeColor.a = fadeCurTime / fadeTargetTime;
		}
		
		if(bFadeOut)
		{
			fadeColor.a = 1.0f - (fadeCurTime / fadeTargetTime );
		}
		
		// The flags are cleared after SendMessage returns, so a new fade started inside the
		// callback is stopped here.
		if(fadeTargetTime <= fadeCurTime)
		{
			//이벤트받는 곳이 있으면 함수를 실행 시킴
			if(eventReceiver != null)
			{
				Debug.Log("fade Send Message");
				if(bFadeIn)
				{
					eventReceiver.SendMessage(fadeInEventFunction, SendMessageOptions.DontRequireReceiver);
				}
				if(bFadeOut)
				{
					eventReceiver.SendMessage(fadeOutEventFunction, SendMessageOptions.DontRequireReceiver);
				}
			}
			//초기화
			bFadeIn = false;
			bFadeOut = false;
		
			fadeCurTime = 0.0f;
			
		}
		
		// Without a sprite the timer and callback still run.
		if(screenTexture != null)
			screenTexture.color = fadeColor;
		
	}
	
	#endregion
#region interface

	//화면에 덮어씀
	public void FadeIn(Color color, float targetTime, GameObject _eventReceiver = null)
	{
		Debug.Log("fadein screen");
		

		
		ResetScreenValue();
		
		bFadeOut = false;
		
		bFadeIn = true;
		fadeColor = color;
		fadeTargetTime = targetTime;
		
		eventReceiver = _eventReceiver;

		// Without ForScreenLoading, the flags above still drive the timer. The camera is left as
		// it is, and screenTexture keeps whatever Init or an earlier fade found.
		if(GameObject.Find("ForScreenLoading") == null)
		{
			return;
		}
		
		GameObject loadObject = GameObject.Find("ForScreenLoading").gameObject;
	
		
		screenTexture = loadObject.transform.FindChild("Camera").FindChild("ScreenSprite").GetComponent<UISprite>();
		
		// Turning this camera on makes the overlay visible, and LoadAsyncLevel's OnFadeOutComplete
		// turns it off again.
		loadObject.transform.FindChild("Camera").gameObject.SetActive(true);
		screenTexture.color = fadeColor;
		
	}
	
	//화면 색칠 하기
	public void PaintScreen(Color color)
	{
		// The colour is applied at once, then runs as a fade-out using the fadeTargetTime and
		// eventReceiver left by the last fade, because neither is set here.
		ResetScreenValue();
		bFadeOut = true;
		bFadeIn = false;
		fadeColor = color;
		screenTexture.color = fadeColor;
	}
	
	//화면 밖으로 사라짐
	public void FadeOut(GameObject _eventReceiver = null, float targetTime = 1.0f)
	{
		Debug.Log("fadeout screen");
		

		
		ResetScreenValue();
		
		bFadeOut = true;
		bFadeIn = false;
		
		// fadeColor is not set here, so the fade-out reuses the colour of the last fade-in or
		// paint.
		fadeTargetTime = targetTime;
		
		eventReceiver = _eventReceiver;

		if(GameObject.Find("ForScreenLoading") == null)
		{
			return;
		}
		
		GameObject loadObject = GameObject.Find("ForScreenLoading").gameObject;
		if(loadObject == null)
			return;
		
		screenTexture = loadObject.transform.FindChild("Camera").FindChild("ScreenSprite").GetComponent<UISprite>();
		
		loadObject.transform.FindChild("Camera").gameObject.SetActive(true);
		screenTexture.color = fadeColor;
		
	}
	
	void ResetScreenValue()
	{
		bFadeIn = false;
		bFadeOut = false;
		
		bFlash = false;
		
		fadeCurTime = 0;
		flashCurTime = 0;
	}

#endregion
}

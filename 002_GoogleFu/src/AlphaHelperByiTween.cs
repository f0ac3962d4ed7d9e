/*
 * Fades the alpha of an NGUI sprite, texture or panel on the same object between 0 and 1.
 * OnEnable, when bAutoStart is set, puts the alpha at the starting end for the chosen direction
 * and schedules StartAnimation after delayTime. StartAnimation only raises bStart; Update then
 * moves the alpha by animationSpeed per second each frame. At the far end the fade either reverses
 * when loop is set, or stops, sends OnAlphaFinish to finishReceiveObject and can deactivate the
 * object.
 */
using UnityEngine;

public class AlphaHelperByiTween : MonoBehaviour {

	public enum ANIMATION_TYPE
	{
		FADE_IN,
		FADE_OUT,
	}

	public enum LOOPTYPE
	{
		NONE,
		LOOP,
		PINGPONG,

	}

	public ANIMATION_TYPE type;
	/// <summary>
	/// Alpha units per second: at 1.0 a full fade takes one second, at 2.0 half a second.
	/// </summary>
	public float animationSpeed=1.0f;
	public float delayTime;
	public bool loop;
	UISprite uisprite;
	UITexture uitexture;
	UIPanel uipanel;

	public bool bAutoStart=true;
	public bool bAutoDisable;

	/// <summary>
	/// Gates Update, so nothing changes until StartAnimation sets it; it drops again when a
	/// non-looping fade reaches its end.
	/// </summary>
	bool bStart;

	public GameObject finishReceiveObject;

	void Start () {
		uisprite = GetComponent<UISprite>();
		uitexture = GetComponent<UITexture>();
		uipanel = GetComponent<UIPanel>();
		Setting();
	}

	public void StartAnimation()
	{
		bStart =true;
		gameObject.SetActive(true);
	}

	/// <summary>
	/// Fade in starts from 0 and fade out from 1, so the first Update step moves away from that
	/// end.
	/// </summary>
	void Setting()
	{
		float a = 0;
		if(type == ANIMATION_TYPE.FADE_IN)
		{
			a = 0.0f;
		}
		else
		{
			a = 1.0f;
		}
		if(uisprite != null)
		{
			uisprite.alpha = a;
		}
		if(uitexture != null)
		{
			uitexture.alpha = a;
		}
		if(uipanel != null)
		{
			uipanel.alpha = a;
		}
	}
	void Update () {
	
		if(bStart == false) return;

		if(uisprite)
		{
			switch(type)
			{
			case ANIMATION_TYPE.FADE_IN: {
				Color c = uisprite.color;
				c.a += Time.deltaTime*animationSpeed;
				// Clamping to 1 keeps a long frame from overshooting; with loop set, the next
				// frame counts down instead.
				if(c.a >= 1.0f)
				{
					c.a = 1.0f;
					if(loop)
					{
						type = ANIMATION_TYPE.FADE_OUT;
					}
					else 
					{
						if(finishReceiveObject != null)
							finishReceiveObject.SendMessage("OnAlphaFinish");
						bStart = false;
					}
				}
				uisprite.color = c;
			} break;
			case ANIMATION_TYPE.FADE_OUT: {
				Color c = uisprite.color;
				c.a -= Time.deltaTime*animationSpeed;
				if(c.a <= 0.0f)
				{
					c.a = 0.0f;
					if(loop)
					{
						type = ANIMATION_TYPE.FADE_IN;
					}
                    else
                    {
                        if (finishReceiveObject != null)
                            finishReceiveObject.SendMessage("OnAlphaFinish");
                        
                        bStart = false;
                    }
				}
				uisprite.color = c;
			} break;
			}
		}
		// All three blocks read the same type field, so a direction flip made by an earlier block
		// during this frame is seen by the later ones.
		if(uipanel)
		{
			switch(type)
			{
			case ANIMATION_TYPE.FADE_IN: {
				float a = uipanel.alpha;
				a += Time.deltaTime*animationSpeed;
				if(a >= 1.0f)
				{
					a = 1.0f;
					if(loop)
					{
						type = ANIMATION_TYPE.FADE_OUT;
					}
					else 
					{
						if(finishReceiveObject != null)
							finishReceiveObject.SendMessage("OnAlphaFinish");
						bStart = false;
					}
				}
				uipanel.alpha = a;
			} break;
			case ANIMATION_TYPE.FADE_OUT: {
				float a = uipanel.alpha;
				a -= Time.deltaTime*animationSpeed;
				if(a <= 0.0f)
				{
					a = 0.0f;
					if(loop)
					{
						type = ANIMATION_TYPE.FADE_IN;
					}
					else
					{
						if(finishReceiveObject != null)
							finishReceiveObject.SendMessage("OnAlphaFinish");
						bStart = false;
					}
				}
				uipanel.alpha = a;
			} break;
			}
		}
		if(uitexture)
		{
			switch(type)
			{
			case ANIMATION_TYPE.FADE_IN: {
				Color c = uitexture.color;
				c.a += Time.deltaTime*animationSpeed;
				if(c.a >= 1.0f)
				{
					c.a = 1.0f;
					if(loop)
					{
						type = ANIMATION_TYPE.FADE_OUT;
					}
					else 
					{
						if(finishReceiveObject != null)
							finishReceiveObject.SendMessage("OnAlphaFinish");
						bStart = false;
					}
				}
				uitexture.color = c;
			} break;
			case ANIMATION_TYPE.FADE_OUT: {
				Color c = uitexture.color;
				c.a -= Time.deltaTime*animationSpeed;
				if(c.a <= 0.0f)
				{
					c.a = 0.0f;
					if(loop)
					{
						type = ANIMATION_TYPE.FADE_IN;
					}
					else
					{
						if(finishReceiveObject != null)
							finishReceiveObject.SendMessage("OnAlphaFinish");
						bStart = false;
					}
				}
				uitexture.color = c;
			} break;
			}
		}
		// This holds on every frame after the fade ends, not just the frame it ends on; a
		// deactivated object runs OnEnable again when shown, which restarts the fade.
		if(bStart == false && bAutoDisable ==true)
		{
			gameObject.SetActive(false);
		}
	}

	void OnEnable(){
		uisprite = GetComponent<UISprite>();
		uitexture = GetComponent<UITexture>();
		if(bAutoStart == true)
		{
			Setting();
			Invoke("StartAnimation",delayTime);
		}
	}
}

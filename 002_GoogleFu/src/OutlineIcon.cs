/*
 * Pins a UI icon to the screen border in the direction of targetObject, and hides the sprite while
 * the target is well inside the view. SetBlinkIcon keeps the icon shown and destroys it after a
 * given time.
 */
using UnityEngine;

public class OutlineIcon : MonoBehaviour {

	public GameObject targetObject;

	public UISprite blinkObject;	// blink
	private UISprite uisprite;

	public float fixValue = 0.05f;

	private bool bBlinkOb = false;

	// Use this for initialization
	void Start () {
	
		uisprite = GetComponent<UISprite>();

		if(bBlinkOb == false)
			blinkObject.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {

		if(targetObject == null)
			return ;
			Vector3 v = Camera.main.WorldToViewportPoint( targetObject.transform.position );
				
		v = ConvertViewPosition(v);
				
		// Coordinates are clamped into [fixValue, 1-fixValue], which is 0.05..0.95 by default.
		// Clamped values equal a bound and fail the strict test, so the icon shows once the target
		// reaches the margin.
		if(v.x < (1-fixValue) && v.x > 0 + fixValue && v.y < (1-fixValue) && v.y > 0 + fixValue && bBlinkOb == false)
		{
			uisprite.enabled = false;
		}
		else
		{
			// uisprite render check
			if(uisprite.enabled == false)
				uisprite.enabled = true;
				
			// Points in the upper half are lowered by a further fixValue, then mapped through the
			// NGUI camera for this layer with z flattened.
			if(v.y > 0.5f)           v.y -= fixValue;
				
			Vector3 p = NGUITools.FindCameraForLayer(gameObject.layer).ViewportToWorldPoint(v);
			p.z = 0;
			this.transform.position = p;
			
			gameObject.SetActive(true);
		}
		
	}

	public void SetBlinkIcon(float time)
	{
		// Keeps the sprite visible wherever the target is, until InvokeBlinkEnd destroys the icon
		// after time seconds.
		bBlinkOb = true;

		Invoke("InvokeBlinkEnd"	 , time);

		blinkObject.gameObject.SetActive(true);
	}

	void InvokeBlinkEnd()
	{
		Destroy(gameObject);
	}

	Vector3 ConvertViewPosition(Vector3 _pos)
	{
		return new Vector3( Mathf.Clamp(_pos.x, 0 + fixValue, 1- fixValue), 
		                          Mathf.Clamp(_pos.y, 0 + fixValue, 1- fixValue), 
		                          Mathf.Clamp(_pos.z, 0 + fixValue, 1- fixValue));
	}
}

/*
 * Spins the object about its local up axis while a touch that began inside a screen-relative
 * rectangle stays down, turning one degree per pixel of horizontal finger movement.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour {
	public Rect touchRect;
	bool bRotate;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.touchCount ==0) return;
		
		if(Input.GetTouch(0).phase == TouchPhase.Began)
		{
			if(CheckRect(Input.GetTouch(0).position) )
			{
				bRotate = true;
			}
			
		}
		
		if(Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
		{
			bRotate = false;
		}
		
		if(bRotate == true)
		{
			gameObject.transform.Rotate(Vector3.up*-Input.GetTouch(0).deltaPosition.x*1.0f);	
		}
	}
	
	/// <summary>
	/// touchRect holds screen fractions, with width and height used as the far edges rather than
	/// sizes: x 0.1 and width 0.5 on a 1000 pixel wide screen accept only 100 &lt; x &lt; 500.
	/// </summary>
	bool CheckRect(Vector2 point)
	{
		if(touchRect.x*Screen.width < point.x 
		   && touchRect.width*Screen.width > point.x
		   && touchRect.y*Screen.height < point.y
		   && touchRect.height*Screen.height > point.y )
		{
			return true;
		}
		return false;
	}
	
	bool CheckRect(Vector3 point)
	{
		if(touchRect.x*Screen.width < point.x 
		   && touchRect.width*Screen.width > point.x
		   && touchRect.y*Screen.height < point.y
		   && touchRect.height*Screen.height > point.y )
		{
			return true;
		}
		return false;
	}
}

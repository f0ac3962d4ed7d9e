/*
 * One stage card in a scroll view. Each frame it scales, lowers and tilts itself by its distance
 * from the view centre. It greys out and shows a lock overlay when locked, and on click reports
 * its stage number, read from its name.
 */
using UnityEngine;

public class StageItem : MonoBehaviour 
{
	public UIScrollView parentView;
	bool bLock;

	public GameObject lockObject;

	void Start()
	{
		parentView = transform.parent.parent.GetComponent<UIScrollView>();
	}

	void Update() 
	{
		Vector3[] panelCorner = parentView.panel.worldCorners;

		// Corners 0 and 2 are opposite corners of the panel, so their midpoint is the view centre.
		Vector3 viewPoint = (panelCorner[2] + panelCorner[0]) * 0.5f;
		Vector2 targetPoint = new Vector2(viewPoint.x, viewPoint.z);
		
		Vector3 myPoint = new Vector2(transform.position.x, transform.position.z);
		// Example: at a distance of 0.4 the scale is 0.8, the card drops by (1-0.8)*80 = 16, and
		// it tilts 6 degrees.
		float scale = 1f - Vector3.Distance(myPoint, targetPoint) * 0.5f;
		// From a distance of 2 onwards the scale is held at zero instead of turning negative.
		if(scale < 0)
		{
			scale = 0;
		}
		
		transform.localScale = Vector3.one * scale;
		transform.localPosition = new Vector3(transform.localPosition.x, -(1f-scale)*80, transform.localPosition.z);
		
		if(transform.position.x - viewPoint.x > 0)
		{
			transform.eulerAngles = Vector3.forward * -(1f-scale) * 30;
		}
		else
		{
			transform.eulerAngles = Vector3.forward * (1f-scale) * 30;
		}
	}

	public void SetItem(Texture texture, bool _lock)
	{
		// The debug flag unlocks every stage.
		if(MonoSingleton<StageSelectSceneManager>.instance.bDebug)
		{
			_lock = false;
		}

		// set stage preview image
		if(texture != null)
		{
			GetComponent<UITexture>().mainTexture = texture;
		}

		bLock = _lock;
		if(bLock)
		{
			GetComponent<UITexture>().color = Color.gray;
			lockObject.SetActive(true);

		}
		else
		{
			lockObject.SetActive(false);
		}
	}

	public int GetStageIndex()
	{
		// For the name "stage 7" this parses 7. A name with no space is parsed whole, and
		// int.Parse throws on any non-numeric text.
		int startPos = name.LastIndexOf(" ") + 1;
		return int.Parse(name.Substring(startPos, name.Length-startPos));
	}

	void OnClick()
	{
		if(bLock)
		{
			return;
		}

		// select stage
		MonoSingleton<StageSelectSceneManager>.instance.OnSelectedStage(GetStageIndex());
	}
}

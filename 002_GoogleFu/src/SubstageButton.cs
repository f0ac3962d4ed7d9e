/*
 * A sub-stage button that bends the row into a curve: each frame it rotates by its distance from
 * the scroll view centre and drops accordingly. On enable it shows the current stage's number
 * sprite and greys itself out unless the previous sub-stage is cleared. Clicks select the
 * sub-stage only when it is playable.
 */
using UnityEngine;

public class SubstageButton : MonoBehaviour 
{
	// 1, 2, 3+boss3
	public int subIndex = 1;
	public UIScrollView scrollView;

	// item test panle
	public GameObject extraItemPanel;

	void Start () 
	{
		scrollView = transform.parent.parent.GetComponent<UIScrollView>();
	}
	
	void Update () 
	{
		// Rotate stage item, make curvature animation.
		Vector3[] panelCorner = scrollView.panel.worldCorners;

		Vector3 viewPoint = (panelCorner[2] + panelCorner[0]) * 0.5f;
		Vector2 targetPoint = new Vector2(viewPoint.x, viewPoint.z);
		
		Vector3 myPoint = new Vector2(transform.position.x, transform.position.z);
		// The distance is clamped to 0..1, so the tilt never exceeds 100 degrees.
		float distance = Vector3.Distance(myPoint, targetPoint) * 1f;
		distance = Mathf.Clamp(distance, 0, 1);



		if(transform.position.x - viewPoint.x > 0)
		{
			transform.eulerAngles = Vector3.forward * -distance * 100f;

		}
		else
		{
			transform.eulerAngles = Vector3.forward * distance * 100f;
		}
		
		if(transform.position.x - viewPoint.x > 0)
		{
			// eulerAngles.z reads back in 0..360, so a tilt of -a is stored as 360-a. Both
			// branches then reduce to y = -(1 - cos a) * 180. Example: a distance of 0.5 gives 50
			// degrees, cos 50 is about 0.643, and y is about -64.
			transform.localPosition = new Vector3(transform.localPosition.x, -(1.0f-Mathf.Sin( (90-transform.eulerAngles.z) *Mathf.Deg2Rad))*180, transform.localPosition.z);
		}
		else
		{
			transform.localPosition = new Vector3(transform.localPosition.x, -(1.0f-Mathf.Sin( (90+transform.eulerAngles.z) *Mathf.Deg2Rad))*180, transform.localPosition.z);
		}
		if(name == "stage_item1")
		{
		print(Mathf.Sin(distance) );
		}
	}

	void OnClick()
	{
		// Locked buttons ignore clicks.
		if(IsPreviousLevelClear(MonoSingleton<GlobalDataManager>.instance.GetStage(), subIndex))
		{
			// select sub stage.
			// this script is on prefab, this script connect directly on StageSelectManager.
			MonoSingleton<StageSelectSceneManager>.instance.OnSelectedSubStage(subIndex);
		}
	}

	void OnEnable()
	{
		UISprite stageSprite = transform.FindChild("stage").GetComponent<UISprite>();
		stageSprite.spriteName = string.Format("stagenum_{0}",
		                                       MonoSingleton<GlobalDataManager>.instance.GetStage());
		// Resizing to real resolution.
		stageSprite.keepAspectRatio = UIWidget.AspectRatioSource.Free;
		// Free aspect lets MakePixelPerfect apply the sprite's native size. BasedOnHeight then
		// keeps that ratio when the height is forced to 46.
		stageSprite.MakePixelPerfect();
		stageSprite.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
		stageSprite.height = 46;
		
		// In debug mode the colours are left as they are, so no button looks locked.
		if(MonoSingleton<StageSelectSceneManager>.instance.bDebug)
		{
			return;
		}

		// color!
		if(IsPreviousLevelClear(MonoSingleton<GlobalDataManager>.instance.GetStage(), subIndex))
		{
			for(int i=0;i<transform.childCount;++i)
			{
				transform.GetChild(i).GetComponent<UISprite>().color = Color.white;
			}
		}
		else
		{
			for(int i=0;i<transform.childCount;++i)
			{
				transform.GetChild(i).GetComponent<UISprite>().color = Color.gray;
			}
		}
	}

	// If previous level is not clear, this level can not play.
	bool IsPreviousLevelClear(int iStage, int iSub)
	{
		// Sub-stage 1 depends on sub-stage 3 of the previous stage; any other sub-stage depends on
		// the one before it in the same stage. Examples: (2,1) checks (1,3), and (2,3) checks
		// (2,2). (1,1) gives stage 0, which is always playable.
		int stage = iStage - (iSub == 1 ? 1 : 0);
		int sub = iSub == 1 ? 3 : iSub-1;

		if(stage <= 0)
		{
			return true;
		}

		// A rank above zero counts as cleared.
		return MonoSingleton<UserInfoManager>.instance.GetStageRank(stage, sub) > 0;
	}
}

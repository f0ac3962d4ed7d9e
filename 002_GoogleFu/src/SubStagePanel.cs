using UnityEngine;

public class SubStagePanel : MonoBehaviour 
{
	// tween position for hide/show
	public TweenPosition tween1;
	public TweenPosition tween2;
	
	public UIScrollView scrollview;

	// _center for SubStage
	public UICenterOnChild center;

	// Scroll drag ige vector.
	bool bInit;
	Vector3 originalScrollPos;

	// reference for initial.
	GameObject oldCenterObject;


	public GameObject[] gemList;
	public GameObject clearMark;

	// Specific sub stage is focused.
	public bool IsFocusSubStage(int iSub)
	{
		if(oldCenterObject == null)
		{
			return false;
		}
		
		SubstageButton ob = oldCenterObject.GetComponent<SubstageButton>();
		if(ob == null)
		{
			return false;
		}
		
		return (ob.subIndex == iSub);
	}

	void OnEnable()
	{
		if(!bInit)
		{
			// The first scroll position is saved once and used as the home position each time the
			// panel opens.
			originalScrollPos = scrollview.transform.localPosition;
			bInit = true;
		}
			
		tween1.Play(true);
		tween2.Play(true);

		// refresh scrollview _center
		Invoke("InvokeEnable", 0.001f);
	}

	void InvokeEnable()
	{
		// The 1.2 factor moves a little past the home position before Recenter snaps to a child.
		scrollview.MoveRelative((originalScrollPos - scrollview.transform.localPosition) *1.2f);
		center.Recenter();
	}

	void Update()
	{
		// when change sub stage, show select message.
		if(oldCenterObject!=center.centeredObject)
		{
			MonoSingleton<SoundManager>.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_SLIDE );
			
			oldCenterObject = center.centeredObject;
			
			// reset stage ranking
			foreach(GameObject ob in gemList)
			{
				ob.GetComponent<UISprite>().color = Color.black;
			}
			
			// The rank gives the number of lit gems, so it must not be more than gemList.Length.
			int stageRank = MonoSingleton<UserInfoManager>.instance.GetStageRank(
				MonoSingleton<GlobalDataManager>.instance.GetStage(), 
				oldCenterObject.GetComponent<SubstageButton>().subIndex);
			
			// placement gem
			for(int i=0;i<stageRank;++i)
			{
				gemList[i].GetComponent<UISprite>().color = Color.white;
			}
			
			// if clear, show clear mark.
			if(stageRank > 0)
			{
				clearMark.SetActive(true);
			}
			else
			{
				clearMark.SetActive(false);
			}
		}
	}

	public void HidePanel()
	{
		tween1.Play(false);
		tween2.Play(false);
	
		Invoke("InvokeDisable", 0.5f);
	}

	void InvokeDisable()
	{
		gameObject.SetActive(false);

		// The last centred item is cleared once the panel is off (Update no longer runs), so that
		// Update refreshes the gems the next time the panel opens.
		oldCenterObject = null;
	}
}

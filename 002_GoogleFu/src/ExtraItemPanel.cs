using UnityEngine;

public class ExtraItemPanel : MonoBehaviour 
{
	public enum EXTRAITEM : int
	{
		ITEM_POWER,
		ITEM_HP,
		ITEM_JUMP,
		MAX_COUNT
	}

	// ui Tooltips, extra item checkbox, use count bar
	public GameObject[] childCheckBoxList;
	bool bStart;
	public GameObject effectObject;

	public UILabel totalLabel;
	
	void Start()
	{}
	void Update()
	{}
	
	// Calc total price.
	// change total price if value is true.
	public bool UpdateCoin(GameObject checkBox, bool bUpdateCoin)
	{
		// The total covers every ticked box, including the one just clicked.
		int totalCoin = CheckPayCoin();

		// Compare total pay coin and coin.
		// if not enough coin, return false.
		int remainCoin = MonoSingleton<UserInfoManager>.instance.GetUserCoin() - totalCoin;
		if(remainCoin < 0)
		{
			return false;
		}
		
		// Change text label.
		if(bUpdateCoin)
		{
			totalLabel.text = string.Format("{0:N0}", CheckPayCoin());
		}
		
		return true;
	}

	// get total pay coin.
	public int CheckPayCoin()
	{
		int totalCoin = 0;
		foreach(GameObject childCheckBox in childCheckBoxList)
		{
			if(childCheckBox.GetComponent<UIToggle>().value)
			{
				totalCoin += childCheckBox.GetComponent<ExtraItemCheckBox>().price;
			}
		}
		return totalCoin;
	}

	public void GameStart()
	{
		// Pay coin.
		MonoSingleton<UserInfoManager>.instance.DecreaseUserCoin(CheckPayCoin());

		// set extraItem.
		foreach(GameObject childCheckBox in childCheckBoxList)
		{
			if(childCheckBox.GetComponent<UIToggle>().value)
			{
				MonoSingleton<UserInfoManager>.instance.SetExtraItem(childCheckBox.GetComponent<ExtraItemCheckBox>()._index, true);
			}
			else
			{
				// Every item is written, so flags left from an earlier run are cleared when not
				// ticked.
				MonoSingleton<UserInfoManager>.instance.SetExtraItem(childCheckBox.GetComponent<ExtraItemCheckBox>()._index, false);
			}
		}
		
		MissionBase currMission = MonoSingleton<MissionManager>.instance.GetCurrentMission();
		if(currMission != null)
		{
			currMission.StartMission();
		}

		Debug.Log("next scene gameplay");
		// The three second delay lets the jump animation play before the scene loads.
		Invoke("InvokeLoadScene", 3f);

		MonoSingleton<StageSelectSceneManager>.instance.PlayTrollJump();
		MonoSingleton<StageSelectSceneManager>.instance.HideSubStagePanel();

		// hide panel (bStart set first, so OnDisable keeps the ticks)
		bStart = true;
		gameObject.SetActive(false);
	}

	// invoke loadscene.
	void InvokeLoadScene()
	{
		Native.TerminateBanner();
		MonoSingleton<SoundManager>.instance.StopBGM();
		MonoSingleton<GlobalDataManager>.instance.SetTutorial(false);

		// next scese
		MonoSingleton<LoadAsyncLevel>.instance.Load("GameScene");

		// bStart stops OnDisable from clearing the ticks once the game is starting.
		bStart = true;
		effectObject.SetActive(false);
	}

	void OnDisable()
	{
		// Ticks and the total are reset only when the panel closes without starting a game.
		if(bStart)
		{
			return;
		}

		foreach(GameObject childCheckBox in childCheckBoxList)
		{
			childCheckBox.GetComponent<UIToggle>().value = false;
			
		}

		if(totalLabel != null)
		{
			totalLabel.text = "0";
		}
	}

	void OnEnable()
	{
		// show tween
		GetComponent<TweenAlpha>().Play();
	}

	public void HidePanel()
	{
		// hide tween.
		GetComponent<TweenAlpha>().Play(false);
		// The panel is turned off only after the fade out, so the tween can finish.
		Invoke("InvokeDisable", GetComponent<TweenAlpha>().duration);
	}

	void InvokeDisable()
	{
		gameObject.SetActive(false);
	}
}

/*
 * Builds ten stage cards under the centring grid and follows which card is centred. When that
 * changes, it updates the stage label and hides the sub-stage panel. Each frame it sets the arrows
 * for the ends of the row. The background texture cross-fades to the centred stage's image: it
 * fades out, swaps the texture, then fades in.
 */
using UnityEngine;

public class StageSelectMain : MonoBehaviour 
{
	public UICenterOnChild _center;
	public UITexture uiTexture;
	GameObject centerObject;

	// fade in/out.
	bool bFadein;
	bool bFadeout;

	// stage select left/right arrow.
	public GameObject leftArrow;
	public GameObject rightArrow;

	// stage item font. bottom stage select label.
	public UIFont fontPrefab;

	// stage item prefab. _center board.
	public GameObject stagePrefab;

	public GameObject subStagePanel;

	// stage number label.
	public UILabel stageLabel;

	// stage select tip text.
	public UILabel stageselectTipLabel;

	// scroll view view port.
	public GameObject scrollcollider;

	public NextSceneButton BackButton;
	public float fadeSpeed = 1.5f;

	// Specific stage is focused.
	public bool IsFocusStage(int iStage)
	{
		// Nothing is centred before the first Update picks a card, so no stage counts as focused.
		if(centerObject == null)
		{
			return false;
		}
		
		StageItem stage = centerObject.GetComponent<StageItem>();
		if(stage == null)
		{
			return false;
		}
		
		return (stage.GetStageIndex() == iStage);
	}

	void Start()
	{
		// generate 10 stages.
		for(int i=0;i<10;++i)
		{
			GameObject obj = Instantiate(stagePrefab) as GameObject;
			obj.transform.parent = _center.transform;
			obj.transform.localScale = Vector3.one;
			// The "stage N" name format is what StageItem.GetStageIndex, the arrow checks and the
			// texture lookup below parse.
			obj.name = string.Format("stage {0}", i+1);

			StageItem stage = obj.GetComponent<StageItem>();

			// The first stage is always open. Card i+1 unlocks when stage i is complete; for
			// example, "stage 4" stays locked unless IsStageComplete(3).
			if(i==0)
			{
				stage.SetItem(
					MonoSingleton<TextureManager>.instance.GetStageImage(i+1), false);
			}
			else
			{
				stage.SetItem(MonoSingleton<TextureManager>.instance.GetStageImage(i+1), 
				              !(MonoSingleton<UserInfoManager>.instance.IsStageComplete(i)) );
			}

			print(i);
		}
		
		// The grid must be laid out before Recenter can pick a centred child.
		_center.GetComponent<UIGrid>().repositionNow = true;
		_center.Recenter();

		stageselectTipLabel.text = Localization.Get("stage_select_desc");
	}

	
	void Update()
	{
		// This compares the cached centre with the current one, so the work below runs only when
		// the centred card changes.
		if(centerObject != _center.centeredObject)
		{
			centerObject = _center.centeredObject;
			stageLabel.text = string.Format("Stage {0}", centerObject.GetComponent<StageItem>().GetStageIndex());

			// A change starts a fade-out and cancels any fade-in in progress.
			bFadeout = true;
			bFadein = false;
			print ("change Stage");

			subStagePanel.GetComponent<SubStagePanel>().HidePanel();
		}

		if(centerObject != null && leftArrow != null && rightArrow != null)
		{
			// The first card hides the left arrow. The last card, matched against the grid's child
			// count ("stage 10" here), hides the right arrow.
			if(centerObject.name == string.Format("stage {0}", 1))
			{
				leftArrow.SetActive(false);
				rightArrow.SetActive(true);
			}
			else if(centerObject.name == string.Format("stage {0}", _center.transform.childCount))
			{



				leftArrow.SetActive(true);
				rightArrow.SetActive(false);
			}
			else
			{
				leftArrow.SetActive(true);
				rightArrow.SetActive(true);
			}
		}
		
		if(uiTexture == null)
		{
			return;
		}

		if(bFadeout)
		{
			// At the default fadeSpeed of 1.5, a full fade takes about 0.67 s.
			uiTexture.alpha -= Time.deltaTime * fadeSpeed;
			if(uiTexture.alpha <= 0)
			{
				uiTexture.alpha = 0;
				// The texture is swapped while alpha is 0, so the new image only appears through
				// the fade-in.
				bFadein = true;
				bFadeout = false;
				if(centerObject != null)
				{
					// Substring(6) skips the six characters of "stage ", so "stage 10" gives 10.
					Texture texture = MonoSingleton<TextureManager>.instance.GetStageImage(
						                                                                       int.Parse(centerObject.name.Substring(6, centerObject.name.Length-6)));
					if(texture != null)
					{
						uiTexture.mainTexture = texture;
					}
				}
			}
		}
		
		if(bFadein)
		{
			uiTexture.alpha += Time.deltaTime * fadeSpeed;
			if(uiTexture.alpha >= 1)
			{
				uiTexture.alpha = 1;

				bFadein = false;
				bFadeout = false;
			}
		}
	}

	public void ShowSubStagePanel()
	{
		subStagePanel.SetActive(true);
	}
}

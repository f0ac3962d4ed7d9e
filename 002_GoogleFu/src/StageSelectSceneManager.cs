/*
 * Drives the stage-select screen. Tapping a focused stage stores it in GlobalDataManager and opens
 * the sub-stage panel. Tapping a focused sub-stage stores that and opens the extra-item panel.
 * When GlobalDataManager flags a pending next-stage setup, Start schedules a coroutine that
 * recenters both scroll lists on the stored stage and sub-stage, reopens both panels, and clears
 * the flag. Once PlayTrollJump sets bStageMove, both selection handlers ignore further taps.
 */
using UnityEngine;
using System.Collections;

public class StageSelectSceneManager : MonoSingleton<StageSelectSceneManager> {
	public StageSelectMain mainPanel;
	public GameObject subStagePanel;
	public GameObject extraItemPanel;

	public JumpPathHandler jumpTrollObject;

	public bool bStageMove = false;
	public bool bDebug = false;
	public UILabel stageLabel;

	public UICenterOnChild stagecenter;
	public UICenterOnChild substagecenter;

	void Start() {
		if(MonoSingleton<GlobalDataManager>.instance.IsNextStageSetting() == true) {
			// Runs only when a next-stage setup is pending. Invoke calls the method by name 0.2
			// seconds later, so renaming InvokeNextSetting would silently stop it.
			Invoke("InvokeNextSetting", 0.2f);
		}

		//stop trollplay
		jumpTrollObject.gameObject.SetActive(false);
	}

	void InvokeNextSetting() {
		StartCoroutine(SetNextStage());
		// StartCoroutine runs SetNextStage up to its first yield before this line clears the flag,
		// so the setup happens once per request.
		MonoSingleton<GlobalDataManager>.instance.NextStageSetting(false);
	}

	// Update is called once per frame
	void Update () {

	}

	public void OnSelectedStage(int iStage)
	{
		if(bStageMove == true)
			return;

		//check stage change
		if(mainPanel.IsFocusStage(iStage) == false)
			return;

		// A tap is stored only if the main panel reports that stage as the focused one; taps on
		// other stages return early.
		MonoSingleton<GlobalDataManager>.instance.SetStage(iStage);
		subStagePanel.SetActive(true);
	}

	public void OnSelectedSubStage(int iSub)
	{
		if(bStageMove == true)
			return;
		
		//check stage change
		SubStagePanel subPanel = subStagePanel.GetComponent<SubStagePanel>();
		if(subPanel.IsFocusSubStage(iSub) == false)
			return;

		MonoSingleton<GlobalDataManager>.instance.SetSubStage(iSub);
		extraItemPanel.SetActive(true);
	}

	public void HideSubStagePanel()
	{
		SubStagePanel subPanel = subStagePanel.GetComponent<SubStagePanel>();
		subPanel.HidePanel();

		// Disables both the main scroll collider and the centered stage's collider, if one is
		// centered.
		mainPanel.scrollcollider.collider.enabled = false;
		if(mainPanel._center.centeredObject != null)
			mainPanel._center.centeredObject.gameObject.collider.enabled = false;
	}

	public void PlayTrollJump()
	{
		mainPanel.BackButton.SetClick(true);
		jumpTrollObject.gameObject.SetActive(true);
		jumpTrollObject.Play();
		// Setting this flag makes OnSelectedStage and OnSelectedSubStage return immediately from
		// now on.
		bStageMove = true;
	}

	public IEnumerator SetNextStage()
	{
		//set title
		stageLabel.text = string.Format("Stage {0}",MonoSingleton<GlobalDataManager>.instance.GetStage() );
		// Stages are 1-based but child indices are 0-based, so stage 3 centers on child 2.
		stagecenter.CenterOn(stagecenter.transform.GetChild( MonoSingleton<GlobalDataManager>.instance.GetStage()-1) );

		//show substage panel
		subStagePanel.SetActive(true);

		//wait 1 frame
		yield return null;

		// The panel was activated only a frame earlier, so centering waits for that frame;
		// sub-stage 1 maps to child 0.
		substagecenter.CenterOn(substagecenter.transform.GetChild( MonoSingleton<GlobalDataManager>.instance.GetSubStage() -1 ) );
		extraItemPanel.SetActive(true);
	}
}

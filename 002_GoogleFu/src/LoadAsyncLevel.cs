/*
 * Runs scene changes behind a full-screen fade. Load asks ScreenColor to fade to black with this
 * object as receiver, and OnFadeInComplete then starts the asynchronous load and shows an animated
 * loading label. Update polls the load and requests a fade-out once progress reaches 1, and
 * OnFadeOutComplete hides the loading camera and label. LoadDirect skips the fade-in and starts
 * loading at once.
 */
using UnityEngine;
using System.Collections;

public class LoadAsyncLevel : MonoSingleton<LoadAsyncLevel> {
	
	private AsyncOperation asyncOperation;
	
	private bool bLoadScene = false;

	private string sceneName;

	private string loadText = "Loading..";
	
	private UILabel loadLabel;

	private int dotCount = 0;
	private float curTime;

	public override void Init()
	{
		base.Init();
		// Kept alive across loads because the load finishes, and the fade-out callback arrives,
		// after the old scene is gone.
		DontDestroyOnLoad(gameObject);
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		if(loadLabel != null && loadLabel.enabled == true)
		{
			curTime += Time.deltaTime;

			// Every 0.25 s dotCount steps 1, 2, 3, 0, so the label shows loadText followed by zero
			// to three extra dots in turn.
			if(curTime > 0.25f)
			{
				dotCount++;
				if(dotCount > 3)
				{
					dotCount = 0;
				}
				
				curTime = 0;
				
				string tempString = System.String.Empty;
				for(int i = 0; i < dotCount; ++i)
				{
					tempString = tempString + ".";
				}
				
				loadLabel.text = loadText + tempString;
				Debug.Log(loadText + tempString);
			}
		}

		// Only loads flagged by OnFadeInComplete or LoadDirect are watched, and clearing
		// bLoadScene below means the fade-out is requested only once.
		if(bLoadScene == false || asyncOperation == null)
			return;

		if(asyncOperation.progress >= 1.0f)
		{
			Debug.Log("scene load end");
			if(sceneName == "gameplay")
			{
				ScreenColor.instance.FadeOut(this.gameObject, 0.5f);
			}
			else
			{
				ScreenColor.instance.FadeOut(this.gameObject, 0.5f);
			}
			bLoadScene = false;
		}
	}
	
	public void Load(string _scenename, bool iShowInterstitialAds)
	{
		if(iShowInterstitialAds){
			StartCoroutine("LoadInterstitial");
		}else{
			Load(_scenename);
		}
	}
	
	IEnumerator LoadInterstitial(){
		
		asyncOperation = Application.LoadLevelAsync("LoadInterstitial");
		yield return asyncOperation;
		
	}
	
	public void Load(string _scenename)
	{
		sceneName = _scenename;
		
		float fTargetTime = 0.5f;
		
		// Example: "gameplay" fades in over 1.5 s and any other scene over 0.5 s. The load itself
		// starts only when ScreenColor sends OnFadeInComplete to this object.
		if(sceneName == "gameplay")
		{
			fTargetTime = 1.5f;
		}
		ScreenColor.instance.FadeIn(Color.black, fTargetTime,this.gameObject);

		Resources.UnloadUnusedAssets();
	}
	
	public void LoadDirect(string _scenename)
	{
		sceneName = _scenename;
		
		bLoadScene = true;
		StartCoroutine("NextScene");
		ScreenColor.instance.PaintScreen(Color.black);

	}
	
	void OnFadeInComplete()
	{
		Debug.Log("load scene");
		bLoadScene = true;
		curTime = 0;
		if(GameObject.Find("ForScreenLoadingLabel") != null)
		{
			loadLabel = GameObject.Find("ForScreenLoadingLabel").GetComponent<UILabel>();
			loadLabel.enabled = true;
			loadLabel.text = loadText;
		}
		else
			Debug.Log("label is null");
		
		StartCoroutine("NextScene");
	
	}
	
	void OnFadeOutComplete()
	{
		Debug.Log("load End");
		
		GameObject loadObject = GameObject.Find("ForScreenLoading");
		if(loadObject != null)
		{
			loadObject.transform.FindChild("Camera").gameObject.SetActive(false);
		}
		if(loadLabel != null)
			loadLabel.enabled = false;
	}
	
	IEnumerator NextScene()
	{
		asyncOperation = Application.LoadLevelAsync(sceneName);
		yield return asyncOperation;
	}
	
	public bool IsLoad()
	{
		return bLoadScene;
	}
	
	public float GetProgressValue()
	{
		if(bLoadScene && asyncOperation != null)
			return asyncOperation.progress;
		
		else
			return 0.0f;
	}
}

using UnityEngine;

public class TextureManager : MonoSingleton<TextureManager> {

	//image resource path
	public string stageBackgroundImageFormat = "StageImage/stage_background_image_{0}";

	public override void Init() {
		base.Init();
	}
	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Frees unused assets first so earlier stage backgrounds do not build up in memory. Index
	/// fills {0}.
	/// </summary>
	public Texture GetStageImage(int index) {
		Resources.UnloadUnusedAssets();
		return Resources.Load( string.Format(stageBackgroundImageFormat, index)) as Texture;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

/*
 * Each time the object is enabled, fades the _TintColor alpha of every listed renderer from `from`
 * to `to` and back, then deactivates the object after runTime seconds.
 */
using UnityEngine;

public class MaterialColorChanger : MonoBehaviour {
	
	public MeshRenderer[] renderer;
	public float from = 0;
	public float runTime = 5;
	public float to = 1;
	
	void Start () {
	
	}
	
	void updateFromValue(float newValue)
	{
		foreach(MeshRenderer r in renderer)
		{
			Color curColor = r.material.GetColor("_TintColor");
			curColor.a = newValue;
			r.material.SetColor("_TintColor", curColor);
		}
	}
	
	void OnCompleteAlpha()
	{
		iTween.ValueTo( this.gameObject , iTween.Hash(
			"delay", runTime * 0.3f,
			"from", to, 
			"to", from, 
			"onupdate", "updateFromValue",
			"time", runTime * 0.3f,
			"easetype", iTween.EaseType.easeOutExpo
			)
		);
	}
	
	void OnEnable()
	{
		foreach(MeshRenderer r in renderer)
		{
			Color curColor = r.material.GetColor("_TintColor");
			curColor.a = from;
			r.material.SetColor("_TintColor", curColor);
		}
		
		
		// The fade in takes 30% of runTime, then OnCompleteAlpha waits 30% and fades back over
		// 30%. With runTime 5: in over 0–1.5 s, hold until 3 s, out over 3–4.5 s, disabled at 5 s.
		iTween.ValueTo( this.gameObject , iTween.Hash(
			"from", from, 
			"to", to, 
			"onupdate", "updateFromValue",
			"time", runTime * 0.3f,
			"easetype", iTween.EaseType.easeOutExpo,
			"oncomplete", "OnCompleteAlpha"
			)
		);
		
		Invoke("AutoDisable",runTime);
	}
	
	void AutoDisable()
	{
		this.gameObject.SetActive(false);
	}
}

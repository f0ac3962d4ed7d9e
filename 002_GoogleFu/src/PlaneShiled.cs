/*
 * Plays a staggered shield effect when the object starts. The three rings are shown 0.1 s apart,
 * and each is set spinning about its y axis through iTween, one full turn every 0.5 s, looping.
 */
using UnityEngine;
using System.Collections;

public class PlaneShiled : MonoBehaviour {

	public GameObject ring1_;
	public GameObject ring2_;
	public GameObject ring3_;
	
	// Use this for initialization
	void Start () {
		StartCoroutine("StartEffect");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator StartEffect()
	{
		ring1_.gameObject.SetActive(true);
		iTween.RotateAdd(ring1_, iTween.Hash("y", 360, "time", 0.5f, 
		                                     "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		// The 0.1 s waits offset the rings so they do not turn in step.
		yield return new WaitForSeconds(0.1f);
		ring2_.gameObject.SetActive(true);
		iTween.RotateAdd(ring2_, iTween.Hash("y", 360, "time", 0.5f, 
		                                     "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		yield return new WaitForSeconds(0.1f);
		ring3_.gameObject.SetActive(true);
		iTween.RotateAdd(ring3_, iTween.Hash("y", 360, "time", 0.5f, 
		                                     "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		
	}
}

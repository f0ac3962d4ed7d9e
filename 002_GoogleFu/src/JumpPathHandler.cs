/*
 * Plays a character jump one second after Play. It sets the Animator jump flags and moves this
 * object along either a path passed to Play or the "jumppath" iTween path. On landing it shakes
 * the centred item, the title and shakeOb, starts a slow looping camera path on shakeOb, and
 * disables itself.
 */
using UnityEngine;

public class JumpPathHandler : MonoBehaviour 
{
	public Animator troll;

	public UICenterOnChild _center;
	public GameObject shakeOb;
	public GameObject title;
	public bool bAutoStart;
	Vector3[] path;

	void Start()
	{
		if(bAutoStart)
		{
			Play();
		}
	}

	void Update()
	{
	}

	public void Play()
	{
		Invoke("InvokeStart", 1f);
	}

	public void Play(Vector3[] pos)
	{
		// The path stays stored, and the plain Play() does not clear it, so later plain calls
		// reuse this path instead of "jumppath".
		path = pos;

		Invoke("InvokeStart", 1f);
	}

	void InvokeStart()
	{
		Debug.Log("itween pos");
		foreach(Vector3 itpos in iTweenPath.GetPath ("jumppath")){
			Debug.Log(itpos);
		}
		Debug.Log("itween pos end");
		
		MonoSingleton<SoundManager>.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_JUMP);
		troll.SetBool("JumpReady", true);
		troll.SetBool("Jump", true);

		if(path == null)
		{
			// The "oncomplete" key makes iTween call OnComplete on this object when the one-second
			// move ends.
			iTween.MoveTo (gameObject, iTween.Hash("path", iTweenPath.GetPath("jumppath"), "time", 1f, "easetype", iTween.EaseType.easeInQuad, "oncomplete", "OnComplete") );
		}
		else
		{
			iTween.MoveTo (gameObject, iTween.Hash("path", path, "time", 1f, "easetype", iTween.EaseType.easeInQuad, "oncomplete", "OnComplete") );
		}
		// The scale tween runs for 1.5 s alongside the one-second move.
		UITweener.Begin<TweenScale>(gameObject, 1.5f);
	}

	void OnComplete()
	{
		float shakeScale = 0.2f;
		if(_center != null)
		{
			iTween.ShakePosition(_center.centeredObject, 
			                     new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f)) * shakeScale, 0.3f);
		}

		MonoSingleton<SoundManager>.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_DEFAULT_LANDING);

		if(shakeOb != null)
		{
			if(title != null)
			{
				title.SetActive(true);


				iTween.ShakePosition(title, 
				                     new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f)) * 0.5f, 0.6f);
			}

			iTween.ShakePosition(shakeOb, 
			                     new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f)) * 9f, 0.3f);
			// After a 0.5 s delay shakeOb travels the camera path over 300 s per leg, then
			// pingPong runs it back and forth.
			iTween.MoveTo(shakeOb, iTween.Hash("delay", 0.5f, "path", iTweenPath.GetPath("CameraPath"), "time", 300f, "looptype", iTween.LoopType.pingPong));


		}

		gameObject.SetActive(false);
	}
}

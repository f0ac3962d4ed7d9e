/*
 * Signs in or out through the ST_GameCenter singleton. The button sprite always shows the opposite
 * action: a sign-in image while logged out and a sign-out image while logged in.
 */
using UnityEngine;

public class GoogleLogin : MonoBehaviour {
	ST_GameCenter mGameCenter;
	
	// Use this for initialization
	void Start ()
	{
		// This must be set here, before the first Update or OnClick uses it.
		mGameCenter = ST_Singleton<ST_GameCenter>.GetInstance();
		
		if (IsLogin() == false)
		{
			transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "GoogleSignIn";
			GetComponent<UIButton>().normalSprite = "GoogleSignIn";
		}
		else
		{
			transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "GoogleSignOut";
			GetComponent<UIButton>().normalSprite = "GoogleSignOut";
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Update repeats the Start check every frame, so the sprite follows the login state after
		// a click or any other change.
		if (IsLogin() == true)
		{
			transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "GoogleSignOut";
			GetComponent<UIButton>().normalSprite = "GoogleSignOut";
		}
		else
		{
			transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "GoogleSignIn";
			GetComponent<UIButton>().normalSprite = "GoogleSignIn";
		}
	}
	
	void OnClick()
	{
		if (IsLogin() == false)
		{
			mGameCenter.Login();
		}
		else
		{
			mGameCenter.Logout();
		}
	}
	
	bool IsLogin()
	{
		return mGameCenter.IsLogin();
	}
}

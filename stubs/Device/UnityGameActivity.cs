// Stand-in for the device side: the Java activity for game-service sign-in and achievements.
using System.Collections.Generic;
using UnityEngine;

public class UnityGameActivity
{
	public static UnityGameActivity sInstance = new UnityGameActivity();

	const string Target = "ST_GameCenter";
	bool signedIn;
	public readonly List<KeyValuePair<string, double>> Reported = new List<KeyValuePair<string, double>>();

	public bool IsSignedIn() { return signedIn; }

	/// <summary>
	/// This sign-in always succeeds with no account prompt, where a real user-initiated sign-in can
	/// be cancelled.
	/// </summary>
	public void BeginUserInitiatedSignIn()
	{
		Debug.Log("[device] sign-in: started");
		Engine.Post(() => { signedIn = true; Debug.Log("[device] sign-in: signed in"); });
		UnityPlayer.UnitySendMessage(Target, "OnSignInSucceeded", "");
	}

	public void SignOut()
	{
		signedIn = false;
		Debug.Log("[device] sign-in: signed out");
		UnityPlayer.UnitySendMessage(Target, "OnSignOut", "");
	}

	public void ReportAchievement(string id, double progress)
	{
		Reported.Add(new KeyValuePair<string, double>(id, progress));
		Debug.Log("[device] achievement " + id + " progress " + progress);
	}

	public void ShowAchievements() { Debug.Log("[device] achievements shown"); }
}

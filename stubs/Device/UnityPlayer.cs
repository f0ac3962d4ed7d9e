// Stand-in for the device side: the player's UnitySendMessage that the stand-in activities answer the game with.
using UnityEngine;

public static class UnityPlayer
{
	// Delivered on the next frame, as a device callback reaches the game's main thread.
	public static void UnitySendMessage(string objName, string method, string arg)
	{
		Engine.Post(() =>
		{
			GameObject target = GameObject.Find(objName);
			if (target == null) Debug.Log("[device] UnitySendMessage: object " + objName + " not found for " + method);
			else target.SendMessage(method, arg);
		});
	}
}

// Small working replacement for NGUI: NGUITools (sound volume, camera for a layer) and RealTime.
using UnityEngine;

public static class NGUITools
{
	static float mVolume = 1f;
	public static float soundVolume { get { return mVolume; } set { mVolume = value; } }

	// The event cameras (objects with UICamera) first, then the main camera, whichever draws the layer.
	public static Camera FindCameraForLayer(int layer)
	{
		int mask = 1 << layer;
		foreach (UICamera u in UICamera.list.ToArray())
		{
			Camera c = u != null ? u.camera : null;
			if (c != null && (c.cullingMask & mask) != 0) return c;
		}
		Camera m = Camera.main;
		return m != null && (m.cullingMask & mask) != 0 ? m : null;
	}
}

// Frame time that Time.timeScale does not touch.
public static class RealTime
{
	public static float deltaTime { get { return Engine.FrameDelta; } }
}

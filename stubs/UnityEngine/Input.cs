// Stand-in for the Unity engine (host): Input - touches, mouse, keys and axes fed by the host; one-frame phases expire at the end of each frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public enum KeyCode { C = 99 }

	public struct Touch
	{
		public Touch(int fingerId, Vector2 position, TouchPhase phase) : this()
		{
			this.fingerId = fingerId; this.position = position; this.phase = phase;
		}

		public int fingerId { get; private set; }
		public Vector2 position { get; private set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; internal set; }
	}

	public static class Input
	{
		static readonly List<Touch> touches = new List<Touch>();
		static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static bool mouseDown, mouseUp;

		public static Vector3 mousePosition { get; private set; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out var v) ? v : 0; }

		// Host: the touches now on the screen; a move without a delta gets it from the finger's last position.
		public static void SetTouches(params Touch[] list)
		{
			for (int i = 0; i < list.Length; i++)
			{
				int old = touches.FindIndex(t => t.fingerId == list[i].fingerId);
				if (old >= 0 && list[i].phase == TouchPhase.Moved && list[i].deltaPosition == Vector2.zero)
					list[i].deltaPosition = list[i].position - touches[old].position;
			}
			touches.Clear();
			touches.AddRange(list);
		}

		public static void ClearTouches() { touches.Clear(); }

		// Host: button 0 pressed or released at pos; a release makes GetMouseButtonUp(0) true until the frame ends.
		public static void SetMouse(Vector3 pos, bool down)
		{
			mousePosition = pos;
			if (mouseDown && !down) mouseUp = true;
			mouseDown = down;
		}

		public static void PressKey(KeyCode key) { keysUp.Add(key); }

		internal static void EndFrame()
		{
			keysUp.Clear();
			mouseUp = false;
			touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < touches.Count; i++) { var t = touches[i]; t.phase = TouchPhase.Stationary; t.deltaPosition = Vector2.zero; touches[i] = t; }
		}

		internal static void ResetState()
		{
			touches.Clear(); keysUp.Clear(); axes.Clear();
			mouseDown = mouseUp = false;
			mousePosition = Vector3.zero;
		}
	}
}

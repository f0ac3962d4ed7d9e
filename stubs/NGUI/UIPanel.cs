// Small working replacement for NGUI: UIPanel, UIScrollView, UIGrid, UICenterOnChild, UIWrapContent.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public Vector2 clipOffset, clipSize;
	float mAlpha = 1f;
	public float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp(value, 0f, 1f); } }
	// Bottom-left, top-left, top-right, bottom-right of the clip region in world space.
	public Vector3[] worldCorners
	{
		get
		{
			float x0 = clipOffset.x - clipSize.x * 0.5f, x1 = clipOffset.x + clipSize.x * 0.5f;
			float y0 = clipOffset.y - clipSize.y * 0.5f, y1 = clipOffset.y + clipSize.y * 0.5f;
			return new Vector3[] { transform.TransformPoint(new Vector3(x0, y0, 0f)), transform.TransformPoint(new Vector3(x0, y1, 0f)),
				transform.TransformPoint(new Vector3(x1, y1, 0f)), transform.TransformPoint(new Vector3(x1, y0, 0f)) };
		}
	}
	internal Vector3 worldCenter { get { Vector3[] c = worldCorners; return (c[0] + c[2]) * 0.5f; } }
	internal static UIPanel Find(Transform t)
	{
		for (; t != null; t = t.parent) { UIPanel p = t.GetComponent<UIPanel>(); if (p != null) return p; }
		return null;
	}
}

[RequireComponent(typeof(UIPanel))]
public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical, Unrestricted }
	public Movement movement = Movement.Horizontal;
	UIPanel mPanel;
	Vector3 mStart;

	public UIPanel panel
	{
		get
		{
			if (mPanel == null) mPanel = GetComponent<UIPanel>();
			if (mPanel == null) mPanel = gameObject.AddComponent<UIPanel>();
			return mPanel;
		}
	}
	protected void Awake() { mStart = transform.localPosition; }
	/// <summary>
	/// This returns the content to where it was at Awake, unlike NGUI, whose ResetPosition sets the
	/// drag amount from the content bounds and the content pivot.
	/// </summary>
	public void ResetPosition() { MoveRelative(mStart - transform.localPosition); }
	// The content moves, the clip region stays where it is on screen.
	public virtual void MoveRelative(Vector3 relative)
	{
		transform.localPosition = transform.localPosition + relative;
		panel.clipOffset = panel.clipOffset - new Vector2(relative.x, relative.y);
	}
	internal static UIScrollView Find(Transform t)
	{
		for (; t != null; t = t.parent) { UIScrollView s = t.GetComponent<UIScrollView>(); if (s != null) return s; }
		return null;
	}
}

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }
	public Arrangement arrangement = Arrangement.Horizontal;
	public float cellWidth = 200f, cellHeight = 200f;
	public bool repositionNow;

	protected void Start() { Reposition(); }
	protected void Update() { if (repositionNow) { repositionNow = false; Reposition(); } }
	void Reposition()
	{
		int n = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (!t.gameObject.activeSelf) continue;
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal ? new Vector3(n * cellWidth, 0f, z) : new Vector3(0f, -n * cellHeight, z);
			n++;
		}
	}
}

public class UICenterOnChild : MonoBehaviour
{
	GameObject mCentered;
	public GameObject centeredObject { get { return mCentered; } }

	protected void OnEnable() { Recenter(); }
	public void Recenter()
	{
		UIScrollView sv = UIScrollView.Find(transform);
		if (sv == null) return;
		Vector3 centre = sv.panel.worldCenter;
		Transform best = null;
		float min = float.MaxValue;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (!t.gameObject.activeSelf) continue;
			float d = Vector3.Distance(t.position, centre);
			if (d < min) { min = d; best = t; }
		}
		if (best != null) CenterOn(best);
	}
	public void CenterOn(Transform target)
	{
		UIScrollView sv = UIScrollView.Find(transform);
		if (sv == null || target == null) return;
		Transform pt = sv.panel.transform;
		Vector3 off = pt.InverseTransformPoint(target.position) - pt.InverseTransformPoint(sv.panel.worldCenter);
		if (sv.movement == UIScrollView.Movement.Horizontal) off.y = 0f;
		else if (sv.movement == UIScrollView.Movement.Vertical) off.x = 0f;
		off.z = 0f;
		// This view jumps to the target at once, unlike NGUI's UICenterOnChild, which moves the
		// panel there over several frames with SpringPanel.
		sv.MoveRelative(off * -1f);
		mCentered = target.gameObject;
	}
}

// Vertical list only: children stacked itemSize apart, wrapped around the panel centre as they scroll.
public class UIWrapContent : MonoBehaviour
{
	public int itemSize = 100;

	public void SortAlphabetically()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++) list.Add(transform.GetChild(i));
		list.Sort(delegate(Transform a, Transform b) { return string.CompareOrdinal(a.name, b.name); });
		for (int i = 0; i < list.Count; i++) list[i].localPosition = new Vector3(0f, -i * itemSize, 0f);
	}
	protected void Update()
	{
		UIPanel p = UIPanel.Find(transform);
		if (p == null || transform.childCount == 0) return;
		float c = transform.InverseTransformPoint(p.worldCenter).y, ext = itemSize * transform.childCount * 0.5f;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			Vector3 lp = t.localPosition;
			if (lp.y - c > ext) lp.y -= ext * 2f;
			else if (lp.y - c < -ext) lp.y += ext * 2f;
			else continue;
			t.localPosition = lp;
		}
	}
}

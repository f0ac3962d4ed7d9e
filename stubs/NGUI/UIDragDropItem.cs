// Small working replacement for NGUI: UIDragDropItem (drag, optional clone, drop on a surface).
using UnityEngine;

public class UIDragDropItem : MonoBehaviour
{
	public bool cloneOnDrag;
	Transform mParent;
	bool mDragging;

	protected virtual void Start() { }

	protected void OnDragStart()
	{
		if (!enabled) return;
		if (!cloneOnDrag) { OnDragDropStart(); return; }
		GameObject clone = (GameObject)Instantiate(gameObject);
		clone.transform.parent = transform.parent;
		clone.transform.localPosition = transform.localPosition;
		clone.transform.localRotation = transform.localRotation;
		clone.transform.localScale = transform.localScale;
		UICamera.dragged = clone;
		UIDragDropItem item = clone.GetComponent<UIDragDropItem>();
		item.Start();
		item.OnDragDropStart();
	}
	protected void OnDrag(Vector2 delta) { if (mDragging) transform.position = transform.position + new Vector3(delta.x, delta.y, 0f); }
	protected void OnDragEnd() { if (mDragging) OnDragDropRelease(UICamera.hovered); }

	protected virtual void OnDragDropStart()
	{
		mDragging = true;
		mParent = transform.parent;
		Collider c = collider;
		if (c != null) c.enabled = false;
	}
	// A drag copy is thrown away; the item itself goes back to where it was taken from.
	protected virtual void OnDragDropRelease(GameObject surface)
	{
		mDragging = false;
		if (cloneOnDrag) { Destroy(gameObject); return; }
		Collider c = collider;
		if (c != null) c.enabled = true;
		transform.parent = mParent;
		UIGrid g = mParent != null ? mParent.GetComponent<UIGrid>() : null;
		if (g != null) g.repositionNow = true;
	}
}

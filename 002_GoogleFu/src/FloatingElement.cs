using UnityEngine;

/// <summary>
/// A UI element placed over a world object (an HP bar): put under the UI panel, it follows its
/// target while follow is on.
/// </summary>
public class FloatingElement : MonoBehaviour {
	public Vector3 worldOffset = Vector3.up * 2.0f;

	protected GameObject target;
	protected Vector3 worldPosition;
	protected bool bFollow;
	protected float viewportRise = 0.0f;

	public void SpawnAt(GameObject _target, Transform uiParent, bool follow) {
		Spawn(_target, _target.transform.position, uiParent, follow);
	}

	protected void Spawn(GameObject _target, Vector3 worldPos, Transform uiParent, bool follow) {
		target = _target;
		worldPosition = worldPos;
		bFollow = follow;
		transform.parent = uiParent;
		transform.localScale = Vector3.one;
		gameObject.layer = uiParent.gameObject.layer;
		viewportRise = 0.0f;
		gameObject.SetActive(true);
		UpdatePosition();
	}

	protected virtual void LateUpdate() {
		if (bFollow) {
			// The owner normally turns the element off; a target that is gone does it here.
			if (target == null || !target.activeSelf) {
				gameObject.SetActive(false);
				return;
			}
			worldPosition = target.transform.position;
		}
		UpdatePosition();
	}

	// World point -> viewport of the main camera -> world point of the UI camera, as OutlineIcon does.
	protected void UpdatePosition() {
		Vector3 v = Camera.main.WorldToViewportPoint(worldPosition + worldOffset);
		v.y += viewportRise;
		Vector3 p = NGUITools.FindCameraForLayer(gameObject.layer).ViewportToWorldPoint(v);
		p.z = 0;
		transform.position = p;
	}
}

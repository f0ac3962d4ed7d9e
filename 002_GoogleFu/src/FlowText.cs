using UnityEngine;

/// <summary>
/// A short text (e.g. "Critical") shown over a world point: it rises and fades, then turns itself
/// off for the pool.
/// </summary>
public class FlowText : FloatingElement {
	public float lifeTime = 1.0f;
	public float riseHeight = 0.1f;

	UILabel label;
	float curTime;

	UILabel Label {
		get {
			if (label == null)
				label = GetComponent<UILabel>();
			return label;
		}
	}

	public string Text {
		get { return Label.text; }
		set { Label.text = value; }
	}

	public Color TextColor {
		get { return Label.color; }
		set { Label.color = value; }
	}

	public void SpawnAt(GameObject _owner, Vector3 worldPos, Transform uiParent, bool follow) {
		Spawn(_owner, worldPos, uiParent, follow);
	}

	void OnEnable() {
		curTime = 0.0f;
		Label.alpha = 1.0f;
	}

	void Update() {
		curTime += Time.deltaTime;
		if (curTime >= lifeTime) {
			gameObject.SetActive(false);
			return;
		}
		viewportRise = riseHeight * curTime / lifeTime;
		Label.alpha = 1.0f - curTime / lifeTime;
	}
}

// Small working replacement for NGUI: UITweener with TweenPosition/TweenAlpha/TweenColor/TweenScale, and TypewriterEffect.
using UnityEngine;

// Plays while enabled: the factor runs 0->1 (forward) or 1->0 over duration, then the tweener disables itself.
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public bool ignoreTimeScale = true;
	float mFactor, mDir = 1f;

	public void Play() { Play(true); }
	public void Play(bool forward) { mDir = forward ? 1f : -1f; enabled = true; }
	protected void Update()
	{
		float dt = ignoreTimeScale ? RealTime.deltaTime : Time.deltaTime;
		// Every play here runs once, linearly, with no delay, and calls no onFinished; NGUI's
		// UITweener also has loop and ping-pong styles, a delay, an animation curve and finish
		// callbacks.
		mFactor = duration > 0f ? mFactor + mDir * dt / duration : (mDir > 0f ? 1f : 0f);
		bool done = mDir > 0f ? mFactor >= 1f : mFactor <= 0f;
		mFactor = Mathf.Clamp(mFactor, 0f, 1f);
		Sample(mFactor);
		if (done) enabled = false;
	}
	protected abstract void Sample(float factor);
	// A tweener added by Begin starts and ends at the object's current value.
	protected abstract void FromCurrent();

	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		bool added = comp == null;
		if (added) comp = go.AddComponent<T>();
		UITweener tw = comp;
		if (added) tw.FromCurrent();
		tw.duration = duration;
		tw.mFactor = 0f;
		tw.mDir = 1f;
		tw.enabled = true;
		if (duration <= 0f) { tw.Sample(1f); tw.enabled = false; }
		return comp;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }
	protected override void FromCurrent() { from = to = transform.localPosition; }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void Sample(float f) { transform.localScale = Vector3.Lerp(from, to, f); }
	protected override void FromCurrent() { from = to = transform.localScale; }
}

// Fades the widget on the object, else its panel.
public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;
	protected override void Sample(float f)
	{
		float a = Mathf.Lerp(from, to, f);
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) { w.alpha = a; return; }
		UIPanel p = GetComponent<UIPanel>();
		if (p != null) p.alpha = a;
	}
	protected override void FromCurrent()
	{
		UIWidget w = GetComponent<UIWidget>();
		UIPanel p = GetComponent<UIPanel>();
		from = to = w != null ? w.alpha : p != null ? p.alpha : 1f;
	}
}

public class TweenColor : UITweener
{
	public Color from = Color.white, to = Color.white;
	Color value { get { UIWidget w = GetComponent<UIWidget>(); return w != null ? w.color : Color.white; } }
	protected override void Sample(float f)
	{
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) w.color = new Color(from.r + (to.r - from.r) * f, from.g + (to.g - from.g) * f, from.b + (to.b - from.b) * f, from.a + (to.a - from.a) * f);
	}
	protected override void FromCurrent() { from = to = value; }
	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		TweenColor comp = Begin<TweenColor>(go, duration);
		comp.from = comp.value;
		comp.to = color;
		if (duration <= 0f) { comp.Sample(1f); comp.enabled = false; }
		return comp;
	}
}

// Shows the label's text a few characters at a time (real time); Reset starts over with the current text.
public class TypewriterEffect : MonoBehaviour
{
	public int charsPerSecond = 20;
	UILabel mLabel;
	string mFull = "";
	float mShown;
	bool mReset = true;

	public void Reset() { mReset = true; }
	protected void OnEnable() { mReset = true; }
	protected void Update()
	{
		if (mLabel == null) mLabel = GetComponent<UILabel>();
		if (mLabel == null) return;
		if (mReset) { mReset = false; mShown = 0f; mFull = mLabel.text ?? ""; }
		if (mShown >= mFull.Length) return;
		// Characters appear at an even rate, unlike NGUI's TypewriterEffect, which also pauses
		// after periods and new lines.
		mShown += RealTime.deltaTime * charsPerSecond;
		mLabel.text = mFull.Substring(0, System.Math.Min((int)mShown, mFull.Length));
	}
}

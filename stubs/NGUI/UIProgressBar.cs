// Small working replacement for NGUI: UIProgressBar, UISlider, UIToggle, UIButtonColor, UIButton.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	public static UIProgressBar current;
	public UIWidget foregroundWidget;
	public int numberOfSteps;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	protected float mValue = 1f, mAlpha = 1f;

	// Clamped to 0..1 and snapped to numberOfSteps; a change runs onChange with current set.
	public float value
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp(value, 0f, 1f);
			if (numberOfSteps > 1) v = (float)System.Math.Round(v * (numberOfSteps - 1)) / (numberOfSteps - 1);
			if (v == mValue) return;
			mValue = v;
			UIProgressBar old = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = old;
		}
	}
	public float alpha
	{
		get { return foregroundWidget != null ? foregroundWidget.alpha : mAlpha; }
		set { mAlpha = value; if (foregroundWidget != null) foregroundWidget.alpha = value; }
	}
	protected virtual void OnEnable() { UICamera.Show(this); }
	protected virtual void OnDisable() { UICamera.Hide(this); }
}

public class UISlider : UIProgressBar { }

public class UIToggle : MonoBehaviour
{
	protected bool mValue;
	/// <summary>
	/// Setting value runs no onChange callbacks and ignores groups, unlike NGUI's UIToggle.
	/// </summary>
	public bool value { get { return mValue; } set { mValue = value; } }
	protected void OnClick() { if (enabled) value = !value; }
	protected virtual void OnEnable() { UICamera.Show(this); }
	protected virtual void OnDisable() { UICamera.Hide(this); }
}

public class UIButtonColor : MonoBehaviour
{
	public enum State { Normal, Hover, Pressed, Disabled }
	public GameObject tweenTarget;
	public Color disabledColor = Color.gray;
	protected State mState;
	Color mDefault;
	bool mInit;

	protected GameObject target { get { return tweenTarget != null ? tweenTarget : gameObject; } }
	public virtual void SetState(State state, bool instant)
	{
		UIWidget w = target.GetComponent<UIWidget>();
		if (w != null)
		{
			if (!mInit) { mInit = true; mDefault = w.color; }
			// Only Disabled changes the colour here, and at once; NGUI's UIButtonColor also has
			// hover and pressed colours and tweens between them over a duration.
			w.color = state == State.Disabled ? disabledColor : mDefault;
		}
		mState = state;
	}
}

public class UIButton : UIButtonColor
{
	public List<EventDelegate> onClick = new List<EventDelegate>();
	string mNormalSprite;

	public string normalSprite
	{
		get { return mNormalSprite; }
		set
		{
			mNormalSprite = value;
			UISprite s = target.GetComponent<UISprite>();
			if (s != null && mState == State.Normal) s.spriteName = value;
		}
	}
	public override void SetState(State state, bool instant)
	{
		base.SetState(state, instant);
		UISprite s = target.GetComponent<UISprite>();
		// The normal sprite is shown in every state, unlike NGUI's UIButton, which swaps to its
		// hover, pressed and disabled sprites.
		if (s != null && mNormalSprite != null) s.spriteName = mNormalSprite;
	}
	protected void OnClick()
	{
		Collider c = collider;
		if (enabled && (c == null || c.enabled)) EventDelegate.Execute(onClick);
	}
}

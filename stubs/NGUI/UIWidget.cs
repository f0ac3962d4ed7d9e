// Small working replacement for NGUI: widgets (UIWidget, UIBasicSprite, UISprite, UITexture, UILabel) and UIFont.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum AspectRatioSource { Free, BasedOnWidth, BasedOnHeight }
	protected Color mColor = Color.white;
	protected int mWidth = 100, mHeight = 100;
	protected AspectRatioSource mKeep;
	protected float mAspect = 1f;

	public Color color { get { return mColor; } set { mColor = value; } }
	public float alpha { get { return mColor.a; } set { mColor.a = value; } }
	/// <summary>
	/// Setting width never changes height, even with BasedOnWidth, unlike NGUI, where that setting
	/// derives height from width.
	/// </summary>
	public int width { get { return mWidth; } set { mWidth = value; } }
	public int height
	{
		get { return mHeight; }
		set { mHeight = value; if (mKeep == AspectRatioSource.BasedOnHeight) mWidth = (int)System.Math.Round(value * mAspect); }
	}
	public AspectRatioSource keepAspectRatio
	{
		get { return mKeep; }
		set { if (value != AspectRatioSource.Free && mHeight > 0) mAspect = (float)mWidth / mHeight; mKeep = value; }
	}
	// No atlas data here: the native size is the current size, only the scale is reset.
	public virtual void MakePixelPerfect() { transform.localScale = Vector3.one; }
	protected virtual void OnEnable() { UICamera.Show(this); }
	protected virtual void OnDisable() { UICamera.Hide(this); }
}

public abstract class UIBasicSprite : UIWidget
{
	protected float mFill = 1f;
	public float fillAmount { get { return mFill; } set { mFill = Mathf.Clamp(value, 0f, 1f); } }
}

public class UISprite : UIBasicSprite
{
	protected string mSpriteName;
	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
}

public class UITexture : UIBasicSprite
{
	protected Texture mTexture;
	public Texture mainTexture { get { return mTexture; } set { mTexture = value; } }
}

public class UILabel : UIWidget
{
	protected string mText = "";
	public string text { get { return mText; } set { mText = value; } }
}

public class UIFont : MonoBehaviour { }

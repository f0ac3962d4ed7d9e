/*
 * Singleton overlay that covers the screen with a one-pixel texture drawn through OnGUI, tinted by
 * a colour whose alpha is animated. Fade sets a direction and an optional SendMessage callback.
 * Update moves the alpha towards 0 or 1 over mFadeSeconds and fires the callback at the end, and
 * OnGUI draws the texture at that alpha.
 */
using UnityEngine;

public class ST_ScreenFade : ST_Singleton<ST_ScreenFade>
{
	private Texture2D mTexture2D = null;
	private Rect mRect = new Rect();
	private Color mColor = new Color();
	private float mFadeSeconds = 0.0f;
	private bool mIsFading = false;
	/// <summary>
	/// -1 lowers alpha (fade in, revealing the scene); +1 raises it (fade out, covering the scene).
	/// </summary>
	private float mDirection = 0.0f;
	private GameObject mCallbackObject = null;
	private string mCallbackMessage = null;

	//============================================================.
	// フェードに使用する秒数を設定する処理.
	//============================================================.
	public void SetSeconds( float iSeconds )
	{
		mFadeSeconds = iSeconds;
	}

	//============================================================.
	// フェードに使用する秒数を取得する処理.
	//============================================================.
	public float GetSeconds()
	{
		return mFadeSeconds;
	}

	//============================================================.
	// スクリーンフェード中かを判定する処理.
	//============================================================.
	public bool IsFading()
	{
		return mIsFading;
	}

	//============================================================.
	// スクリーンフェードの色を設定する処理.
	//============================================================.
	public void SetColor( Color iColor )
	{
		mTexture2D.SetPixel( 0, 0, iColor );
		mTexture2D.Apply();
	}

	//============================================================.
	// フェード開始処理.
	//============================================================.
	public void Fade( bool iIn )
	{
		Fade( iIn, null,null );
	}

	//============================================================.
	// フェード開始処理.
	// フェード(フェードイン／フェードアウト)が終わったら
	// 指定したゲームオブジェクトの指定したメソッドが自動で呼ばれる.
	//============================================================.
	public void Fade( bool iIn, GameObject iCallbackObject, string iCallbackMessage )
	{
		ST_ScreenFade.GetInstance().enabled = true;

		mIsFading = true;
		mDirection = ( iIn ) ? -1.0f : +1.0f;
		mCallbackObject = iCallbackObject;
		mCallbackMessage = iCallbackMessage;
	}

	//============================================================.
	// ST_Singleton よりの仮想初期化処理.
	//============================================================.
	protected override void Initialize()
	{
		mTexture2D		= new Texture2D( 1, 1, TextureFormat.ARGB32, false );
		mTexture2D.SetPixel( 0, 0, Color.black );
		mTexture2D.Apply();

		// 画面の左上に、画面全体のサイズで描画する.
		mRect.x = 0.0f;
		mRect.y = 0.0f;
		mRect.width     = (float)Screen.width;
		mRect.height    = (float)Screen.height;

		// White leaves the texture's own colour unchanged, so SetColor's pixel decides the hue.
		// Alpha starts at 1, so the screen stays covered until a fade-in.
		mColor = Color.white;
		mColor.a = 1.0f;

		mFadeSeconds = 0.5f;
		mIsFading = false;
		mDirection = +1.0f;
	}

	//============================================================.
	// Update.
	//============================================================.
	private void Update()
	{
		if( mIsFading )
		{
			// Example: with the default 0.5 seconds at 60 frames per second, each step is about
			// 0.0167 / 0.5 = 0.033, so a full fade takes about 30 frames. Clamping makes the alpha
			// land exactly on 0 or 1, which the check below needs.
			mColor.a = Mathf.Clamp( mColor.a + Time.deltaTime / mFadeSeconds * mDirection, 0.0f, 1.0f );

			// フェード終了.
			if( mColor.a == 0.0f || mColor.a == 1.0f )
			{
				mIsFading = false;

				// フェードイン終了で消す.
				ST_ScreenFade.GetInstance().enabled = ( mColor.a != 0.0f );

				// 終了で指定のメソッドを呼ぶ.
				if( mCallbackObject != null )
				{
					GameObject	lCallbackObject = mCallbackObject;
					string		lCallbackMessage = mCallbackMessage;
					// Cleared before SendMessage, so a callback that starts another fade keeps the
					// callback it passes.
					mCallbackObject		= null;
					mCallbackMessage	= null;

					lCallbackObject.SendMessage( lCallbackMessage );
				}
			}
		}
	}

	//============================================================.
	// OnGUI.
	//============================================================.
	private void OnGUI()
	{
		// Re-read every frame so the overlay follows resolution changes.
		mRect.width     = (float)Screen.width;
		mRect.height    = (float)Screen.height;

		Color	lBackgroundColor = GUI.color;
		GUI.color = mColor;
		GUI.DrawTexture( mRect, mTexture2D );
		GUI.color = lBackgroundColor;
	}
}

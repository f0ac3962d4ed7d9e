using UnityEngine;

/// <summary>
/// 時間
/// </summary>
public class ST_Time : ST_Singleton<ST_Time>
{
	/// <summary>
	/// パラメータ
	/// </summary>
	[System.Serializable]
	public class Parameters
	{
		/// <summary>
		/// FPS
		/// </summary>
		public int FPS		= 60;
	}

	/// <summary>
	/// FPS
	/// </summary>
	private int mFPS;

	/// <summary>
	/// SPF(秒/フレーム)
	/// </summary>
	private float mSPF;

	/// <summary>
	/// 時間のスケール
	/// </summary>
	private float mTimeScale;

	/// <summary>
	/// 一時停止フラグ
	/// </summary>
	private bool mIsPause;

	/// <summary>
	/// 開始からの時間
	/// </summary>
	private float mTime;

	/// <summary>
	/// 差分時間
	/// </summary>
	private float mDeltaTime;

	/// <summary>
	/// 固定開始からの時間
	/// </summary>
	private float mFixedTime;

	/// <summary>
	/// 固定差分時間
	/// </summary>
	private float mFixedDeltaTime;

	/// <summary>
	/// フレーム開始からの時間
	/// </summary>
	private float mFrameTime;

	/// <summary>
	/// フレーム差分時間
	/// </summary>
	private float mFrameDeltaTime;

	/// <summary>
	/// 開始からの時間(リアルタイム)
	/// </summary>
	private float mRealTime;

	/// <summary>
	/// 差分時間(リアルタイム)
	/// </summary>
	private float mRealDeltaTime;

	/// <summary>
	/// フレーム開始からの時間(リアルタイム)
	/// </summary>
	private float mRealFrameTime;

	/// <summary>
	/// フレーム差分時間(リアルタイム)
	/// </summary>
	private float mRealFrameDeltaTime;

	/// <summary>
	/// 最終更新日時
	/// </summary>
	private System.DateTime mLastUpdateDateTime;

	/// <summary>
	/// 時間のスケールを設定
	/// </summary>
	/// <param name="iScale">時間のスケール</param>
	public void SetTimeScale( float iScale )
	{
		mTimeScale = iScale;

		UpdateTimeScale();
	}
	
	/// <summary>
	/// 時間のスケールを取得
	/// </summary>
	/// <returns>時間のスケール</returns>
	public float GetTimeScale()
	{
		return mTimeScale;
	}

	/// <summary>
	/// 一時停止
	/// </summary>
	/// <param name="iIs">一時停止フラグ</param>
	public void SetPause( bool iIs )
	{
		mIsPause = iIs;

		UpdateTimeScale();
	}

	/// <summary>
	/// 一時停止か
	/// </summary>
	/// <returns>判定結果</returns>
	public bool IsPause()
	{
		return mIsPause;
	}

	/// <summary>
	/// 開始からの時間を取得
	/// </summary>
	/// <returns>時間</returns>
	public float GetTime()
	{
		return mTime;
	}

	/// <summary>
	/// 差分時間を取得
	/// </summary>
	/// <returns>差分時間</returns>
	public float GetDeltaTime()
	{
		return mDeltaTime;
	}

	/// <summary>
	/// 固定開始からの時間を取得
	/// </summary>
	/// <returns>固定時間</returns>
	public float GetFixedTime()
	{
		return mFixedTime;
	}

	/// <summary>
	/// 固定差分時間を取得
	/// </summary>
	/// <returns>固定差分時間</returns>
	public float GetFixedDeltaTime()
	{
		return mFixedDeltaTime;
	}

	/// <summary>
	/// フレーム開始からの時間を取得
	/// </summary>
	/// <returns>フレーム時間</returns>
	public float GetFrameTime()
	{
		return mFrameTime;
	}

	/// <summary>
	/// フレーム差分時間を取得
	/// </summary>
	/// <returns>フレーム差分時間</returns>
	public float GetFrameDeltaTime()
	{
		return mFrameDeltaTime;
	}

	/// <summary>
	/// 開始からの時間(リアルタイム)を取得
	/// </summary>
	/// <returns>時間</returns>
	public float GetRealTime()
	{
		return mRealTime;
	}

	/// <summary>
	/// 差分時間(リアルタイム)を取得
	/// </summary>
	/// <returns>差分時間</returns>
	public float GetRealDeltaTime()
	{
		return mRealDeltaTime;
	}

	/// <summary>
	/// FPS設定
	/// </summary>
	/// <param name="iFPS">FPS</param>
	public void SetFPS( int iFPS )
	{
		mFPS = iFPS;
		// A rate of 0 gives an infinite step in float arithmetic rather than an exception.
		mSPF = 1.0f / mFPS;

		Application.targetFrameRate = mFPS;
	}

	/// <summary>
	/// 秒を分に変換
	/// </summary>
	/// <param name="oMinutes">変換後の分</param>
	/// <param name="ioSeconds">変換時の秒、変換後の秒</param>
	public static void SplitSeconds( ref int oMinutes, ref float ioSeconds )
	{
		// Keeps the fraction in ioSeconds: 125.5 gives 2 minutes and 5.5 seconds. The int cast
		// truncates toward zero, so -65.5 gives -1 and -5.5.
		int kSeconds	= (int)ioSeconds;
		oMinutes		= kSeconds / 60;
		ioSeconds		= ioSeconds - oMinutes * 60;
	}
	
	/// <summary>
	/// 秒を分に変換
	/// </summary>
	/// <param name="oMinutes">変換後の分</param>
	/// <param name="oSeconds">変換後の秒</param>
	/// <param name="iSeconds">変換時の秒</param>
	public static void SplitSeconds( ref int oMinutes, ref int oSeconds, float iSeconds )
	{
		// The fraction is dropped: 3725.9 gives 62 minutes and 5 seconds.
		oSeconds	= (int)iSeconds;
		oMinutes	= oSeconds / 60;
		oSeconds	= oSeconds % 60;
	}

	/// <summary>
	/// 秒を時、分に変換
	/// </summary>
	/// <param name="oHours">変換後の時</param>
	/// <param name="oMinutes">変換後の分</param>
	/// <param name="ioSeconds">変換時の秒</param>
	public static void SplitSeconds( ref int oHours, ref int oMinutes, ref float ioSeconds )
	{
		SplitSeconds( ref oMinutes, ref ioSeconds );

		// 62 minutes becomes 1 hour and 2 minutes.
		oHours		= oMinutes / 60;
		oMinutes	= oMinutes % 60;
	}

	/// <summary>
	/// 秒を時、分に変換
	/// </summary>
	/// <param name="oHours">変換後の時</param>
	/// <param name="oMinutes">変換後の分</param>
	/// <param name="oSeconds">変換後の秒</param>
	/// <param name="iSeconds">変換時の秒</param>
	public static void SplitSeconds( ref int oHours, ref int oMinutes, ref int oSeconds, float iSeconds )
	{
		SplitSeconds( ref oMinutes, ref oSeconds, iSeconds );

		oHours		= oMinutes / 60;
		oMinutes	= oMinutes % 60;
	}

	/// <summary>
	/// フォーマットを少数付に変換
	/// </summary>
	/// <param name="iFormat">フォーマット</param>
	/// <param name="iDecimals">少数以下に表示する桁数( 1 で小数1位まで表示)</param>
	/// <returns>少数桁付きのフォーマット</returns>
	public static string GetDecimalFormat( string iFormat, int iDecimals )
	{
		string kZero = ".";
		
		for( int i = 0; i < iDecimals; ++i )
		{
			kZero += "0";
		}
		
		// Doubled braces from the callers come out single here: "{{0:0{0}}}" with 2 decimals
		// becomes "{0:0.00}".
		return string.Format( iFormat, kZero );
	}

	/// <summary>
	/// 秒を文字列に変換
	/// </summary>
	/// <param name="iSeconds">秒</param>
	/// <param name="iDecimals">少数以下に表示する桁数( 1 で小数1位まで表示)</param>
	/// <returns>秒の文字列</returns>
	public static string SecondsToStringS( float iSeconds, int iDecimals )
	{
		string kFormat = GetDecimalFormat( "{{0:0{0}}}", iDecimals );
		return string.Format( kFormat, iSeconds );
	}

	/// <summary>
	/// 秒を文字列に変換
	/// </summary>
	/// <param name="iSeconds">秒</param>
	/// <param name="iDecimals">少数以下に表示する桁数( 1 で小数1位まで表示)</param>
	/// <returns>時間の文字列</returns>
	public static string SecondsToStringMS( float iSeconds, int iDecimals )
	{
		int kMinutes = 0;
		// Rounded to the printed decimals first, so 59.96 with 1 decimal carries into "1:0.0".
		iSeconds = (float)System.Math.Round( iSeconds, iDecimals, System.MidpointRounding.AwayFromZero );
		SplitSeconds( ref kMinutes, ref iSeconds );

		// Seconds are not zero-padded: 125.5 with 1 decimal gives "2:5.5".
		string kFormat = GetDecimalFormat( "{{0}}:{{1:0{0}}}", iDecimals );
		return string.Format( kFormat, kMinutes, iSeconds );
	}

	/// <summary>
	/// 秒を文字列に変換
	/// </summary>
	/// <param name="iSeconds">秒</param>
	/// <param name="iDecimals">少数以下に表示する桁数( 1 で小数1位まで表示)</param>
	/// <returns>時間の文字列</returns>
	public static string SecondsToStringHMS( float iSeconds, int iDecimals )
	{
		int kHours = 0, kMinutes = 0;
		iSeconds = (float)System.Math.Round( iSeconds, iDecimals, System.MidpointRounding.AwayFromZero );
		SplitSeconds( ref kHours, ref kMinutes, ref iSeconds );

		// Minutes are padded to two digits, seconds are not: 3725.5 with 1 decimal gives
		// "1:02:5.5".
		string kFormat = GetDecimalFormat( "{{0}}:{{1:00}}:{{2:0{0}}}", iDecimals );
		return string.Format( kFormat, kHours, kMinutes, iSeconds );
	}

	/// <summary>
	/// 時間を更新
	/// </summary>
	public void UpdateTimes()
	{
		// Each call advances every counter by one step, so it must run exactly once per frame.
		System.DateTime kNow = System.DateTime.Now;

		// Time.deltaTime is scaled by Time.timeScale, so it is 0 while paused.
		mDeltaTime					= Time.deltaTime;
		// Advances by the fixed 1/FPS step per call however long the frame took, and not at all
		// while paused; at 60 FPS, about 0.0167.
		mFrameDeltaTime				= mIsPause ? 0.0f : mSPF;
		// Wall-clock difference since the previous call, unaffected by pause or time scale; the
		// first call measures from Initialize.
		mRealDeltaTime				= (float)( kNow - mLastUpdateDateTime ).TotalSeconds;
		// Adds 1/FPS even while paused.
		mRealFrameDeltaTime			= mSPF;

		mTime						+= mDeltaTime;
		mFrameTime					+= mFrameDeltaTime;
		mRealTime					+= mRealDeltaTime;
		mRealFrameTime				+= mRealFrameDeltaTime;

		mLastUpdateDateTime			= kNow;
	}

	/// <summary>
	/// 固定時間を更新
	/// </summary>
	public void UpdateFixedTimes()
	{
		mFixedDeltaTime = Time.fixedDeltaTime;
		mFixedTime += mFixedDeltaTime;
	}

	/// <summary>
	/// 初期化
	/// </summary>
	protected override void Initialize()
	{
		mFPS						= 0;
		mSPF						= 0.0f;
		mTimeScale					= 1.0f;
		mIsPause					= false;

		mTime						= 0.0f;
		mDeltaTime					= 0.0f;
		mFixedTime					= 0.0f;
		mFixedDeltaTime				= 0.0f;
		mFrameTime					= 0.0f;
		mFrameDeltaTime				= 0.0f;
		mRealTime					= 0.0f;
		mRealDeltaTime				= 0.0f;
		mRealFrameTime				= 0.0f;
		mRealFrameDeltaTime			= 0.0f;
		mLastUpdateDateTime			= System.DateTime.Now;

		// Requires ST_Core to hold the time parameters; their default FPS is 60.
		SetFPS( ST_Singleton<ST_Core>.GetInstance().TimeParameters.FPS );
	}

	/// <summary>
	/// 時間のスケールを更新
	/// </summary>
	private void UpdateTimeScale()
	{
		// Pause overrides the scale without overwriting mTimeScale, so unpausing restores it;
		// scale 0.5 gives 0 while paused and 0.5 again after.
		Time.timeScale = mIsPause ? 0.0f : mTimeScale;
	}
}

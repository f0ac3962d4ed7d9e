using UnityEngine;

/// <summary>
/// サウンド処理
/// </summary>
[RequireComponent( typeof( AudioSource ) )]
public class ST_Sound : MonoBehaviour
{
	/// <summary>
	/// マスターボリューム(0.0〜1.0)
	/// </summary>
	private float mMasterVolume;

	/// <summary>
	/// AudioSource
	/// </summary>
	private AudioSource mAudio;

	/// <summary>
	/// 長さ(秒)
	/// </summary>
	private float mLength;

	/// <summary>
	/// ボリューム(0.0〜1.0)
	/// </summary>
	private float mVolume;

	/// <summary>
	/// ボリューム変更フラグ
	/// </summary>
	private bool mIsChangeVolume;

	/// <summary>
	/// ボリューム変更前
	/// </summary>
	private float mVolumeFrom;

	/// <summary>
	/// ボリューム変更後
	/// </summary>
	private float mVolumeTo;

	/// <summary>
	/// ボリューム変更秒数
	/// </summary>
	private float mVolumeSeconds;

	/// <summary>
	/// ボリューム変更後の秒数
	/// </summary>
	private float mVolumeToSeconds;

	/// <summary>
	/// 再生フラグ
	/// </summary>
	private bool mIsPlay;

	/// <summary>
	/// 停止フラグ
	/// </summary>
	private bool mIsStop;

	/// <summary>
	/// 破棄フラグ
	/// </summary>
	private bool mIsDestroy;

	/// <summary>
	/// 破棄秒数
	/// </summary>
	private float mDestroySeconds;

	/// <summary>
	/// 長さ(秒)を取得
	/// </summary>
	/// <returns>長さ(秒)</returns>
	public float GetLength()
	{
		return mLength;
	}

	/// <summary>
	/// 再生
	/// </summary>
	public void Play()
	{
		Play( 1.0f, 0.0f );
	}

	/// <summary>
	/// 再生
	/// </summary>
	/// <param name="iVolume">ボリューム(0.0〜1.0)</param>
	public void Play( float iVolume )
	{
		Play( iVolume, 0.0f );
	}

	/// <summary>
	/// 再生
	/// </summary>
	/// <param name="iVolume">ボリューム(0.0〜1.0)</param>
	/// <param name="iSeconds">秒数</param>
	public void Play( float iVolume, float iSeconds )
	{
		// Resetting to silence first makes the fade below start from 0 rather than from the
		// current level; Play(1, 2) is at 0.5 after 1 second.
		SetVolume( 0.0f, 0.0f );
		SetVolume( iVolume, iSeconds );
		mAudio.Play();

		mIsPlay = true;
	}

	/// <summary>
	/// 停止
	/// </summary>
	public void Stop()
	{
		Stop( 0.0f );
	}

	/// <summary>
	/// 停止
	/// </summary>
	/// <param name="iSeconds">秒数</param>
	public void Stop( float iSeconds )
	{
		SetVolume( 0.0f, iSeconds, true );
	}

	/// <summary>
	/// 破棄
	/// </summary>
	public void Destroy()
	{
		Destroy( 0.0f );
	}
	
	/// <summary>
	/// 破棄
	/// </summary>
	/// <param name="iSeconds">秒数</param>
	public void Destroy( float iSeconds )
	{
		// Once a removal is scheduled, later calls neither shorten nor extend its delay.
		if( mIsDestroy )
		{
			return;
		}

		mDestroySeconds	= iSeconds;
		mIsDestroy		= true;
	}

	/// <summary>
	/// ピッチ設定
	/// </summary>
	/// <param name="iPitch">ピッチ</param>
	public void SetPitch( float iPitch )
	{
		mAudio.pitch = iPitch;
	}

	/// <summary>
	/// ピッチ取得
	/// </summary>
	/// <returns>ピッチ</returns>
	public float GetPitch()
	{
		return mAudio.pitch;
	}

	/// <summary>
	/// マスターボリューム設定
	/// </summary>
	/// <param name="iVolume">ボリューム(0.0〜1.0)</param>
	public void SetMasterVolume( float iVolume )
	{
		mMasterVolume = Mathf.Clamp( iVolume, 0.0f, 1.0f );

		UpdateVolume();
	}

	/// <summary>
	/// ボリューム設定
	/// </summary>
	/// <param name="iVolume">ボリューム(0.0〜1.0)</param>
	/// <param name="iSeconds">秒数</param>
	public void SetVolume( float iVolume, float iSeconds )
	{
		SetVolume( iVolume, iSeconds, false );
	}

	/// <summary>
	/// ボリューム設定
	/// </summary>
	/// <param name="iVolume">ボリューム(0.0〜1.0)</param>
	/// <param name="iSeconds">秒数</param>
	/// <param name="iIsStop">ボリューム変更後に停止を行うかどうか</param>
	public void SetVolume( float iVolume, float iSeconds, bool iIsStop )
	{
		// Taken from the fade in progress before the fields are overwritten, so a new fade
		// continues from the level heard now.
		mVolumeFrom			= CalculateVolume();
		mVolumeTo			= Mathf.Clamp( iVolume, 0.0f, 1.0f );
		mVolumeSeconds		= 0;
		mVolumeToSeconds	= Mathf.Max( iSeconds, 0.0f );
		mIsChangeVolume		= true;
		mIsStop				= iIsStop;

		// A zero duration applies the target at once (and a stop stops at once), leaving no fade for
		// Update to run.
		if( mVolumeToSeconds == 0.0f )
		{
			mVolumeFrom			= mVolumeTo;
			mIsChangeVolume		= false;

			UpdateVolume();

			if( mIsStop )
			{
				mAudio.Stop();

				mIsStop = false;
			}
		}
	}

	/// <summary>
	/// ボリュームを算出
	/// </summary>
	/// <returns>ボリューム(0.0〜1.0)</returns>
	private float CalculateVolume()
	{
		float kVolume = mVolumeFrom;
		
		if( mIsChangeVolume )
		{
			kVolume += ( mVolumeTo - mVolumeFrom ) * ( mVolumeSeconds / mVolumeToSeconds );
		}

		return kVolume;
	}

	/// <summary>
	/// ボリュームを更新
	/// </summary>
	private void UpdateVolume()
	{
		// mVolume is the AudioSource volume captured in Awake; e.g. master 0.8 × 0.5 × fade 0.5
		// gives 0.2.
		mAudio.volume = mMasterVolume * mVolume * CalculateVolume();
	}

	/// <summary>
	/// 初期化
	/// </summary>
	private void Awake()
	{
		mMasterVolume		= 1.0f;
		mAudio				= audio;
		// The prefab must have a clip assigned; its length is read once here.
		mLength				= mAudio.clip.length;
		mVolume				= mAudio.volume;
		mIsChangeVolume		= false;
		mVolumeFrom			= 1.0f;
		mVolumeTo			= 1.0f;
		mVolumeSeconds		= 0.0f;
		mVolumeToSeconds	= 0.0f;
		mIsPlay				= false;
		mIsStop				= false;
		mIsDestroy			= false;
		mDestroySeconds		= 0.0f;
	}

	/// <summary>
	/// 更新
	/// </summary>
	private void Update()
	{
		if( mIsPlay )
		{
			if( !mAudio.loop && !mAudio.isPlaying )
			{
				// Non-looping sounds remove their own object when playback ends. A GameObject
				// argument resolves to UnityEngine.Object.Destroy, not this class's overloads.
				Destroy( gameObject );

				return;
			}
		}

		if( mIsDestroy )
		{
			// Exact comparison works because the countdown is clamped to 0 with Max.
			if( mDestroySeconds == 0.0f )
			{
				Destroy( gameObject );

				return;
			}
		}

		if( mIsChangeVolume )
		{
			// Applied before the completion check so the last frame writes the exact target
			// volume.
			UpdateVolume();

			// Min clamps the elapsed time to the duration, so this equality is reached.
			if( mVolumeSeconds == mVolumeToSeconds )
			{
				mVolumeFrom			= mVolumeTo;
				mVolumeTo			= 0.0f;
				mVolumeSeconds		= 0.0f;
				mVolumeToSeconds	= 0.0f;
				
				if( mIsStop )
				{
					mAudio.Stop();

					mIsStop = false;
				}

				mIsChangeVolume = false;
			}
			else
			{
				mVolumeSeconds = Mathf.Min( mVolumeSeconds + Time.deltaTime, mVolumeToSeconds );
				mDestroySeconds = Mathf.Max( mDestroySeconds - Time.deltaTime, 0.0f );
			}
		}
		else
		{
			mVolumeSeconds	= Mathf.Min( mVolumeSeconds + Time.deltaTime, mVolumeToSeconds );
			mDestroySeconds	= Mathf.Max( mDestroySeconds - Time.deltaTime, 0.0f );
		}
	}
}

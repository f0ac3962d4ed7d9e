using UnityEngine;

/// <summary>
/// サウンド管理
/// </summary>
public class ST_SoundManager : ST_Singleton<ST_SoundManager>, ST_ISaveLoad
{
	/// <summary>
	/// BGM・SEがない場合を意味する
	/// </summary>
	public const int					NONE							= 0;
	/// <summary>
	/// BGM格納リソースパス解釈用
	/// </summary>
	private const string				RESOURCE_PATH_FORMAT_BGM		= "Sounds/BGM_{0:000}";
	/// <summary>
	/// SE格納リソースパス解釈用
	/// </summary>
	private const string				RESOURCE_PATH_FORMAT_SE			= "Sounds/SE_{0:000}";
	/// <summary>
	/// パラメータの保存キー
	/// </summary>
	private const string				KEY						= "SND";
	/// <summary>
	/// BGM ボリュームの保存キー
	/// </summary>
	private const string				KEY_BGM_VOLUME			= "BGMVolume";
	/// <summary>
	/// SE ボリュームの保存キー
	/// </summary>
	private const string				KEY_SE_VOLUME			= "SEVolume";

	/// <summary>
	/// パラメータ
	/// </summary>
	[System.Serializable]
	public class Parameters
	{
	}

	/// <summary>
	/// BGM ボリューム	(スロット)
	/// </summary>
	private static float				sVolumeBackupBGM		= 0.0f;
	/// <summary>
	/// SE ボリューム	(スロット)
	/// </summary>
	private static float				sVolumeBackupSE			= 0.0f;

	/// <summary>
	/// BGM フラグ
	/// </summary>
	private bool						mIsBGM;
	/// <summary>
	/// SE フラグ
	/// </summary>
	private bool						mIsSE;
	/// <summary>
	/// BGM ボリューム
	/// </summary>
	private float						mVolumeBGM				= 1.0f;
	/// <summary>
	/// SE ボリューム
	/// </summary>
	private float						mVolumeSE				= 1.0f;
	/// <summary>
	/// BGM 親
	/// </summary>
	private Transform					mBGMs;
	/// <summary>
	/// SE 親
	/// </summary>
	private Transform					mSEs;
	/// <summary>
	/// 現在のBGM
	/// </summary>
	private int							mCurrentBGM;
	/// <summary>
	/// 現在のBGM
	/// </summary>
	private ST_Sound					mCurrentBGMSound;

	/// <summary>
	/// 読み込み
	/// </summary>
	/// <param name="iGameData">セーブデータ</param>
	void ST_ISaveLoad.Load( ST_GameData iGameData )
	{
		mVolumeBGM		= iGameData.GetFloat( KEY_BGM_VOLUME,	0.8f );
		mVolumeSE		= iGameData.GetFloat( KEY_SE_VOLUME,	1.0f );
	}

	/// <summary>
	/// 保存
	/// </summary>
	/// <param name="iGameData">セーブデータ</param>
	void ST_ISaveLoad.Save( ST_GameData iGameData )
	{
		iGameData.SetFloat( KEY_BGM_VOLUME,	mVolumeBGM );
		iGameData.SetFloat( KEY_SE_VOLUME,	mVolumeSE );
	}

	/// <summary>
	/// 初期化開始
	/// </summary>
	/// <param name="iGameData">セーブデータ</param>
	void ST_ISaveLoad.ResetBegin( ST_GameData iGameData )
	{
		// Static slots keep the volumes across a data reset; ResetEnd writes them back so a reset
		// leaves them unchanged.
		sVolumeBackupBGM	= mVolumeBGM;
		sVolumeBackupSE		= mVolumeSE;
	}

	/// <summary>
	/// 初期化終了
	/// </summary>
	/// <param name="iGameData">セーブデータ</param>
	void ST_ISaveLoad.ResetEnd( ST_GameData iGameData )
	{
		mVolumeBGM	= sVolumeBackupBGM;
		mVolumeSE	= sVolumeBackupSE;
	}

	/// <summary>
	/// BGM フラグ取得
	/// </summary>
	/// <returns>BGM フラグ</returns>
	public bool IsBGM()
	{
		return mIsBGM;
	}

	/// <summary>
	/// BGM フラグ設定
	/// </summary>
	/// <param name="iIs">BGM フラグ</param>
	public void SetIsBGM( bool iIs )
	{
		mIsBGM = iIs;

		UpdateMasterVolumeBGM();
	}

	/// <summary>
	/// SE フラグ
	/// </summary>
	/// <returns>SE フラグ</returns>
	public bool IsSE()
	{
		return mIsSE;
	}

	/// <summary>
	/// SE フラグ設定
	/// </summary>
	/// <param name="iIs">SE フラグ</param>
	public void SetIsSE( bool iIs )
	{
		mIsSE = iIs;

		UpdateMasterVolumeSE();
	}

	/// <summary>
	/// BGM ボリューム取得
	/// </summary>
	/// <returns>BGM ボリューム(0.0〜1.0)</returns>
	public float GetVolumeBGM()
	{
		return mVolumeBGM;
	}

	/// <summary>
	/// BGM ボリューム設定
	/// </summary>
	/// <param name="iVolume">BGM ボリューム(0.0〜1.0)</param>
	public void SetVolumeBGM( float iVolume )
	{
		mVolumeBGM = Mathf.Clamp( iVolume, 0.0f, 1.0f );

		UpdateMasterVolumeBGM();
	}

	/// <summary>
	/// SE ボリューム取得
	/// </summary>
	/// <returns>SE ボリューム(0.0〜1.0)</returns>
	public float GetVolumeSE()
	{
		return mVolumeSE;
	}

	/// <summary>
	/// SE ボリューム設定
	/// </summary>
	/// <param name="iVolume">SE ボリューム(0.0〜1.0)</param>
	public void SetVolumeSE( float iVolume )
	{
		mVolumeSE = Mathf.Clamp( iVolume, 0.0f, 1.0f );

		UpdateMasterVolumeSE();
	}

	/// <summary>
	/// BGM マスターボリューム取得
	/// </summary>
	/// <returns>マスターボリューム</returns>
	public float GetMasterVolumeBGM()
	{
		// A disabled flag yields 0 instead of stopping sounds, so they keep playing silently and
		// return at the stored volume when re-enabled.
		return mIsBGM ? mVolumeBGM : 0.0f;
	}
	
	/// <summary>
	/// SE マスターボリューム取得
	/// </summary>
	/// <returns>マスターボリューム</returns>
	public float GetMasterVolumeSE()
	{
		return mIsSE ? mVolumeSE : 0.0f;
	}

	/// <summary>
	/// 再生中のBGMか
	/// </summary>
	/// <param name="iBGM">BGM</param>
	/// <returns>判定結果</returns>
	public bool IsCurrentBGM<T_ENUM>( T_ENUM iBGM ) where T_ENUM : System.IConvertible
	{
		// ToInt32 on an enum gives its numeric value, so enum members must equal the resource
		// indices.
		return IsCurrentBGM( iBGM.ToInt32( null ) );
	}

	/// <summary>
	/// 再生中のBGMか
	/// </summary>
	/// <param name="iBGM">BGM</param>
	/// <returns>判定結果</returns>
	public bool IsCurrentBGM( int iBGM )
	{
		return iBGM == GetCurrentBGM();
	}

	/// <summary>
	/// 再生中のBGMを取得
	/// </summary>
	/// <returns>BGM</returns>
	public int GetCurrentBGM()
	{
		return mCurrentBGM;
	}

	/// <summary>
	/// BGMを再生中か
	/// </summary>
	/// <returns>判定結果</returns>
	public bool IsPlayingBGM()
	{
		// Counts children of the BGM parent, so a track still fading out after StopBGM counts as
		// playing until its object is destroyed.
		return mBGMs.childCount > 0;
	}

	/// <summary>
	/// BGMを再生(フェードインなし、クロスフェードしない)
	/// </summary>
	/// <param name="iBGM">BGMのインデックス(0〜)</param>
	public void PlayBGM<T_ENUM>( T_ENUM iBGM ) where T_ENUM : System.IConvertible
	{
		PlayBGM( iBGM, 0.0f );
	}

	/// <summary>
	/// BGMを再生(フェードインあり、クロスフェードしない)
	/// </summary>
	/// <param name="iBGM">BGMのインデックス(0〜)</param>
	/// <param name="iSeconds">フェードインの秒数</param>
	public void PlayBGM<T_ENUM>( T_ENUM iBGM, float iSeconds ) where T_ENUM : System.IConvertible
	{
		PlayBGM( iBGM.ToInt32( null ), iSeconds );
	}

	/// <summary>
	/// BGMを再生(フェードインなし、クロスフェードしない)
	/// </summary>
	/// <param name="iBGM">BGMのインデックス(0〜)</param>
	public void PlayBGM( int iBGM )
	{
		PlayBGM( iBGM, 0.0f );
	}

	/// <summary>
	/// BGMを再生(フェードインあり、クロスフェードしない)
	/// </summary>
	/// <param name="iBGM">BGMのインデックス(0〜)</param>
	/// <param name="iSeconds">フェードインの秒数</param>
	public void PlayBGM( int iBGM, float iSeconds )
	{
		// NONE doubles as the stopped marker; a request equal to mCurrentBGM, NONE included while
		// stopped, returns without loading.
		if( iBGM == mCurrentBGM )
		{
			return;
		}

		// Cuts the old track at once; CrossFadeBGM is the path that fades it.
		StopBGM();

		mCurrentBGMSound = Load( mBGMs, GetResourcePathBGM( iBGM ) );

		if( mCurrentBGMSound != null )
		{
			mCurrentBGMSound.SetMasterVolume( GetMasterVolumeBGM() );
			mCurrentBGMSound.Play( 1.0f, iSeconds );

			// Set only on a successful load; a missing resource leaves NONE from StopBGM.
			mCurrentBGM = iBGM;
		}
	}

	/// <summary>
	/// BGMを停止(フェードアウト、なし)
	/// </summary>
	public void StopBGM()
	{
		StopBGM( 0.0f );
	}

	/// <summary>
	/// BGMを停止(フェードアウトあり、なし)
	/// </summary>
	/// <param name="iSeconds">フェードアウトの秒数</param>
	public void StopBGM( float iSeconds )
	{
		if( mCurrentBGMSound != null )
		{
			// Same duration for fade and removal, so the object goes away when the fade reaches
			// silence.
			mCurrentBGMSound.Stop( iSeconds );
			mCurrentBGMSound.Destroy( iSeconds );
			// Cleared now while the old sound keeps fading under mBGMs, so a new track can start
			// alongside it.
			mCurrentBGMSound = null;
		}

		mCurrentBGM = NONE;
	}

	/// <summary>
	/// BGMをクロスフェード(フェードあり)
	/// </summary>
	/// <param name="iBGM">クロスフェード先のBGMのインデックス(0〜)</param>
	/// <param name="iSeconds">BGM変更の秒数</param>
	public void CrossFadeBGM<T_ENUM>( T_ENUM iBGM, float iSeconds ) where T_ENUM : System.IConvertible
	{
		CrossFadeBGM( iBGM.ToInt32( null ), iSeconds );
	}
	
	/// <summary>
	/// BGMをクロスフェード(フェードあり)
	/// </summary>
	/// <param name="iBGM">クロスフェード先のBGMのインデックス(0〜)</param>
	/// <param name="iSeconds">BGM変更の秒数</param>
	public void CrossFadeBGM( int iBGM, float iSeconds )
	{
		// Without this check StopBGM would reset mCurrentBGM and the same track would fade out and
		// restart.
		if( iBGM == mCurrentBGM )
		{
			return;
		}

		StopBGM( iSeconds );
		PlayBGM( iBGM, iSeconds );
	}

	/// <summary>
	/// SEを再生(なし)
	/// </summary>
	/// <param name="iSE">SEのインデックス(0〜)</param>
	public void PlaySE<T_ENUM>( T_ENUM iSE ) where T_ENUM : System.IConvertible
	{
		PlaySE( iSE.ToInt32( null ) );
	}

	/// <summary>
	/// SEを再生(なし)
	/// </summary>
	/// <param name="iSE">SEのインデックス(0〜)</param>
	public void PlaySE( int iSE )
	{
		ST_Sound kSound = PlayGetSound( iSE );

		if( kSound == null )
		{
			return;
		}

		// Schedules removal after the clip length, in addition to the removal on playback end in
		// ST_Sound.
		kSound.Destroy( kSound.GetLength() );
	}

	/// <summary>
	/// SEを再生し、ST_Soundインスタンスを取得
	/// </summary>
	/// <param name="iSE">SEのインデックス(0〜)</param>
	/// <returns>ST_Soundインスタンス</returns>
	public ST_Sound PlayGetSound<T_ENUM>( T_ENUM iSE ) where T_ENUM : System.IConvertible
	{
		return PlayGetSound( iSE.ToInt32( null ) );
	}

	/// <summary>
	/// SEを再生し、ST_Soundインスタンスを取得
	/// </summary>
	/// <param name="iSE">SEのインデックス(0〜)</param>
	/// <returns>ST_Soundインスタンス</returns>
	public ST_Sound PlayGetSound( int iSE )
	{
		// The caller gets the live sound; non-looping ones remove themselves when done, looping
		// ones stay until Stop or Destroy.
		ST_Sound kSound = Load( mSEs, GetResourcePathSE( iSE ) );

		if( kSound == null )
		{
			return null;
		}

		kSound.SetMasterVolume( GetMasterVolumeSE() );
		kSound.Play();

		return kSound;
	}

	/// <summary>
	/// 初期化
	/// </summary>
	protected override void Initialize()
	{
		mIsBGM			= true;
		mIsSE			= true;
		mVolumeBGM		= 1.0f;
		mVolumeSE		= 1.0f;
		mBGMs			= new GameObject().transform;
		mSEs			= new GameObject().transform;
		mCurrentBGM		= NONE;
		mCurrentBGMSound	= null;

		mBGMs.name		= "BGM";
		mSEs.name		= "SE";
	
		mBGMs.parent	= transform;
		mSEs.parent		= transform;

		// Registers this object for save and load under the key "SND".
		ST_Singleton<ST_GameData>.GetInstance().Register( KEY, this );
	}

	/// <summary>
	/// マスターボリュームを更新
	/// </summary>
	private void UpdateMasterVolumeBGM()
	{
		UpdateMasterVolume( mBGMs, GetMasterVolumeBGM() );
	}

	/// <summary>
	/// マスターボリュームを更新
	/// </summary>
	private void UpdateMasterVolumeSE()
	{
		UpdateMasterVolume( mSEs, GetMasterVolumeSE() );
	}

	/// <summary>
	/// マスターボリュームを更新
	/// </summary>
	private void UpdateMasterVolume( Transform iSounds, float iVolume )
	{
		// Includes sounds still fading out, so a volume or flag change reaches them too.
		foreach( ST_Sound kSound in iSounds.GetComponentsInChildren<ST_Sound>() )
		{
			kSound.SetMasterVolume( iVolume );
		}
	}

	/// <summary>
	/// 読み込み
	/// </summary>
	/// <param name="iParent">読み込み後の親</param>
	/// <param name="iResourcePath">リソースパス</param>
	private ST_Sound Load( Transform iParent, string iResourcePath )
	{
		Transform kLoaded = ST_Singleton<ST_Resources>.GetInstance().Get<Transform>( iResourcePath );

		if( kLoaded == null )
		{
			return null;
		}

		Transform kInstance = ST_Unity.Instantiate( kLoaded, iParent );
		kLoaded = null;

		ST_Sound kSound = kInstance.GetComponent<ST_Sound>();

		if( kSound == null )
		{
			// Prefabs without ST_Sound get one; its Awake reads the AudioSource clip length, so
			// the prefab still needs a clip.
			kSound = kInstance.gameObject.AddComponent<ST_Sound>();
		}

		return kSound;
	}

	/// <summary>
	/// リソースパスを取得
	/// </summary>
	/// <param name="iBGM">BGMのインデックス(0〜)</param>
	/// <returns>リソースパス</returns>
	private string GetResourcePathBGM( int iBGM )
	{
		// Index 5 gives "Sounds/BGM_005"; four or more digits are not padded, e.g.
		// "Sounds/BGM_1234".
		return string.Format( RESOURCE_PATH_FORMAT_BGM, iBGM );
	}

	/// <summary>
	/// リソースパスを取得
	/// </summary>
	/// <param name="iSE">SEのインデックス(0〜)</param>
	/// <returns>リソースパス</returns>
	private string GetResourcePathSE( int iSE )
	{
		return string.Format( RESOURCE_PATH_FORMAT_SE, iSE );
	}
}

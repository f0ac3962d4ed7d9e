//----------------------------------------------------------------------------
// @file    ST_Core.cs
//----------------------------------------------------------------------------
// @brief   STクラスのファイル
//----------------------------------------------------------------------------

using UnityEngine;


/// <summary>
/// STフレームワークのコアクラス
/// </summary>
[AddComponentMenu("ST Framework/Core/ST Core")]
public class ST_Core : ST_Singleton<ST_Core>
{
	//==========================================================================
	// public struct宣言
	//==========================================================================


	/// <summary>
	/// パラメータ
	/// </summary>
	[System.Serializable]
	public class Parameters
	{
		//======================================================================
		// フィールド
		//======================================================================


		public ST_Screen.Orientation Orientation;		// 端末の向き
		public ST_GameInitializer	 Initializer;		// 初期化クラス
		/// <summary>
		/// When false, pausing writes nothing, but quitting still saves through Terminate.
		/// </summary>
		public bool					 IsSaveOnPause;		// 一時中断でセーブするか
	}


	//==========================================================================
	// public 変数宣言
	//==========================================================================


	/// <summary>
	/// フレームワークのコアパラメータ
	/// </summary>
	public Parameters STCoreParameters;


	/// <summary>
	/// フレームワークのゲームデータパラメータ
	/// </summary>
	public ST_GameData.Parameters GameDataParameters;


	/// <summary>
	/// フレームワークの課金管理者パラメータ
	/// </summary>
	public ST_PurchaseManager.Parameters PurchaseManagerParameters;


	/// <summary>
	/// フレームワークの時間管理者パラメータ
	/// </summary>
	public ST_Time.Parameters TimeParameters;


	/// <summary>
	/// フレームワークのゲームセンター管理者パラメータ
	/// </summary>
	public ST_GameCenter.Parameters GameCenterParameters;


	//==========================================================================
	// public void 型の関数
	//==========================================================================


	/// <summary>
	/// Unity の OnApplicationPause() 関数が発生したとき呼ぶ関数
	/// @param iIsPause [in] 一時中断か
	/// </summary>
	public void OnApplicationPauseBegin(bool iIsPause)
	{
	}


	/// <summary>
	/// Unity の OnApplicationPause() 関数が発生したとき呼ぶ関数
	/// @param iIsPause [in] 一時中断か
	/// </summary>
	public void OnApplicationPauseEnd(bool iIsPause)
	{
		// Saves only on entering the pause; resuming, with false, does nothing.
		if(iIsPause == true)
		{
			if(STCoreParameters.IsSaveOnPause == true)
			{
				// A null instance is skipped, so a pause before the game data exists does not
				// throw.
				ST_GameData sGameData = ST_Singleton<ST_GameData>.GetInstance();

				if(sGameData != null)
				{
					sGameData.Save();
				}
			}
		}
	}


	/// <summary>
	/// Unity の OnApplicationQuit() 関数が発生したとき呼ぶ関数
	/// </summary>
	public void OnApplicationQuitBegin()
	{
	}


	/// <summary>
	/// Unity の OnApplicationQuit() 関数が発生したとき呼ぶ関数
	/// </summary>
	public void OnApplicationQuitEnd()
	{
		// Quitting always tries to save, whatever IsSaveOnPause is set to.
		Terminate();
	}


	/// <summary>
	/// Unity の Update() 関数が発生したとき呼ぶ関数
	/// </summary>
	public void UpdateBegin()
	{
		// Called from ST_CoreBegin.Update every frame. ST_Time is not null-checked here, so it
		// must exist from Initialize onward.
		ST_Singleton<ST_Time>.GetInstance().UpdateTimes();
	}


	/// <summary>
	/// Unity の Update() 関数が発生したとき呼ぶ関数
	/// </summary>
	public void UpdateEnd()
	{
	}


	/// <summary>
	/// Unity の FixedUpdate() 関数が発生したとき呼ぶ関数
	/// </summary>
	public void FixedUpdateBegin()
	{
		ST_Singleton<ST_Time>.GetInstance().UpdateFixedTimes();
	}


	/// <summary>
	/// Unity の FixedUpdate() 関数が発生したとき呼ぶ関数
	/// </summary>
	public void FixedUpdateEnd()
	{
	}


	//==========================================================================
	// protected override 型の関数
	//==========================================================================


	/// <summary>
	/// インスタンスを初期化する
	/// </summary>
	protected override void Initialize()
	{
		// 端末の向きを設定する
		ST_Screen.SetOrientation(STCoreParameters.Orientation);

		// ST_CoreBeginがまだ無い場合は作る
		if(ST_Singleton<ST_CoreBegin>.GetInstance() == null)
		{
			// Each service is created as a child of the core only when no instance of that type
			// exists yet, so an existing one is reused rather than duplicated.
			Initialize<ST_CoreBegin>();
		}

		// ST_CoreEndがまだ無い場合は作る
		if(ST_Singleton<ST_CoreEnd>.GetInstance() == null)
		{
			Initialize<ST_CoreEnd>();
		}

		// ST_GameDataが無い場合は作る
		if(ST_Singleton<ST_GameData>.GetInstance() == null)
		{
			// Game data must exist by the end of Initialize, because the load there is not
			// null-checked.
			Initialize<ST_GameData>();
		}

		// ST_PurchaseManagerが無い場合は作る
		if(ST_Singleton<ST_PurchaseManager>.GetInstance() == null)
		{
			Initialize<ST_PurchaseManager>();
		}

		// ST_Timeが無い場合は作る
		if(ST_Singleton<ST_Time>.GetInstance() == null)
		{
			Initialize<ST_Time>();
		}

		// ST_GameCenterが無い場合は作る
		if(ST_Singleton<ST_GameCenter>.GetInstance() == null)
		{
			Initialize<ST_GameCenter>();
		}

		// ST_Localizeが無い場合は作る
		if(ST_Singleton<ST_Localize>.GetInstance() == null)
		{
			Initialize<ST_Localize>();
		}

		// ゲーム初期化クラスに対する処理
		if(STCoreParameters.Initializer != null)
		{
			// The game initializer runs after every service exists and before the load, so it can
			// set them up before saved data is read.
			STCoreParameters.Initializer.Initialize();
		}

		// ロード
		ST_Singleton<ST_GameData>.GetInstance().Load();
	}


	//==========================================================================
	// private void 型の関数
	//==========================================================================


	/// <summary>
	/// 終了する
	/// </summary>
	private void Terminate()
	{
		// 終了時にセーブする
		ST_GameData sGameData = ST_Singleton<ST_GameData>.GetInstance();

		if(sGameData != null)
		{
			sGameData.Save();
		}
	}


	/// <summary>
	/// 指定の型のインスタンスを子オブジェクトとして生成する
	/// </summary>
	private void Initialize<T_TYPE>()
	where T_TYPE : ST_Singleton<T_TYPE>
	{
		// The child is named after the type and parented to the core, so Unity destroys it along
		// with the core.
		GameObject sTypeObject = new GameObject(typeof(T_TYPE).ToString());
		sTypeObject.transform.parent = transform;

		sTypeObject.AddComponent<T_TYPE>();
	}
}

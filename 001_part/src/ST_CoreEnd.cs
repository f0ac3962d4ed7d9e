//----------------------------------------------------------------------------
// @file   ST_CoreEnd.cs
//----------------------------------------------------------------------------
// @brief  STクラスのファイル
//----------------------------------------------------------------------------

using UnityEngine;


/// <summary>
/// @brief   核以降の段階を担当するクラス
/// 
/// @details 核の処理の終了段階を呼び出す。
/// </summary>
public class ST_CoreEnd : ST_Singleton<ST_CoreEnd>
{
	//==========================================================================
	// protected override 型の関数
	//==========================================================================


	/// <summary>
	/// インスタンスを初期化する関数
	/// </summary>
	protected override void Initialize()
	{

	}


	//==========================================================================
	// private var 型の関数
	//==========================================================================


	/// <summary>
	/// Unity の OnApplicationPause() 関数が発生したとき呼ぶ関数を呼び出す
	/// </summary>
	/// <param name="iIsPause"> 一時中断か</param>
	private void OnApplicationPause(bool iIsPause)
	{
		// 核の一時中断処理終了処理
		ST_Core sCore = ST_Singleton<ST_Core>.GetInstance();
		
		// The core may be missing at this point; nothing is called then.
		if(sCore != null)
		{
			// With iIsPause true and IsSaveOnPause set, this half saves the game data.
			sCore.OnApplicationPauseEnd(iIsPause);
		}
	}


	/// <summary>
	/// Unity の OnApplicationQuit() 関数が発生したとき呼ぶ関数を呼び出す
	/// </summary>
	private void OnApplicationQuit()
	{
		// 核の終了処理終了処理
		ST_Core sCore = ST_Singleton<ST_Core>.GetInstance();
		
		if(sCore != null)
		{
			// This half runs the core's Terminate, which saves the game data if it exists.
			sCore.OnApplicationQuitEnd();
		}
	}


	/// <summary>
	/// Unity の Update() 関数が発生したとき呼び出す
	/// </summary>
	private void Update()
	{
		ST_Core sCore = ST_Singleton<ST_Core>.GetInstance();
		
		if(sCore != null)
		{
			// Pairs with ST_CoreBegin.Update; the core does its per-frame time work in the Begin
			// half.
			sCore.UpdateEnd();
		}
	}


	/// <summary>
	/// Unity の FixedUpdate() 関数が発生したとき呼び出す
	/// </summary>
	private void FixedUpdate()
	{
		ST_Core sCore = ST_Singleton<ST_Core>.GetInstance();
		
		if(sCore != null)
		{
			// Pairs with ST_CoreBegin.FixedUpdate in the same way.
			sCore.FixedUpdateEnd();
		}
	}
}

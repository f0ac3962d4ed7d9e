//----------------------------------------------------------------------------
// @file   ST_CoreBegin.cs
//----------------------------------------------------------------------------
// @brief  STクラスのファイル
//----------------------------------------------------------------------------

using UnityEngine;


/// <summary>
/// @brief   核以前の段階を担当するクラス
/// 
/// @details 核の処理の開始段階を呼び出す。
/// </summary>
public class ST_CoreBegin : ST_Singleton<ST_CoreBegin>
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
		// 核の一時中断処理開始処理
		ST_Core sCore = ST_Singleton<ST_Core>.GetInstance();
		
		// The core may not exist yet or may already be gone; the call is skipped then.
		if(sCore != null)
		{
			// This is only the Begin half of the pause hook; ST_CoreEnd sends the End half, which
			// does the saving.
			sCore.OnApplicationPauseBegin(iIsPause);
		}
	}


	/// <summary>
	/// Unity の OnApplicationQuit() 関数が発生したとき呼ぶ関数を呼び出す
	/// </summary>
	private void OnApplicationQuit()
	{
		// 核の終了処理開始処理
		ST_Core sCore = ST_Singleton<ST_Core>.GetInstance();
		
		if(sCore != null)
		{
			// The core saves in the End half of quit, not here.
			sCore.OnApplicationQuitBegin();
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
			// Drives the per-frame time update in ST_Time.
			sCore.UpdateBegin();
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
			// Drives the fixed-step time update in ST_Time.
			sCore.FixedUpdateBegin();
		}
	}
}

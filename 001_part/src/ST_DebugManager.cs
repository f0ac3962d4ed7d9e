//----------------------------------------------------------------------------
// @file   ST_DebugManager.cs
//----------------------------------------------------------------------------
// @brief  UnityEngineクラスのファイル
//----------------------------------------------------------------------------

using UnityEngine;


/// <summary>
/// @brief  デバッグ管理者クラス
///
/// @detail デバッグ管理を行う。
/// </summary>
public class ST_DebugManager : ST_Singleton<ST_DebugManager>
{
	//==========================================================================
	// public struct 宣言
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

		//----------------------------------------------------------------------
		// Editor内から編集する変数
		//----------------------------------------------------------------------

		public string DebugMenuName = "Menu_Debug";
		public string DebugRenderMenuName = "Menu_DebugRender";
	}


	//==========================================================================
	// private 変数宣言
	//==========================================================================


	/// <summary>
	/// デバッグボタンを非表示にするかどうか
	/// true : 非表示
	/// </summary>
	private bool mIsHideDebugButton;


	/// <summary>
	/// デバッグメニューの背景を表示するかどうか
	/// true : 表示
	/// </summary>
	private bool mIsDebugMenuBG;


	/// <summary>
	/// デバッグ情報を描画するか
	/// </summary>
	private bool mIsDebugRender;


	/// <summary>
	/// タッチ情報を描画するか
	/// </summary>
	private bool mIsTouchRender;


	/// <summary>
	/// アンロック機能を使うか
	/// </summary>
	private bool mIsUnlockAll;


	//==========================================================================
	// public 型の関数
	//==========================================================================


	/// <summary>
	/// デバッグボタンを非表示にするかどうかを設定する
	/// @param iIs [in] true : 非表示にする、false : 表示する
	/// </summary>
	public void SetHideDebugButton(bool iIs)
	{
		// The sense is inverted here: true hides the button, while the other flags mean "on" when
		// true.
		mIsHideDebugButton = iIs;
	}


	/// <summary>
	/// デバッグボタンが非表示かどうか
	/// @return true : 非表示, false : 表示
	/// </summary>
	public bool IsHideDebugButton()
	{
		return mIsHideDebugButton;
	}


	/// <summary>
	/// デバッグメニューの背景を表示するかどうかを設定する
	/// @param iIs [in] true : 表示する、false : 表示しない
	/// </summary>
	public void SetDebugMenuBG(bool iIs)
	{
		// The flags are plain fields with no change notification, so readers must query them each
		// time they need the value.
		mIsDebugMenuBG = iIs;
	}


	/// <summary>
	/// デバッグメニューの背景を表示するかどうか
	/// @return true : 表示, false : 表示しない
	/// </summary>
	public bool IsDebugMenuBG()
	{
		return mIsDebugMenuBG;
	}


	/// <summary>
	/// デバッグ情報を描画するかどうか
	/// @return true : 表示する, false : 表示しない
	/// </summary>
	public bool IsDebugRender()
	{
		return mIsDebugRender;
	}


	/// <summary>
	/// タッチ情報を描画するかどうかを設定する
	/// @param iIs [in] true : 表示する, false : 表示しない
	/// </summary>
	public void SetTouchRender(bool iIs)
	{
		mIsTouchRender = iIs;
	}


	/// <summary>
	/// タッチ情報を描画するかどうか
	/// @return true : 表示する, false : 表示しない
	/// </summary>
	public bool IsTouchRender()
	{
		return mIsTouchRender;
	}


	/// <summary>
	/// アンロック機能を使うかどうかを設定する
	/// @param iIs [in] アンロック機能
	/// </summary>
	public void SetUnlockAll(bool iIs)
	{
		// This only stores the flag; what gets unlocked is decided by the callers of IsUnlockAll.
		mIsUnlockAll = iIs;
	}


	/// <summary>
	/// アンロック機能を使うかどうか
	/// @return true : 使う、false : 使わない
	/// </summary>
	public bool IsUnlockAll()
	{
		return mIsUnlockAll;
	}


	/// <summary>
	/// デバッグメニューを開始する
	/// @param iResumeObject [in] デバッグメニューを閉じた際に戻るオブジェクト
	/// @return 正常ならtrue : 異常ならfalse
	/// </summary>
	public bool BootDebugMenu(GameObject iResumeObject)
	{
		return false;
	}


	/// <summary>
	/// デバッグメニューを終了する
	/// </summary>
	public void TerminateDebugMenu()
	{
	}


	/// <summary>
	/// デバッグメニュー中かどうか
	/// @ return true : デバッグメニュー中、 false : そうでない
	/// </summary>
	public bool IsDebugMenu()
	{
		return false;
	}


	/// <summary>
	/// デバッグ情報を表示するかどうか
	/// @param [in] iIs : true : 表示する、false : 表示しない
	/// </summary>
	public void SetDebugRender(bool iIs)
	{
		// The value is read back through IsDebugRender.
		mIsDebugRender = iIs;
	}


	/// <summary>
	/// インスタンスを初期化する
	/// </summary>
	protected override void Initialize()
	{
		// After Initialize every flag is off except the menu background. Nothing here is saved, so
		// the flags return to these values whenever a new instance initializes.
		mIsHideDebugButton = false;
		// The background is the only flag that starts as true.
		mIsDebugMenuBG = true;
		mIsDebugRender = false;
		mIsTouchRender = false;
		mIsUnlockAll = false;
	}
}

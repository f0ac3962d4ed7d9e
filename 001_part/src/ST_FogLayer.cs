//----------------------------------------------------------------------------
// @file   ST_FogLayer.cs
//----------------------------------------------------------------------------
// @brief  UnityEngineクラスのファイル
//----------------------------------------------------------------------------

using UnityEngine;


/// <summary>
/// レイヤー単位のフォグ制御
/// Cameraがある対象でしかFogにはならない
/// </summary>
[AddComponentMenu("ST Framework/Rendering/Fog Layer")]
[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
public class ST_FogLayer : MonoBehaviour
{
	//==========================================================================
	// public 変数宣言
	//==========================================================================


	/// <summary>
	/// フォグを有効にするかどうか
	/// true : 有効
	/// </summary>
	public bool IsFog;


	//==========================================================================
	// private 変数宣言
	//==========================================================================


	/// <summary>
	/// フォグのステートのバックアップ
	/// </summary>
	private bool mFogStateBackup;


	//==========================================================================
	// MonoBehaviourによるコールバック
	//==========================================================================


	/// <summary>
	/// レンダリング前に呼ばれる
	/// </summary>
	private void OnPreRender()
	{
		// フォグ情報を保存と描画フラグの設定
		mFogStateBackup = RenderSettings.fog;
		// RenderSettings.fog is global, so it is set only for this camera's render and restored in
		// OnPostRender, leaving other cameras with the scene's setting. Unity sends these two
		// messages only to scripts on a Camera, hence RequireComponent.
		RenderSettings.fog = IsFog;
	}


	/// <summary>
	/// レンダリング後に呼ばれる
	/// </summary>
	private void OnPostRender()
	{
		// フォグ情報を復元
		RenderSettings.fog = mFogStateBackup;
	}
}

//----------------------------------------------------------------------------
// @file   ST_Debug.cs
//----------------------------------------------------------------------------
// @brief  STクラスのファイル
//----------------------------------------------------------------------------

using UnityEngine;


/// <summary>
/// デバッグクラス
/// </summary>
public static class ST_Debug
{
	//==========================================================================
	// public static void 型の関数
	//==========================================================================


	/// <summary>
	/// デバッグ用ログメッセージを表示する
	/// @param iObject [in] 変数名
	/// </summary>
	public static void Log(System.Object iObject)
	{
		// Non-string values reach the console through Unity's Debug.Log, which prints their text
		// form.
		Debug.Log(iObject);
	}


	/// <summary>
	/// デバッグ用ログメッセージを表示する
	/// @param iString [in] 表示する文字列
	/// </summary>
	public static void Log(string iString)
	{
		// A lone string binds to this overload rather than to the format overload, so any braces
		// in it are printed as written, without formatting.
		Debug.Log(iString);
	}


	/// <summary>
	/// デバッグ用ログメッセージを表示する
	/// @param iFormat [in] フォーマット文字列
	/// @param iParameters [in] フォーマット文字列に置き換えるパラメータ
	/// </summary>
	public static void Log(string iFormat, params object[] iParameters)
	{
		// string.Format throws FormatException when a placeholder has no matching parameter, for
		// example "{1}" with one argument. Literal braces must be doubled.
		Debug.Log(string.Format(iFormat, iParameters));
	}


	/// <summary>
	/// デバッグ用ログメッセージを表示する
	/// @param iObject [in] 変数名
	/// </summary>
	public static void LogDebug(System.Object iObject)
	{
		Debug.Log(iObject);
	}


	/// <summary>
	/// デバッグ用ログメッセージを表示する
	/// @param iString [in] 表示する文字列
	/// </summary>
	public static void LogDebug(string iString)
	{
		Debug.Log(iString);
	}


	/// <summary>
	/// デバッグ用ログメッセージを表示する
	/// @param iFormat [in] フォーマット文字列
	/// @param iParameters [in] フォーマット文字列に置き換えるパラメータ
	/// </summary>
	public static void LogDebug(string iFormat, params object[] iParameters)
	{
		Debug.Log(string.Format(iFormat, iParameters));
	}


	/// <summary>
	/// デバッグ用警告メッセージを表示する
	/// @param iObject [in] 変数名
	/// </summary>
	public static void LogWarning(System.Object iObject)
	{
		Debug.LogWarning(iObject);
	}


	/// <summary>
	/// デバッグ用警告メッセージを表示する
	/// @param iString [in] 表示する文字列
	/// </summary>
	public static void LogWarning(string iString)
	{
		Debug.LogWarning(iString);
	}


	/// <summary>
	/// デバッグ用警告メッセージを表示する
	/// @param iFormat [in] フォーマット文字列
	/// @param iParameters [in] フォーマット文字列に置き換えるパラメータ
	/// </summary>
	public static void LogWarning(string iFormat, params object[] iParameters)
	{
		Debug.LogWarning(string.Format(iFormat, iParameters));
	}


	/// <summary>
	/// デバッグ用エラーメッセージを表示する
	/// @param iObject [in] 変数名
	/// </summary>
	public static void LogError(System.Object iObject)
	{
		Debug.LogError(iObject);
	}


	/// <summary>
	/// デバッグ用エラーメッセージを表示する
	/// @param iString [in] 表示する文字列
	/// </summary>
	public static void LogError(string iString)
	{
		Debug.LogError(iString);
	}


	/// <summary>
	/// デバッグ用エラーメッセージを表示する
	/// @param iFormat [in] フォーマット文字列
	/// @param iParameters [in] フォーマット文字列に置き換えるパラメータ
	/// </summary>
	public static void LogError(string iFormat, params object[] iParameters)
	{
		Debug.LogError(string.Format(iFormat, iParameters));
	}


	/// <summary>
	/// デバッグ用例外メッセージを表示する
	/// @param iException [in] 例外
	/// </summary>
	public static void LogException(System.Exception iException)
	{
		Debug.LogError(iException);
	}
}

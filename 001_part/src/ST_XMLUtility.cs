using UnityEngine;
using System.Xml;

/// <summary>
/// XMLユーティリティ
/// </summary>
public static class ST_XMLUtility
{
	/// <summary>
	/// インポート
	/// </summary>
	/// <param name="iObject">オブジェクト</param>
	/// <param name="iXML">XML文字列</param>
	public static void Import( object iObject, string iXML )
	{
	}

	/// <summary>
	/// インポート
	/// </summary>
	/// <param name="iObject">オブジェクト</param>
	/// <param name="iDocument">XMLドキュメント</param>
	public static void Import( object iObject, XmlDocument iDocument )
	{
	}

	/// <summary>
	/// エクスポート
	/// </summary>
	/// <param name="iObject">オブジェクト</param>
	public static void Export( object iObject )
	{
	}
}

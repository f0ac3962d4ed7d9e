/*
 * Parses an XML string and copies its values into an object by reflection. Each child of the root
 * element sets the public field with the same name, and ImportValue converts that element to the
 * field's type, recursing through arrays and nested classes or structs via ImportFields.
 */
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
		XmlDocument kDocument = new XmlDocument();
		kDocument.LoadXml( iXML );
		Import( iObject, kDocument );
	}

	/// <summary>
	/// インポート
	/// </summary>
	/// <param name="iObject">オブジェクト</param>
	/// <param name="iDocument">XMLドキュメント</param>
	public static void Import( object iObject, XmlDocument iDocument )
	{
		ImportFields( iObject, iDocument.DocumentElement );
	}

	/// <summary>
	/// 子要素の名前と同じ名前の public フィールドに値を設定
	/// </summary>
	private static void ImportFields( object iObject, XmlElement iElement )
	{
		foreach( XmlElement kChild in iElement.SelectNodes( "*" ) )
		{
			// GetField by name alone finds only public fields, so elements without a matching
			// public field are skipped silently.
			System.Reflection.FieldInfo kField = iObject.GetType().GetField( kChild.Name );
			if( kField != null )
			{
				kField.SetValue( iObject, ImportValue( kField.FieldType, kChild ) );
			}
		}
	}

	/// <summary>
	/// 要素を型の値に変換(配列は子要素ごとに1つ、クラスと構造体はフィールドごと)
	/// </summary>
	private static object ImportValue( System.Type iType, XmlElement iElement )
	{
		if( iType == typeof( string ) )
		{
			return iElement.InnerText;
		}
		if( iType.IsEnum )
		{
			return System.Enum.Parse( iType, iElement.InnerText.Trim() );
		}
		if( iType.IsPrimitive )
		{
			// Invariant culture makes "1.5" parse the same under any system locale.
			return System.Convert.ChangeType( iElement.InnerText.Trim(), iType, System.Globalization.CultureInfo.InvariantCulture );
		}
		if( iType.IsArray )
		{
			XmlNodeList kItems = iElement.SelectNodes( "*" );
			// Child element names are ignored, so three children of any name give a three-item
			// array.
			System.Array kArray = System.Array.CreateInstance( iType.GetElementType(), kItems.Count );
			for( int i = 0; i < kItems.Count; ++i )
			{
				kArray.SetValue( ImportValue( iType.GetElementType(), (XmlElement)kItems[ i ] ), i );
			}
			return kArray;
		}
		// Any other type needs a parameterless constructor, and its fields are filled recursively.
		object kObject = System.Activator.CreateInstance( iType );
		ImportFields( kObject, iElement );
		return kObject;
	}

	/// <summary>
	/// エクスポート
	/// </summary>
	/// <param name="iObject">オブジェクト</param>
	public static void Export( object iObject )
	{
	}
}

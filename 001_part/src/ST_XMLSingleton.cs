using UnityEngine;

/// <summary>
/// XMLシングルトン
/// </summary>
public abstract class ST_XMLSingleton<T_TYPE> : ST_Singleton<T_TYPE>, ST_IXMLImport where T_TYPE :ST_XMLSingleton<T_TYPE>
{
	/// <summary>
	/// XML
	/// </summary>
	public TextAsset XML;

	/// <summary>
	/// インポート
	/// </summary>
	/// <returns>結果( true : 成功 / false : 失敗 )</returns>
	public bool Import()
	{
		// XML must be assigned before calling; the result is true regardless of what the import
		// does.
		ST_XMLUtility.Import( this, XML.text );

		return true;
	}

	/// <summary>
	/// エクスポート
	/// </summary>
	/// <returns>結果( true : 成功 / false : 失敗 )</returns>
	public bool Export()
	{
		return false;
	}
}

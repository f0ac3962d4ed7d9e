using UnityEngine;

/// <summary>
/// XMLインポート
/// </summary>
public class ST_XMLImport : MonoBehaviour, ST_IXMLImport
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
		// XML must be assigned before calling; true is returned whatever the import does.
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

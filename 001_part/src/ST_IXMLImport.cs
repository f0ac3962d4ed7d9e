/// <summary>
/// XMLインポート
/// </summary>
public interface ST_IXMLImport
{
	bool Import();
	bool Export();
}

/// <summary>
/// 言語
/// </summary>
public enum ST_Language
{
	ENGLISH		= 0,
	JAPANESE	= 1,
	KOREAN		= 2,
}

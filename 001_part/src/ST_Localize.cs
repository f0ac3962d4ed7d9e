/// <summary>
/// ST_Localize
///		ローカライズクラス
/// </summary>
public class ST_Localize : ST_Singleton<ST_Localize>, ST_ISaveLoad
{
	private const string	KEY =			"LCZ";

	private const string	KEY_LANGUAGE =	"Language";


	/// <summary>
	/// Set from the system language in Initialize and afterwards changed only through SetLanguage,
	/// since the saved value is never read back.
	/// </summary>
	private ST_Language	mLanguage;



	/// <summary>
	/// コンストラクタ
	/// </summary>
	public	ST_Localize	( )
	{
	}

	void ST_ISaveLoad.Load ( ST_GameData iGameData )
	{
		//	保存された言語は適用せず、システム言語に従う.
	}

	/// <summary>
	/// Stores the enum member name, for example "JAPANESE", which is the same form
	/// SetLanguage(string) accepts.
	/// </summary>
	void ST_ISaveLoad.Save ( ST_GameData iGameData )
	{
		//	文字列を記憶する.
		iGameData.SetString(KEY_LANGUAGE, mLanguage.ToString());
	}

	void ST_ISaveLoad.ResetBegin ( ST_GameData iGameData )
	{
	}

	void ST_ISaveLoad.ResetEnd ( ST_GameData iGameData )
	{
	}

	public ST_Language	GetLanguage	( )
	{
		return	mLanguage;
	}

	/// <summary>
	/// Enum.Parse is case-sensitive here and throws ArgumentException for a name that is not an
	/// ST_Language member.
	/// </summary>
	public void SetLanguage	( string iLanguage )
	{
		//	文字列から列挙型に変換して登録する.
		SetLanguage((ST_Language)System.Enum.Parse(typeof(ST_Language), iLanguage));
	}

	public void SetLanguage	( ST_Language iLanguage )
	{
		//	言語プロパティを変更する.
		mLanguage = iLanguage;
	}

	/// <summary>
	/// Appends a language suffix to a resource path. With JAPANESE, "UI/Title" becomes
	/// "UI/Title_JPN". A language without its own case falls back to the English suffix.
	/// </summary>
	public string GetLocalizeResourcePath ( string iResourcePath )
	{
		string	zString = iResourcePath;

		switch(mLanguage)
		{
		case ST_Language.ENGLISH:
			//	英語
			zString += "_ENG";
			break;

		case ST_Language.JAPANESE:
			//	日本語
			zString += "_JPN";
			break;

		case ST_Language.KOREAN:
			//	韓国語
			zString += "_KOR";
			break;

		default:
			//	デフォルトで英語を使用する.
			zString += "_ENG";
			break;
		}
		return	zString;
	}


	/// <summary>
	/// Overrides the singleton's initialization hook. English, Japanese and Korean are taken from
	/// the system language and every other system language maps to ENGLISH. Registering under KEY
	/// afterwards lets ST_GameData call the Save above.
	/// </summary>
	protected override void	Initialize ( )
	{
		// システムの言語に基づいて、初期言語を設定する.
		switch(UnityEngine.Application.systemLanguage)
		{
		case UnityEngine.SystemLanguage.English:
			mLanguage = ST_Language.ENGLISH;
			break;
		case UnityEngine.SystemLanguage.Japanese:
			mLanguage = ST_Language.JAPANESE;
			break;
		case UnityEngine.SystemLanguage.Korean:
			mLanguage = ST_Language.KOREAN;
			break;
		default:
			//	デフォルトで英語を使用する.
			mLanguage = ST_Language.ENGLISH;
			break;
		}

		//	自動ロード/セーブの対象となるように登録する.
		ST_GameData.GetInstance().Register(KEY, this);
	}
}


/// <summary>
/// ST_LocalizeString
///		ローカライズ文字列クラス
/// </summary>
[System.Serializable]
public class ST_LocalizeString
{
	/// <summary>
	/// One text per supported language, filled in wherever this serializable type is edited.
	/// </summary>
	public		string	English;
	public		string	Japanese;
	public		string	Korean;


	/// <summary>
	/// 所得
	/// </summary>
	public string	Get ( )
	{
		string	zLocalizeString = null;

		// There is no default case, so a language without a matching field here yields null rather
		// than falling back to English.
		switch(ST_Localize.GetInstance().GetLanguage())
		{
		case ST_Language.ENGLISH:
			zLocalizeString = this.English;
			break;

		case ST_Language.JAPANESE:
			zLocalizeString = this.Japanese;
			break;

		case ST_Language.KOREAN:
			zLocalizeString = this.Korean;
			break;
		}

		return	zLocalizeString;
	}

	/// <summary>
	/// 文字列化
	/// </summary>
	public override string	ToString	( )
	{
		return	Get();
	}

	/// <summary>
	/// ビルドイン演算子再定義, 文字列へ変換.
	/// </summary>
	public static implicit operator string ( ST_LocalizeString iValue )
	{
		// A missing string (null) converts to null.
		return	( iValue != null ) ? iValue.Get() : null;
	}
}

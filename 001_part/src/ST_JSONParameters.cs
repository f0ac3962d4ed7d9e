/// <summary>
/// ST_JSONMap
///		マップクラス
/// </summary>
public class ST_JSONMap
{
	/// <summary>
	/// Holds the decoded JSON object. It is null until a dictionary is supplied, and every accessor
	/// that takes a key uses it without a null check.
	/// </summary>
	private System.Collections.Generic.Dictionary<string, object>	mMap;


	/// <summary>
	/// コンストラクタ
	/// </summary>
	public		ST_JSONMap	( object iMap )
	{
		SetMap(iMap);
	}

	/// <summary>
	/// マップは存在するか
	/// </summary>
	public bool	Is	( )
	{
		return	mMap != null;
	}

	public System.Collections.Generic.Dictionary<string, object>	GetDirect	( )
	{
		return	mMap;
	}

	/// <summary>
	/// キーは存在するか.
	/// </summary>
	public bool	Is	( string iKey )
	{
		// Throws when the map itself is null, so Is() has to be checked first on a map that may be
		// empty.
		return	mMap.ContainsKey(iKey);
	}

	/// <summary>
	/// 値の所得する.
	/// </summary>
	public object	Get	( string iKey )
	{
		// The dictionary indexer throws KeyNotFoundException for an absent key, so optional keys
		// are probed with Is(key) first.
		return	mMap[iKey];
	}

	/// <summary>
	/// 整数を所得する.
	/// </summary>
	public int	GetInt	( string iKey )
	{
		// Integers are expected to be boxed long values, which is how MiniJSON stores them.
		// Unboxing throws InvalidCastException for a boxed int or double, and a long outside the
		// int range wraps when it is narrowed.
		return	(int)(long)Get(iKey);
	}

	/// <summary>
	/// 整数を所得する.
	/// </summary>
	public long	GetLong	( string iKey )
	{
		return	(long)Get(iKey);
	}

	/// <summary>
	/// ブール値を所得する.
	/// </summary>
	public bool	GetBool	( string iKey )
	{
		return	(bool)Get(iKey);
	}

	/// <summary>
	/// 文字列を所得する.
	/// </summary>
	public string	GetString	( string iKey )
	{
		return	(string)Get(iKey);
	}

	/// <summary>
	/// リスト値を所得する.
	/// </summary>
	public ST_JSONList	GetList	( string iKey )
	{
		// The list and map getters wrap the stored value in a new object on each call, so two
		// calls with the same key return two wrappers around the same value.
		return	new ST_JSONList(Get(iKey));
	}

	/// <summary>
	/// マップ値を所得する.
	/// </summary>
	public ST_JSONMap	GetMap	( string iKey )
	{
		return	new ST_JSONMap(Get(iKey));
	}

	/// <summary>
	/// マップをセットする
	/// </summary>
	protected void	SetMap	( object iMap )
	{
		// A null argument leaves the map null. Any type other than Dictionary<string, object>
		// throws InvalidCastException.
		mMap = (System.Collections.Generic.Dictionary<string, object>)iMap;
	}
}

/// <summary>
/// ST_JSONParameters
///		設定値クラス
/// </summary>
public class ST_JSONParameters : ST_JSONMap
{
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public		ST_JSONParameters	( ) : base(null)
	{
	}

	/// <summary>
	/// コンストラクタ
	/// </summary>
	public		ST_JSONParameters	( string iJSON ) : this()
	{
		// SetParameters replaces the whole map on every call, so values from an earlier JSON
		// string never linger.
		SetParameters(iJSON);
	}

	/// <summary>
	/// 設定値をセットする.
	/// </summary>
	public void	SetParameters	( string iJSON )
	{
		//	設定値を更新する.
		SetMap(ST.MiniJSON.Json.Deserialize(iJSON));
	}
}

/// <summary>
/// 引数なしのイベント
/// </summary>
public delegate void ST_Event();

/// <summary>
/// 引数付きのイベント
/// </summary>
public delegate void ST_Event<T_TYPE>( T_TYPE iValue );

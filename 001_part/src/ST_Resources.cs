/*
 * Loads a typed asset from Resources by path, giving null when missing or mismatched.
 */
using UnityEngine;

public class ST_Resources : ST_Singleton<ST_Resources>
{
	public T_TYPE Get<T_TYPE>( string aPath )
		where T_TYPE : Object
	{
		return Resources.Load( aPath, typeof( T_TYPE ) ) as T_TYPE;
	}

	protected override void Initialize()
	{
	}
}

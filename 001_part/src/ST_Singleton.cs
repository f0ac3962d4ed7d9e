/*
 * Base for components meant to exist once. GetInstance returns the cached instance, or searches
 * the scene for one. Awake keeps the first instance and destroys the GameObject of any later one.
 * It then runs Initialize on the survivor and marks it to persist across scene loads.
 */
using UnityEngine;

public abstract class ST_Singleton<T_TYPE> : MonoBehaviour
    where T_TYPE : ST_Singleton<T_TYPE>
{
    private static T_TYPE    sInstance   = null;

	//============================================================.
	// シングルトンインスタンスを取得する処理.
	//============================================================.
	public static T_TYPE GetInstance()
	{
		// Before any Awake has run, and with no matching active object, this returns null.
		if( sInstance == null )
		{
			// すでに実体が存在してたら探し出す処理（健全な条件では発生しない）.
			sInstance = FindObjectOfType( typeof( T_TYPE ) ) as T_TYPE;

			// 見つからなかった時は、次の Awake() まで NULL を返す.
		}
		
		return sInstance;
	}

	//============================================================.
	// 初期化処理.
	//============================================================.
	protected abstract void Initialize();

	//============================================================.
	// Awake.
	//============================================================.
    private void Awake()
    {
        T_TYPE	lInstance = GetInstance();
		if( lInstance == null )
		{
			lInstance = this as T_TYPE;
		}

        // 自分のすり替え判定.
		if( lInstance != this as T_TYPE )
        {
            Destroy( gameObject );
            return;
        }

		sInstance = lInstance;

		// 初期化を実行する.
		Initialize();

        DontDestroyOnLoad( gameObject );
    }
}

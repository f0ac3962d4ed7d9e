/// <summary>
/// ST_PooledResource
///		再利用リソースクラス
/// </summary>
public class ST_PooledResource : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// When true, the object is activated on Pop and deactivated on Push. When false, its active
	/// state is left alone.
	/// </summary>
	public bool	DeactiveOnReserved;

	private System.Collections.Generic.List<ST_IPooledResource>	mInterfaces;
	
	/// <summary>
	/// Pool key. It stays null until Initialize, and Awake resets it, so Initialize must run after
	/// Awake for the path to stick.
	/// </summary>
	private string	mPath;

	
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public	ST_PooledResource	( )
	{
	}

	public void Initialize ( string iPath )
	{
		mPath = iPath;
	}

	/// <summary>
	/// プールに戻す
	/// </summary>
	public bool	Release	( )
	{
		// Release returns false without doing anything when no path was given or when
		// ST_ResourcePoolManager has no pool for it.
		if(ReferenceEquals(mPath, null))
		{
			return	false;
		}

		ST_ResourcePool	zPool = ST_ResourcePoolManager.GetInstance().GetPool(mPath);
		if(zPool == null)
		{
			return	false;
		}

		zPool.Release(this);
		return	true;
	}

	/// <summary>
	/// 展開.
	/// </summary>
	public void	Pop ( )
	{
		//	アクティブにする.
		if(DeactiveOnReserved)
		{
			// Activation happens before the interfaces run, and in Push deactivation happens after
			// them, so the components always run on an active object.
			gameObject.SetActive(true);
		}

		//	登録されたリソースコンポーネントを全て実行する.
		foreach(ST_IPooledResource zInterface in mInterfaces)
		{
			zInterface.Pop();
		}
	}

	/// <summary>
	/// 格納.
	/// </summary>
	public void	Push ( )
	{
		//	登録されたリソースコンポーネントを全て実行する.
		foreach(ST_IPooledResource zInterface in mInterfaces)
		{
			zInterface.Push();
		}

		//	非アクティブにする.
		if(DeactiveOnReserved)
		{
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// 開始コールバック.
	/// </summary>
	private void Awake ( )
	{
		mInterfaces = new System.Collections.Generic.List<ST_IPooledResource>();
		mPath = null;

		// Collects the ST_IPooledResource components once, from this object and its active
		// children. Components added later are never called.
		var	zComponents = this.GetComponentsInChildren<UnityEngine.Component>();
		foreach(UnityEngine.Component zComponent in zComponents)
		{
			ST_IPooledResource	zInterface = zComponent as ST_IPooledResource;
			if(!ReferenceEquals(zInterface, null))
			{
				mInterfaces.Add(zInterface);
			}
		}
	}
}

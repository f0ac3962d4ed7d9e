using UnityEngine;

/// <summary>
/// Unity
/// </summary>
public static class ST_Unity
{
	/// <summary>
	/// 複製する位置と回転の補完用Transformオブジェクトのオブジェクト名
	/// </summary>
	private const string			INSTANTIATE_LOCATOR_NAME	= "ST_Unity_InstnatiateLocator";

	/// <summary>
	/// 複製する位置と回転の補完用Transformオブジェクト
	/// </summary>
	private static Transform		sInstantiateLocator			= null;

	/// <summary>
	/// 複製
	/// </summary>
	/// <param name="iResource">複製元のプレハブ</param>
	/// <returns>複製後のオブジェクト</returns>
	public static T_TYPE Instantiate<T_TYPE>( T_TYPE iResource ) where T_TYPE :Component
	{
		// If the prefab holds several T, the clone's first one is returned.
		return Instantiate( iResource.gameObject ).GetComponent<T_TYPE>();
	}

	/// <summary>
	/// 複製
	/// </summary>
	/// <param name="iResource">複製元のプレハブ</param>
	/// <param name="iParent">複製先の親</param>
	/// <returns>複製後のオブジェクト</returns>
	public static T_TYPE Instantiate<T_TYPE>( T_TYPE iResource, Transform iParent ) where T_TYPE :Component
	{
		return Instantiate( iResource.gameObject, iParent ).GetComponent<T_TYPE>();
	}

	/// <summary>
	/// 複製
	/// </summary>
	/// <param name="iResource">複製元のプレハブ</param>
	/// <param name="iPosition">位置</param>
	/// <param name="iRotation">回転</param>
	/// <returns>複製後のオブジェクト</returns>
	public static T_TYPE Instantiate<T_TYPE>( T_TYPE iResource, Vector3 iPosition, Quaternion iRotation ) where T_TYPE :Component
	{
		return Instantiate( iResource.gameObject, iPosition, iRotation ).GetComponent<T_TYPE>();
	}

	/// <summary>
	/// 複製
	/// </summary>
	/// <param name="iResource">複製元のプレハブ</param>
	/// <param name="iParent">複製先の親</param>
	/// <param name="iPosition">位置</param>
	/// <param name="iRotation">回転</param>
	/// <returns>複製後のオブジェクト</returns>
	public static T_TYPE Instantiate<T_TYPE>( T_TYPE iResource, Transform iParent, Vector3 iPosition, Quaternion iRotation ) where T_TYPE :Component
	{
		return Instantiate( iResource.gameObject, iParent, iPosition, iRotation ).GetComponent<T_TYPE>();
	}

	/// <summary>
	/// 複製
	/// </summary>
	/// <param name="iResource">複製元のプレハブ</param>
	/// <returns>複製後のオブジェクト</returns>
	public static GameObject Instantiate( GameObject iResource )
	{
		// The cast selects the Transform overload for a null parent.
		return Instantiate( iResource, (Transform)null );
	}

	/// <summary>
	/// 複製
	/// </summary>
	/// <param name="iResource">複製元のプレハブ</param>
	/// <param name="iParent">複製先の親</param>
	/// <returns>複製後のオブジェクト</returns>
	public static GameObject Instantiate( GameObject iResource, Transform iParent )
	{
		return Instantiate( iResource, iParent, Vector3.zero, Quaternion.identity );
	}

	/// <summary>
	/// 複製
	/// </summary>
	/// <param name="iResource">複製元のプレハブ</param>
	/// <param name="iPosition">位置</param>
	/// <param name="iRotation">回転</param>
	/// <returns>複製後のオブジェクト</returns>
	public static GameObject Instantiate( GameObject iResource, Vector3 iPosition, Quaternion iRotation )
	{
		return Instantiate( iResource, null, iPosition, iRotation );
	}

	/// <summary>
	/// 複製
	/// </summary>
	/// <param name="iResource">複製元のプレハブ</param>
	/// <param name="iParent">複製先の親</param>
	/// <param name="iPosition">位置</param>
	/// <param name="iRotation">回転</param>
	/// <returns>複製後のオブジェクト</returns>
	public static GameObject Instantiate( GameObject iResource, Transform iParent, Vector3 iPosition, Quaternion iRotation )
	{
		// 補完オブジェクトをセット
		Transform kLocator	= GetInstantiateLocator();
		// The locator turns the parent-local position and rotation into world values for
		// Object.Instantiate.
		kLocator.parent			= iParent;
		kLocator.localPosition	= iPosition;
		kLocator.localRotation	= iRotation;
		kLocator.localScale		= Vector3.one;

		// 複製
		GameObject kClone = (GameObject)Object.Instantiate( iResource, kLocator.position, kLocator.rotation );

		if( kClone != null )
		{
			// Prefab原点を越えてしまう場合の処置
			Transform kCloneTransform	= kClone.GetComponent<Transform>();
			// Assigning parent keeps the world transform, which would rescale the clone under a
			// scaled parent; with parent scale 2, localScale 1 would become 0.5, so the prefab's
			// local scale is restored.
			Vector3 kScale				= kCloneTransform.localScale;
			kCloneTransform.parent		= iParent;
			kCloneTransform.localScale	= kScale;
		}

		return kClone;
	}

	/// <summary>
	/// コンポーネントを持つオブジェクトをルート直下に作成
	/// </summary>
	/// <typeparam name="T_COMPONENT">コンポーネントのクラス</typeparam>
	/// <param name="iName">オブジェクトの名前</param>
	/// <param name="iParent">オブジェクトの親</param>
	/// <returns>作成したオブジェクト</returns>
	public static T_COMPONENT CreateComponent<T_COMPONENT>( string iName, Transform iParent ) where T_COMPONENT :Component
	{
		return CreateGameObject( iName, iParent ).AddComponent<T_COMPONENT>();
	}

	/// <summary>
	/// オブジェクトをルート直下に作成
	/// </summary>
	/// <param name="iName">オブジェクトの名前</param>
	/// <param name="iParent">オブジェクトの親</param>
	/// <returns>作成したオブジェクト</returns>
	public static GameObject CreateGameObject( string iName, Transform iParent )
	{
		GameObject kObject		= new GameObject( iName );
		Transform kTransform	= kObject.transform;
		// A null parent places the object at the scene root; local values are reset after
		// parenting so it sits at the parent's origin.
		kTransform.parent		= iParent;
		kTransform.localPosition= Vector3.zero;
		kTransform.localRotation= Quaternion.identity;
		kTransform.localScale	= Vector3.one;

		return kObject;
	}

	/// <summary>
	/// オブジェクトを破棄し、参照からも消去
	/// </summary>
	/// <param name="ioObject">破棄するオブジェクト、参照から消去する</param>
	public static void Destroy( ref GameObject ioObject )
	{
		if( ioObject != null )
		{
			// Object.Destroy is deferred to the end of the frame; the reference is cleared now so
			// later null checks see it gone.
			Object.Destroy( ioObject );
			ioObject = null;
		}
	}

	/// <summary>
	/// コンポーネントを持つゲームオブジェクトを破棄し、参照からも消去
	/// </summary>
	/// <param name="ioComponent">破棄するゲームオブジェクトの参照、参照から消去する</param>
	public static void DestroyGameObject<T_COMPONENT>( ref T_COMPONENT ioComponent ) where T_COMPONENT :Component
	{
		if( ioComponent != null )
		{
			Object.Destroy( ioComponent.gameObject );
			ioComponent = null;
		}
	}

	/// <summary>
	/// コンポーネントを破棄し、参照からも消去
	/// </summary>
	/// <param name="ioComponent">破棄するコンポーネントの参照、参照から消去する</param>
	public static void Destroy<T_COMPONENT>( ref T_COMPONENT ioComponent ) where T_COMPONENT :Component
	{
		if( ioComponent != null )
		{
			Object.Destroy( ioComponent );
			ioComponent = null;
		}
	}

	/// <summary>
	/// 子ゲームオブジェクトを破棄
	/// </summary>
	/// <param name="iTransform">Transform</param>
	public static void DestroyChildren( Transform iTransform )
	{
		if( iTransform != null )
		{
			foreach( Transform kTransform in iTransform )
			{
				// Destruction is deferred, so the child list does not change during this loop.
				Object.Destroy( kTransform.gameObject );
			}
		}
	}

	/// <summary>
	/// タグでゲームオブジェクトを探す
	/// </summary>
	/// <param name="iTag">タグ</param>
	/// <returns>ゲームオブジェクト</returns>
	public static GameObject FindWithTag( string iTag )
	{
		return GameObject.FindWithTag( iTag );
	}

	/// <summary>
	/// タグでゲームオブジェクトを探し、コンポーネントを取得
	/// </summary>
	/// <param name="iTag">タグ</param>
	/// <returns>コンポーネント</returns>
	public static T_TYPE FindWithTag<T_TYPE>( string iTag ) where T_TYPE :Component
	{
		GameObject kObject = FindWithTag( iTag );
		return kObject != null ? kObject.GetComponent<T_TYPE>() : null;
	}

	/// <summary>
	/// 指定のレイヤー変更時に使用するLayerMaskを取得
	/// </summary>
	/// <param name="iLayers">レイヤー</param>
	/// <returns>LayerMask</returns>
	public static LayerMask GetLayerMask( params object[] iLayers )
	{
		LayerMask kMask = (LayerMask)0;

		foreach( object kLayer in iLayers )
		{
			// Each argument is unboxed as int and sets that bit; layers 8 and 9 give 768.
			kMask |= ( 1 << (int)kLayer );
		}

		return kMask;
	}

	/// <summary>
	/// 複製する位置と回転の補完用オブジェクトを取得
	/// </summary>
	/// <returns>Transformオブジェクト</returns>
	private static Transform GetInstantiateLocator()
	{
		// Unity's == also reports a destroyed locator as null, so it is recreated.
		if( sInstantiateLocator == null )
		{
			sInstantiateLocator = new GameObject( INSTANTIATE_LOCATOR_NAME ).transform;
			// Hidden and not saved with the scene; its parent stays at the last iParent between
			// calls.
			sInstantiateLocator.hideFlags = HideFlags.HideAndDontSave;
		}

		return sInstantiateLocator;
	}
}

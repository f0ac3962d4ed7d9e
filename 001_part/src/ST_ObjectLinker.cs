/// <summary>
/// ST_ObjectLinker
///		オブジェクトリンカクラス
/// </summary>
[UnityEngine.AddComponentMenu("ST Framework/Utilities/Object Linker")]
public class ST_ObjectLinker : UnityEngine.MonoBehaviour
{
	// オプション指定
	public enum Option
	{
		/// <summary>
		/// NONE leaves the tag or layer as instantiated. COPY applies it to the new root only, and
		/// COPY_RECURSIVE applies it to the root and every active descendant.
		/// </summary>
		NONE,			// 指定無し
		COPY,			// 単一対象
		COPY_RECURSIVE,	// 再帰的対象
	}

	// 指定オブジェクト
	public UnityEngine.Transform		Object;

	// 生成後にリンクしたオブジェクトの名前をオリジナル名と同一にする
	public bool							RemoveClone;

	// タグコピーオプション
	public Option						TagOption;

	// レイヤコピーオプション
	public Option						LayerOption;

	// Awake関数から自動で行うか
	public bool							CreateOnAwake = true;

	/// <summary>
	/// When false, the clone keeps the prefab's own local position. When true, Position becomes its
	/// local offset under this object.
	/// </summary>
	public bool							OverridePosition;
	public UnityEngine.Vector3			Position;	// 相対座標

	/// <summary>
	/// Rotation holds Euler angles in degrees and is turned into a quaternion only when
	/// OverrideRotation is set.
	/// </summary>
	public bool							OverrideRotation;
	public UnityEngine.Vector3			Rotation;	// 相対回転



	/// <summary>
	/// Instantiates Object, parents the copy under this transform and returns it. When Object is
	/// unset it creates nothing and returns null.
	/// </summary>
	public UnityEngine.Transform Create ( )
	{
		// オブジェクトが無い場合はnull
		if(this.Object == null)
		{
			return	null;
		}

		// 指定オブジェクトを生成
		UnityEngine.Transform	zTrans = (UnityEngine.Transform)UnityEngine.Object.Instantiate(this.Object);

		// 親に設定
		zTrans.parent = this.transform;

		//	生成したオブジェクトの、座標, 回転, スケールを設定する.
		zTrans.localPosition = OverridePosition ? Position : Object.localPosition;
		// These local values are assigned after parenting, so they are relative to this object.
		// Scale is always copied from Object.
		zTrans.localRotation = OverrideRotation ? UnityEngine.Quaternion.Euler(Rotation) : Object.localRotation;
		zTrans.localScale = Object.localScale;

		// クローン文字を外す
		if(RemoveClone)
		{
			// 名前を置き換える
			zTrans.name = Object.name;
		}

		// 現在のオブジェクトのタグを所得する
		string	zTag = this.gameObject.tag;
		// Tag and layer come from the object carrying the linker, not from the prefab.
		int		zLayer = this.gameObject.layer;

		// 生成したオブジェクトの子オブジェクトを全て所得
		UnityEngine.Transform[]	zChildTransArray = zTrans.GetComponentsInChildren<UnityEngine.Transform>();

		// 生成したオブジェクトにタグを設定する
		if(TagOption == Option.COPY || TagOption == Option.COPY_RECURSIVE)
		{
			// 生成したオブジェクトのタグを置き換え
			zTrans.gameObject.tag = zTag;
		}

		// 生成したオブジェクトにレイヤを設定する
		if(LayerOption == Option.COPY || LayerOption == Option.COPY_RECURSIVE)
		{
			// 生成したオブジェクトのレイヤを置き換え
			zTrans.gameObject.layer = zLayer;
		}

		// 生成したオブジェクトの子オブジェクトにタグとレイヤを設定する
		if(!ReferenceEquals(zChildTransArray, null))
		{
			int	li;
			// GetComponentsInChildren includes the clone's own transform and skips inactive
			// children. COPY_RECURSIVE therefore also covers the root and leaves inactive
			// descendants unchanged.
			for(li = 0; li < zChildTransArray.Length; li++)
			{
				// 生成したオブジェクトの子オブジェクトのタグを置き換え
				if(TagOption == Option.COPY_RECURSIVE)
				{
					// 生成したオブジェクトのタグを置き換え
					zChildTransArray[li].gameObject.tag = zTag;
				}

				// 生成したオブジェクトの子オブジェクトのレイヤを置き換え
				if(LayerOption == Option.COPY_RECURSIVE)
				{
					// 生成したオブジェクトのレイヤを置き換え
					zChildTransArray[li].gameObject.layer = zLayer;
				}
			}
		}

		// The clone is a child of this transform, so destroying this object also destroys the
		// clone.
		return	zTrans;
	}

	/// <summary>
	/// 開始コールバック.
	/// </summary>
	private void	Awake ( )
	{
		// A one-shot on the same object creates the linked object itself, so it is not made twice.
		if(CreateOnAwake && GetComponent<ST_OneShot>() == null)
		{
			Create();
		}
	}
}

//----------------------------------------------------------------------------
// @file   ST_CustomPrimitiveMesh.cs
//----------------------------------------------------------------------------
// @brief  UnityEngineクラスのファイル
//----------------------------------------------------------------------------

using UnityEngine;


/// <summary>
/// カスタム3Dプリミティブメッシュクラス
/// </summary>
public class ST_CustomPrimitiveMesh : MonoBehaviour
{
	//==========================================================================
	// public static 変数宣言
	//==========================================================================


	/// <summary>
	/// IndexModeの定義
	/// </summary>
	public enum IndexMode
	{
		LIST,	// リスト
		STRIP,	// ストリップ
	}


	//==========================================================================
	// private 変数宣言
	//==========================================================================


	/// <summary>
	/// メッシュのインスタンス
	/// </summary>
	private Mesh mMesh;


	/// <summary>
	/// メッシュレンダラのインスタンス
	/// </summary>
	private MeshRenderer mRenderer;


	/// <summary>
	/// メッシュフィルタのインスタンス
	/// </summary>
	private MeshFilter mFilter;


	/// <summary>
	/// 更新フラグ
	/// </summary>
	private bool mIsDirty;


	/// <summary>
	/// バーテックスの最大数
	/// </summary>
	private int mVertexCountMax;


	/// <summary>
	/// バーテックスの追加された数
	/// </summary>
	private int mVertexCount;


	/// <summary>
	/// バーテックスの位置
	/// </summary>
	private Vector3[] mPositions;


	/// <summary>
	/// バーテックスの色
	/// </summary>
	private Color[] mColors;


	/// <summary>
	/// バーテックスのテクスチャ座標
	/// </summary>
	private Vector2[] mTextureCoords;


	/// <summary>
	/// インデックス
	/// </summary>
	private int[] mIndices;


	/// <summary>
	/// インデックスの描画方法
	/// </summary>
	private IndexMode mIndexMode;


	//==========================================================================
	// public 型の関数
	//==========================================================================


	/// <summary>
	/// 初期化
	/// @param iVertexCountMax [in] バーテックスの最大数
	/// @param iMode           [in] IndexModeの指定
	/// </summary>
	public void Initialize(int iVertexCountMax, IndexMode iMode)
	{
		// Fewer than three vertices cannot form a triangle. On a fresh component the buffers stay
		// null and the maximum stays 0, so every AddVertex call is then ignored.
		if(iVertexCountMax < 3)
		{
			return;
		}

		// バーテックスの総数をセットする
		mVertexCountMax = iVertexCountMax;

		// バーテックスの描画本数を初期化
		mVertexCount = 0;

		// バーテックスの確保
		mPositions = new Vector3[mVertexCountMax];
		mColors = new Color[mVertexCountMax];
		mTextureCoords = new Vector2[mVertexCountMax];

		// IndexModeを設定
		mIndexMode = iMode;

		// インデックスの確保
		if(mIndexMode == IndexMode.LIST)
		{
			// インデックスをバーテックスの数分だけ確保
			mIndices = new int[mVertexCountMax];

			// インデックスを順番に設定する
			for(int i = 0; i < mVertexCountMax; i++)
			{
				// In list mode every three consecutive vertices form one triangle, so the vertex
				// count should be a multiple of three.
				mIndices[i] = i;
			}
		}
		else if(mIndexMode == IndexMode.STRIP)
		{
			// 3角形の総数を求める -> 最大バーテックス数-2
			mIndices = new int[(mVertexCountMax - 2) * 3];

			// ポリゴンの総数 -> バーテックス数-2
			int index = 0;

			for(int i = 2; i < iVertexCountMax; i++)
			{
				// Each step adds the triangle that ends at vertex i, and odd steps swap the first
				// two indices so all triangles keep one winding. Vertices 0 to 4 give 0,1,2 /
				// 2,1,3 / 2,3,4. Ten vertices give 8 triangles and 24 indices.
				mIndices[index] = i - (2 - (i % 2));
				index++;

				mIndices[index] = i - (1 + (i % 2));
				index++;

				mIndices[index] = i;
				index++;
			}
		}
	}


	/// <summary>
	/// マテリアルの設定
	/// @param iMaterial [in] マテリアル
	/// </summary>
	public void SetMaterial(Material iMaterial)
	{
		// mRenderer is set in Awake, which Unity runs inside AddComponent, so this works right
		// after the component is added.
		mRenderer.material = iMaterial;
	}


	/// <summary>
	/// 初期化
	/// </summary>
	public void Clear()
	{
		if(mVertexCount == 0)
		{
			// Clearing an already empty mesh does not mark it dirty.
			return;
		}

		mVertexCount = 0;
		mIsDirty = true;
	}


	/// <summary>
	/// Mesh頂点に追加する
	/// @param iPosition [in] 3次元ベクトル
	/// </summary>
	public void AddVertex(Vector3 iPosition)
	{
		// Overloads without a texture coordinate leave that slot's UV as it was: zero on first
		// use, or the value from before the last Clear.
		AddVertex(iPosition, Color.white);
	}


	/// <summary>
	/// Mesh頂点に追加する
	/// @param iPosition [in] 3次元ベクトル
	/// @param iColor    [in] 色情報
	/// </summary>
	public void AddVertex(Vector3 iPosition, Color iColor)
	{
		if(mVertexCount >= mVertexCountMax)
		{
			// Vertices beyond the maximum are dropped without notice.
			return;
		}

		mPositions[mVertexCount] = iPosition;
		mColors[mVertexCount] = iColor;

		mVertexCount++;
		mIsDirty = true;
	}


	/// <summary>
	/// Mesh頂点に追加する
	/// @param iPosition  [in] 3次元ベクトル
	/// @param iTexCoord  [in] テクスチャ座標
	/// </summary>
	public void AddVertex(Vector3 iPosition, Vector2 iTextureCoord)
	{
		AddVertex(iPosition, Color.white, iTextureCoord);
	}


	/// <summary>
	/// Mesh頂点に追加する
	/// @param iPosition  [in] 3次元ベクトル
	/// @param iColor     [in] 色情報
	/// @param iTexCoord  [in] テクスチャ座標
	/// </summary>
	public void AddVertex(Vector3 iPosition, Color iColor, Vector2 iTextureCoord)
	{
		if(mVertexCount >= mVertexCountMax)
		{
			return;
		}

		mPositions[mVertexCount] = iPosition;
		mColors[mVertexCount] = iColor;
		mTextureCoords[mVertexCount] = iTextureCoord;

		mVertexCount++;
		mIsDirty = true;
	}


	//==========================================================================
	// private 型の関数
	//==========================================================================


	/// <summary>
	/// 初期化
	/// </summary>
	private void Awake()
	{
		// Meshes created in code are not freed with the GameObject, hence the explicit Destroy in
		// OnDestroy.
		mMesh = new Mesh();

		mRenderer = gameObject.AddComponent<MeshRenderer>();	
		mFilter = gameObject.AddComponent<MeshFilter>();

		mIsDirty = false;
		mVertexCountMax = 0;
		mVertexCount = 0;
		mPositions = null;
		mTextureCoords = null;
		mIndices = null;
		mIndexMode = IndexMode.LIST;

		// メッシュの設定
		mFilter.mesh = mMesh;
	}


	/// <summary>
	/// 削除
	/// </summary>
	private void OnDestroy()
	{
		Destroy(mMesh);
	}


	/// <summary>
	/// 更新後に呼ばれるコールバック
	/// </summary>
	private void LateUpdate()
	{
		if(mIsDirty == false)
		{
			// The mesh is rebuilt at most once per frame, after all Update calls, however many
			// vertices were added.
			return;
		}

		// メッシュのクリア
		mMesh.Clear();

		// バーテックスの更新
		if(mVertexCount >= 3)
		{
			// 更新データのコピー
			mMesh.vertices = CutArray(	mPositions, mVertexCount);
			// Clearing first lets the vertex count shrink without old triangles pointing past the
			// new vertices, and vertices are set before triangles for the same reason. Below three
			// vertices the mesh stays empty.
			mMesh.colors = CutArray(	mColors,    mVertexCount);
			mMesh.uv = CutArray(		mTextureCoords,	mVertexCount);

			// 3角ポリゴンにセットするインデックスの更新
			if(mIndexMode == IndexMode.LIST)
			{
				// リスト
				mMesh.triangles = CutArray(mIndices,	mVertexCount);
			}
			else if(mIndexMode == IndexMode.STRIP)
			{
				// ストリップ
				mMesh.triangles = CutArray(mIndices,	(mVertexCount - 2) * 3);
			}
		}

		// The flag drops even when nothing was uploaded.
		mIsDirty = false;
	}


	/// <summary>
	/// 配列を指定された長さにカットしたコピーを生成して返す
	/// @param iSource [in] 元の配列
	/// @param iCount  [in] 新しい配列のサイズ
	/// </summary>
	T_TYPE[] CutArray<T_TYPE>(T_TYPE[] iSource, int iCount)
	{
		// Mesh arrays are taken at their whole length, so the unused tail of each buffer is cut
		// off. An iCount larger than the source throws.
		T_TYPE[] sOut = new T_TYPE[iCount];

		System.Array.Copy(iSource, sOut, iCount);

		return sOut;
	}
}

//----------------------------------------------------------------------------
// @file   ST_CustomMesh.cs
//----------------------------------------------------------------------------
// @brief  UnityEngineクラスのファイル
//----------------------------------------------------------------------------

using UnityEngine;


/// <summary>
/// カスタムメッシュクラス
/// </summary>
public class ST_CustomMesh : MonoBehaviour
{
	//==========================================================================
	// public 定数定義
	//==========================================================================


	/// <summary>
	/// メッシュタイプ
	/// </summary>
	public enum MeshType
	{
		CIRCLE,
	}


	//==========================================================================
	// public struct 宣言
	//==========================================================================


	/// <summary>
	/// 円
	/// </summary>
	[System.Serializable]
	public class CircleParameter
	{
		public int DivideCount;
		public float InnerRadius;
		public float OuterRadius;

		public Vector3 Axis = Vector3.forward;
	}



	/// <summary>
	/// 頂点データ
	/// </summary>
	public struct Vertex
	{
		public Vector3 Position;
		public Color   Color;
		public Vector2 UV;
	}


	//==========================================================================
	// public 変数宣言
	//==========================================================================


	/// <summary>
	/// Awake時に生成を行うか？
	/// </summary>
	public bool CreateOnAwake;


	/// <summary>
	/// メッシュのタイプ
	/// </summary>
	public MeshType Type;


	/// <summary>
	/// マテリアル
	/// </summary>
	public Material Material;


	/// <summary>
	/// パラメータ
	/// </summary>
	public CircleParameter Circle;


	//==========================================================================
	// private 変数宣言
	//==========================================================================


	/// <summary>
	/// 頂点群
	/// </summary>
	private Vertex[] mVertices;


	/// <summary>
	/// メッシュ
	/// </summary>
	private ST_CustomPrimitiveMesh mMesh;


	//==========================================================================
	// public static 型の関数
	//==========================================================================


	/// <summary>
	/// カスタムメッシュを生成する
	/// @param iParent [in] 親にするゲームオブジェクト
	/// </summary>
	public static ST_CustomMesh CreateCustomMesh(GameObject iParent)
	{
		// 生成
		GameObject sObject = new GameObject();

		// 親子
		sObject.tag = iParent.tag;
		// The child takes the parent's tag and layer, so tag lookups and camera layer culling
		// treat it like the parent.
		sObject.layer = iParent.layer;

		Transform sTransform = sObject.transform;
		sTransform.parent = iParent.transform;
		// A zeroed local transform places the mesh exactly on the parent.
		sTransform.localPosition = Vector3.zero;
		sTransform.localRotation = Quaternion.identity;
		sTransform.localScale = Vector3.one;

		return sObject.AddComponent<ST_CustomMesh>();
	}


	//==========================================================================
	// public void 型の関数
	//==========================================================================


	/// <summary>
	/// メッシュを作成
	/// </summary>
	public void Create()
	{
		switch(Type)
		{
		case MeshType.CIRCLE:
			CreateCircle();
			break;
		}

		// UpdateMesh needs the mesh component and the vertices that CreateCircle allocates.
		UpdateMesh();
	}


	/// <summary>
	/// 頂点群を取得
	/// </summary>
	public Vertex[] GetVertices()
	{
		return(mVertices);
	}


	/// <summary>
	/// メッシュの更新
	/// </summary>
	public void UpdateMesh()
	{
		// The vertex count here must not exceed what Initialize reserved; extra vertices are
		// dropped without notice.
		mMesh.Clear();

		foreach(Vertex sVertex in mVertices)
		{
			mMesh.AddVertex(sVertex.Position, sVertex.Color, sVertex.UV);
		}

		mMesh.SetMaterial(Material);
	}


	//==========================================================================
	// private void 型の関数
	//==========================================================================


	/// <summary>
	/// 初期化
	/// </summary>
	private void Awake()
	{
		mVertices		= null;
		mMesh			= null;

		if(CreateOnAwake == true)
		{
			// 生成
			Create();
		}
	}


	/// <summary>
	/// 円
	/// </summary>
	private void CreateCircle()
	{
		// The ring is drawn as a triangle strip with one inner/outer pair per step. One extra pair
		// repeats angle 0 at 360 so the seam closes with u = 1. DivideCount 4 gives 10 vertices
		// and 8 triangles.
		int sVerticesCount = (Circle.DivideCount + 1) * 2;
		mVertices = new Vertex[sVerticesCount];

		for(int i = 0; i < Circle.DivideCount + 1; i++)
		{
			// The step is 360 / DivideCount degrees; with 4 the angles are 0, 90, 180, 270 and
			// 360.
			float sAngle = 360f * ((float)i / (float)Circle.DivideCount);
			Quaternion sRotation = Quaternion.AngleAxis(sAngle, Vector3.back);

			// Even slots hold inner vertices and odd slots outer ones, the alternation the strip
			// indices expect.
			mVertices[i * 2 + 0].Position = sRotation * (Vector3.up * Circle.InnerRadius);
			mVertices[i * 2 + 1].Position = sRotation * (Vector3.up * Circle.OuterRadius);

			mVertices[i * 2 + 0].Color = Color.white;
			mVertices[i * 2 + 1].Color = Color.white;

			// u runs from 0 to 1 around the ring; v is 0 on the inner edge and 1 on the outer
			// edge.
			mVertices[i * 2 + 0].UV = Vector2.up * 0f + Vector2.right * ((float)i / (float)Circle.DivideCount);
			mVertices[i * 2 + 1].UV = Vector2.up * 1f + Vector2.right * ((float)i / (float)Circle.DivideCount);
		}

		// メッシュ生成 (a second Create reuses the mesh component, which sizes itself again below)
		if(mMesh == null)
			mMesh = gameObject.AddComponent<ST_CustomPrimitiveMesh>();
		// Initialize ignores counts below 3, so DivideCount must be at least 1.
		mMesh.Initialize(sVerticesCount, ST_CustomPrimitiveMesh.IndexMode.STRIP);
	}
}

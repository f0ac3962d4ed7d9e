//----------------------------------------------------------------------------
// @file    ST_Array.cs
//----------------------------------------------------------------------------
// @brief   STクラスのファイル
//----------------------------------------------------------------------------



/// <summary>
/// 1次元配列を扱うクラス
/// </summary>
/// <typeparam name="T_TYPE">配列と同じ型</typeparam>
public class ST_Array1<T_TYPE> : ST_Array<T_TYPE>
{
	//==========================================================================
	// プロパティ
	//==========================================================================


	/// <summary>
	/// インデクサ
	/// </summary>
	/// <param name="iIndex">インデックス</param>
	/// <returns>配列の要素</returns>
	public T_TYPE this[int iIndex]
	{
		get
		{
			// An explicit array is passed so the call binds to the base class's params indexer;
			// writing this[iIndex] would bind back to this indexer and recurse forever.
			return(this[new int[]{iIndex}]);
		}
		set
		{
			// The setter binds the same way; an index outside the total length throws
			// IndexOutOfRangeException from the flat array.
			this[new int[]{iIndex}] = value;
		}
	}


	//==========================================================================
	// コンストラクタ
	//==========================================================================


	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <param name="iLength">配列の要素数</param>
	public ST_Array1(int iLength) : base(new int[]{iLength})
	{

	}
}



/// <summary>
/// 2次元配列を扱うクラス
/// </summary>
/// <typeparam name="T_TYPE">配列と同じ型</typeparam>
public class ST_Array2<T_TYPE> : ST_Array<T_TYPE>
{
	//==========================================================================
	// プロパティ
	//==========================================================================


	/// <summary>
	/// インデクサ
	/// </summary>
	/// <param name="iIndex0">インデックス0</param>
	/// <param name="iIndex1">インデックス1</param>
	/// <returns>配列の要素</returns>
	public T_TYPE this[int iIndex0, int iIndex1]
	{
		get
		{
			// Indices follow the constructor's length order, and iIndex1 is the one that moves
			// fastest in memory.
			return(this[new int[]{iIndex0, iIndex1}]);
		}
		set
		{
			this[new int[]{iIndex0, iIndex1}] = value;
		}
	}


	//==========================================================================
	// コンストラクタ
	//==========================================================================


	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <param name="iLength0">要素数0</param>
	/// <param name="iLength1">要素数1</param>
	public ST_Array2(int iLength0,
	                 int iLength1) : base(new int[]{iLength0,
	                                                iLength1})
	{

	}
}



/// <summary>
/// 3次元配列を扱うクラス
/// </summary>
/// <typeparam name="T_TYPE">配列と同じ型</typeparam>
public class ST_Array3<T_TYPE> : ST_Array<T_TYPE>
{
	//==========================================================================
	// プロパティ
	//==========================================================================


	/// <summary>
	/// インデクサ
	/// </summary>
	/// <param name="iIndex0">インデックス0</param>
	/// <param name="iIndex1">インデックス1</param>
	/// <param name="iIndex2">インデックス2</param>
	/// <returns>配列の要素</returns>
	public T_TYPE this[int iIndex0, int iIndex1, int iIndex2]
	{
		get
		{
			// Same binding rule as the one-dimensional indexer; iIndex2 moves fastest in memory.
			return(this[new int[]{iIndex0, iIndex1, iIndex2}]);
		}
		set
		{
			this[new int[]{iIndex0, iIndex1, iIndex2}] = value;
		}
	}


	//==========================================================================
	// コンストラクタ
	//==========================================================================


	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <param name="iLength0">要素数0</param>
	/// <param name="iLength1">要素数1</param>
	/// <param name="iLength2">要素数2</param>
	public ST_Array3(int iLength0,
	                 int iLength1,
	                 int iLength2) : base(new int[]{iLength0,
	                                                iLength1,
	                                                iLength2})
	{

	}
}



/// <summary>
/// C#の配列を簡単に扱うためのクラス
/// </summary>
/// <typeparam name="T_TYPE">配列の型</typeparam>
public class ST_Array<T_TYPE>
{
	//==========================================================================
	// private 変数宣言
	//==========================================================================


	/// <summary>
	/// 次元数
	/// </summary>
	private int mDimension;


	/// <summary>
	/// 要素数
	/// </summary>
	private int[] mLengths;


	/// <summary>
	/// 配列
	/// </summary>
	private T_TYPE[] mArray;


	//==========================================================================
	// protected var 型の関数
	//==========================================================================


	/// <summary>
	/// インデクサ
	/// </summary>
	/// <param name="iIndices">インデックス群</param>
	/// <returns>配列の要素</returns>
	protected T_TYPE this[params int[] iIndices]
	{
		get
		{
			// The index count must equal the dimension count; too few indices throw while reading
			// iIndices, and extra ones are ignored.
			return(mArray[MakeIndex(iIndices)]);
		}
		set
		{
			mArray[MakeIndex(iIndices)] = value;
		}
	}


	//==========================================================================
	// private int 型の関数
	//==========================================================================


	/// <summary>
	/// 0～1次元配列用のインデックスを作成する
	/// </summary>
	/// <param name="iIndices">インデックス群</param>
	/// <returns>0～1次元配列用のインデックス</returns>
	private int MakeIndex(int[] iIndices)
	{
		// Row-major flattening: the last index has stride 1, and each earlier one has the product
		// of the lengths after it. With lengths {3,4}, (2,1) maps to 1 + 2*4 = 9.
		int sDimensionProduct = 1;
		int sIndex = 0;

		// Each index is checked only against the total length, so an index past its own dimension
		// reaches another element instead of throwing. With lengths {3,4}, (0,5) reads the same
		// slot as (1,1).
		for(int i = mDimension - 1; i >= 0; i--)
		{
			sIndex += iIndices[i] * sDimensionProduct;
			sDimensionProduct *= mLengths[i];
		}

		return(sIndex);
	}


	//==========================================================================
	// コンストラクタ
	//==========================================================================


	/// <summary>
	/// 次元を設定してC#の配列を作成するコンストラクタ
	/// </summary>
	/// <param name="iDimensions">要素数パラメータ群</param>
	protected ST_Array(params int[] iDimensions)
	{
		mDimension = iDimensions.Length;
		mLengths = new int[mDimension];

		mArray = null;

		// The count starts at 0 and the ternary treats it as 1 on the first pass, so the result is
		// the product of all lengths: {3,4,5} gives 3, 12, 60. With no dimensions the array is
		// empty.
		int sLength = 0;

		for(int i = 0; i < mDimension; i++)
		{
			mLengths[i] = iDimensions[i];
			sLength = mLengths[i] * (sLength > 0 ? sLength : 1);
		}

		mArray = new T_TYPE[sLength];
	}
}

//----------------------------------------------------------------------------
// @file   ST_FSMState.cs
//----------------------------------------------------------------------------
// @brief  STクラスのファイル
//----------------------------------------------------------------------------

using UnityEngine;


/// <summary>
/// FSM（Finite State Machine）Stateクラス
/// </summary>
/// <typeparam name="T_ID">状態ID</typeparam>
/// <typeparam name="T_TYPE">自分のクラスと同じクラスの型</typeparam>
public class ST_FSMState<T_ID, T_TYPE>
{
	//==========================================================================
	// private 変数宣言
	//==========================================================================


	/// <summary>
	/// 状態ID
	/// </summary>
	private T_ID mID;


	/// <summary>
	/// 自分の管理者
	/// </summary>
	private ST_FSM<T_ID, T_TYPE> mFSM;


	//==========================================================================
	// public 型の関数
	//==========================================================================


	/// <summary>
	/// 初期化する
	/// @return 自分
	/// </summary>
	public virtual ST_FSMState<T_ID, T_TYPE> Initialize(T_ID iID, ST_FSM<T_ID, T_TYPE> iFSM)
	{
		// AddState and SwapState store the return value, so an override should call this base
		// method and return this.
		mID = iID;
		mFSM = iFSM;

		return this;
	}


	/// <summary>
	/// 終了する
	/// </summary>
	public virtual void Terminate()
	{
		// After this, GetFSM returns null and GetThis throws NullReferenceException.
		mID = default(T_ID);
		mFSM = null;
	}


	/// <summary>
	/// 状態に切り替わった時に呼ばれる
	/// </summary>
	public virtual void Enter()
	{
	}


	/// <summary>
	/// 更新処理
	/// </summary>
	public virtual void Update()
	{
	}


	/// <summary>
	/// 処理の最後に呼ばれる。
	/// </summary>
	public virtual void LateUpdate()
	{
	}
	
	
	/// <summary>
	/// 物理演算の処理を開始する
	/// </summary>
	public virtual void FixedUpdate()
	{
	}


	/// <summary>
	/// 状態の切り替え時に呼ばれる。
	/// </summary>
	public virtual void Exit()
	{
	}


	/// <summary>
	/// 割り込みが発生した時に呼び出されます。
	/// </summary>
	/// <param name="iParameter">パラメータ</param>
	/// <returns>評価結果</returns>
	public virtual int Interrupt(int iParameter)
	{
		// Override this to answer ST_FSM.Interrupt; the FSM also returns 0 when no state is
		// active.
		return 0;
	}


	/// <summary>
	/// 自分のIDを取得する
	/// @return 自分のID
	/// </summary>
	public T_ID GetID()
	{
		return mID;
	}


	/// <summary>
	/// 自分の管理者を取得する
	/// @return 自分の管理者
	/// </summary>
	public ST_FSM<T_ID, T_TYPE> GetFSM()
	{
		return mFSM;
	}


	/// <summary>
	/// オーナーを取得する
	/// @return オーナー
	/// </summary>
	public T_TYPE GetThis()
	{
		// Valid only between Initialize and Terminate.
		return mFSM.GetThis();
	}
}

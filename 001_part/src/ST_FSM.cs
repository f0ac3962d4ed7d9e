//----------------------------------------------------------------------------
// @file   ST_FSM.cs
//----------------------------------------------------------------------------
// @brief  STクラスのファイル
//----------------------------------------------------------------------------

using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// FSM（Finite State Machine）クラス
/// </summary>
/// <typeparam name="T_ID">状態ID</typeparam>
/// <typeparam name="T_TYPE">自分のクラスと同じクラスの型</typeparam>
public class ST_FSM<T_ID, T_TYPE>
{
	//==========================================================================
	// private 変数宣言
	//==========================================================================


	/// <summary>
	/// 自分の持ち主
	/// </summary>
	private T_TYPE mThis;


	/// <summary>
	/// 状態管理マップ
	/// </summary>
	private Dictionary<T_ID, ST_FSMState<T_ID, T_TYPE>> mStateMap;


	/// <summary>
	/// 現在の状態
	/// </summary>
	private ST_FSMState<T_ID, T_TYPE> mCurrentState;


	/// <summary>
	/// 1つ前の状態
	/// </summary>
	private ST_FSMState<T_ID, T_TYPE> mPreviousState;


	/// <summary>
	/// 次の状態
	/// </summary>
	private ST_FSMState<T_ID, T_TYPE> mRequestState;


	/// <summary>
	/// 同じ状態への変更を強制するか
	/// </summary>
	private bool mIsForceChangeState;


	//==========================================================================
	// public 型の関数
	//==========================================================================


	/// <summary>
	/// 初期化
	/// @param iThis [in] 自分
	/// </summary>
	public ST_FSM<T_ID, T_TYPE> Initialize(T_TYPE iThis)
	{
		// Must run before any other call, because the state map does not exist until then. Returns
		// this so creation and setup can be chained.
		mThis = iThis;
		mStateMap = new Dictionary<T_ID, ST_FSMState<T_ID, T_TYPE>>();

		mCurrentState = null;
		mPreviousState = null;
		mRequestState = null;

		mIsForceChangeState = false;

		return this;
	}


	/// <summary>
	/// 終了する
	/// </summary>
	public void Terminate()
	{
		// 全ての状態を終了
		foreach(ST_FSMState<T_ID, T_TYPE> sState in mStateMap.Values)
		{
			// Each state is terminated, but none gets Exit, including the current one. After this
			// the machine needs Initialize again.
			sState.Terminate();
		}

		// マップのクリア
		mStateMap.Clear();

		mThis = default(T_TYPE);
		mStateMap = null;

		mCurrentState = null;
		mPreviousState = null;
		mRequestState = null;
	}


	/// <summary>
	/// 状態が設定されているかを判定する
	/// @param iStateID [in] 状態ID
	/// @return true : 設定されている、false : 設定されていない
	/// </summary>
	public bool IsAvailableState(T_ID iStateID)
	{
		return mStateMap.ContainsKey(iStateID);
	}


	/// <summary>
	/// 状態を追加する
	/// @param iStateID [in] 状態ID
	/// @param iState   [in] 状態
	/// </summary>
	public void AddState(T_ID iStateID, ST_FSMState<T_ID, T_TYPE> iState)
	{
		// A duplicate ID throws ArgumentException from the dictionary; SwapState replaces an
		// existing one.
		mStateMap.Add(iStateID, iState.Initialize(iStateID, this));
	}


	/// <summary>
	/// 状態を交換する
	/// @param iStateID [in] 状態ID
	/// @param iState   [in] 状態
	/// </summary>
	public void SwapState(T_ID iStateID, ST_FSMState<T_ID, T_TYPE> iState)
	{
		if(mStateMap.ContainsKey(iStateID) == false)
		{
			AddState(iStateID, iState);
			return;
		}

		// If the replaced ID is the current state, the request points at the new object. The next
		// Update then runs Exit on the old object and Enter on the new one. This also overrides
		// any other pending request.
		mStateMap[iStateID] = iState.Initialize(iStateID, this);

		if((mCurrentState != null) && IsEqualID(iStateID, mCurrentState.GetID()))
		{
			mRequestState = iState;
		}
	}


	/// <summary>
	/// 指定Idの状態を取得する
	/// </summary>
	/// <param name="iStateID">取得する状態のId</param>
	/// <returns>指定Idの状態</returns>
	public ST_FSMState<T_ID, T_TYPE> GetState(T_ID iStateID)
	{
		// Unknown IDs give null rather than throwing.
		return IsAvailableState(iStateID) == true ? mStateMap[iStateID] : null;
	}


	/// <summary>
	/// 状態のリクエストを行う
	/// @param iStateID [in] 状態ID
	/// @param iIsForce [in] true : 強制的に変更、false : そうでない
	/// @return true : 受け付けた、false : 受け付けなかった
	/// </summary>
	public bool ChangeState(T_ID iStateID, bool iIsForce)
	{
		// Only the current state is compared, not a pending request. A forced call to the current
		// ID runs Exit and Enter on it again.
		if((mCurrentState != null) && (iIsForce == false) && IsEqualID(iStateID, mCurrentState.GetID()))
		{
			return false;
		}

		// An unknown ID throws KeyNotFoundException. The change is only recorded here and takes
		// effect at the next Update.
		mRequestState = mStateMap[iStateID];
		mIsForceChangeState = iIsForce;

		return true;
	}


	/// <summary>
	/// 現在の状態を取得する
	/// @return 現在の状態ID
	/// </summary>
	public T_ID GetCurrentState()
	{
		// default(T_ID) means no state, which cannot be told apart from a state whose ID is the
		// default value, such as an enum's zero value.
		return mCurrentState != null ? mCurrentState.GetID() : default(T_ID);
	}


	/// <summary>
	/// 前の状態を取得する
	/// @return 前の状態ID
	/// </summary>
	public T_ID GetPreviousState()
	{
		return mPreviousState != null ? mPreviousState.GetID() : default(T_ID);
	}


	/// <summary>
	/// リクエスト中の状態を取得する
	/// @return リクエスト中の状態ID
	/// </summary>
	public T_ID GetRequestState()
	{
		return mRequestState != null ? mRequestState.GetID() : default(T_ID);
	}


	/// <summary>
	/// 自分の持ち主を取得する
	/// @return 自分の持ち主
	/// </summary>
	public T_TYPE GetThis()
	{
		return mThis;
	}


	/// <summary>
	/// 更新処理
	/// </summary>
	public void Update()
	{
		// 状態の変更を行うかどうか判定
		if(mIsForceChangeState == true || (mRequestState != mCurrentState))
		{
			// 強制状態変更のフラグを折る
			mIsForceChangeState = false;

			// 現在の状態の終了処理
			if(mCurrentState != null)
			{
				// Order on a change: Exit on the old state, then the swap of references, then
				// Enter on the new state, all before this frame's Update on the new state.
				mCurrentState.Exit();
			}

			// リクエストされた状態に切り替え
			mPreviousState = mCurrentState;
			// The previous state is recorded even when the change re-enters the same state.
			mCurrentState = mRequestState;

			// 状態の初期化処理
			if(mCurrentState != null)
			{
				mCurrentState.Enter();
			}
		}

		// 現在の状態を稼働
		if(mCurrentState != null)
		{
			mCurrentState.Update();
		}
	}


	/// <summary>
	/// 更新後に処理する。
	/// </summary>
	public void LateUpdate()
	{
		if(mCurrentState != null)
		{
			// LateUpdate and FixedUpdate never apply a pending change; only Update does.
			mCurrentState.LateUpdate();
		}
	}
	
	
	/// <summary>
	/// 物理演算の処理を開始する
	/// </summary>
	public void FixedUpdate()
	{
		if(mCurrentState != null)
		{
			mCurrentState.FixedUpdate();
		}
	}


	/// <summary>
	/// 割り込みが発生した時に呼び出されます。
	/// </summary>
	/// <param name="iParameter">パラメータ</param>
	/// <returns>評価結果</returns>
	public int Interrupt(int iParameter)
	{
		if(mCurrentState == null)
		{
			// 0 is returned when no state is active, the same as the base state's default answer.
			return 0;
		}

		return mCurrentState.Interrupt(iParameter);
	}


	//==========================================================================
	// private static 型の関数
	//==========================================================================


	/// <summary>
	/// 2つのStateIDが等しいか判定する
	/// @param iValue0 [in] 値0
	/// @param iValue1 [in] 値1
	/// @return true : 等しい、false : 等しくない
	/// </summary>
	private static bool IsEqualID(T_ID iValue0, T_ID iValue1)
	{
		// == is not allowed on an unconstrained generic type; the default comparer also handles
		// null IDs.
		return(EqualityComparer<T_ID>.Default.Equals(iValue0, iValue1));
	}
}

/*
 * Generic finite state machine whose states are ScriptableObject instances keyed by an ID and
 * bound to an owner of type T_TYPE. Initialize must run first to create the state table; AddState
 * or SwapState then fill it. ChangeState only records a request. Transitions happen only when
 * Update is called: it performs the Exit and Enter of a pending change before running the current
 * state's Update. LateUpdate, FixedUpdate and Interrupt just forward to the current state.
 * Terminate destroys the held states, and the machine then needs Initialize again.
 */
using UnityEngine;
using System.Collections.Generic;

public class ST_SOFSM<T_ID,T_TYPE> : ScriptableObject
{
	//============================================================.
	// メンバ変数.
	//============================================================.
	private T_TYPE	mThis			= default( T_TYPE );
	/// <summary>
	/// Holds each state created through AddState or SwapState, keyed by ID; Terminate destroys
	/// those still held.
	/// </summary>
	private StateDictionary	mStateMap		= null;
	private State	mCurrentState	= null;
	private State	mPreviousState	= null;
	/// <summary>
	/// Target of the next transition. Update compares it by reference with mCurrentState, so the
	/// two differ only while a change is pending.
	/// </summary>
	private State	mRequestState	= null;
	/// <summary>
	/// Makes Update re-run Exit and Enter even when the request is the current state.
	/// </summary>
	private bool	mIsForceChangeState	= false;

	//============================================================.
	// ステート定義クラス.
	//============================================================.
	public class State : ScriptableObject
	{
		private T_ID							mID;
		private ST_SOFSM<T_ID,T_TYPE>	mFSM;

		/// <summary>
		/// Called by CreateState right after the instance is made; it returns itself so the call
		/// can be chained and cast.
		/// </summary>
		public virtual State Initialize( T_ID iID, ST_SOFSM<T_ID,T_TYPE> iFSM )
		{
			mID	= iID;
			mFSM= iFSM;

			return this;
		}

		public virtual void Terminate()
		{
			mID		= default( T_ID );
			mFSM	= null;
		}

		public virtual void Enter()				{}
		public virtual void Update()			{}
		public virtual void LateUpdate()		{}
		public virtual void FixedUpdate()		{}
		public virtual void Exit()				{}
		public virtual int Interrupt( int iParameter )
		{
			return 0;
		}

		public T_ID GetID()		{ return mID; }
		public ST_SOFSM<T_ID,T_TYPE> GetFSM()
		{
			return mFSM;
		}

		public T_TYPE GetThis()
		{
			return mFSM.GetThis();
		}

		#region MonoBehaviour を継承したサブクラスのみインターフェースメッセージを実行するため、
		// ScriptableObject のサブクラスで呼ばれても何もしないようにしておく.
		private void OnEnable()
		{
			// HideAndDontSave keeps the instance out of the hierarchy and out of saved data, and
			// it is not unloaded with unused assets, so it lives until destroyed.
			hideFlags = HideFlags.HideAndDontSave;
		}

		private void OnDisable()
		{
		}

		private void OnDestroy()
		{
		}
		#endregion
	}

	//============================================================.
	// State Dictionary.
	// インスペクタで表示させるためにサブクラスにしておく.
	//============================================================.
	[System.Serializable]
	private class StateDictionary : Dictionary<T_ID, State>{}

	//============================================================.
	// 初期化処理.
	//============================================================.
	public ST_SOFSM<T_ID,T_TYPE> Initialize( T_TYPE iThis )
	{
		mThis = iThis;

		// Each call starts from an empty table with no current, previous or requested state.
		mStateMap		= new StateDictionary();
		mCurrentState	= null;
		mPreviousState	= null;
		mRequestState	= null;
		mIsForceChangeState	= false;

		return this;
	}

	//============================================================.
	// 終了処理.
	//============================================================.
	public void Terminate()
	{
		// Each state's references are cleared and its hidden ScriptableObject instance destroyed.
		foreach( State lState in mStateMap.Values )
		{
			lState.Terminate();
			Destroy( lState );
		}
		mStateMap.Clear();

		mThis			= default( T_TYPE );
		mStateMap		= null;
		mCurrentState	= null;
		mPreviousState	= null;
		mRequestState	= null;
	}

	//============================================================.
	// 指定のステートが作成済みかを判定する処理.
	//============================================================.
	public bool IsAvailableState( T_ID iStateID )
	{
		return mStateMap.ContainsKey( iStateID );
	}

	//============================================================.
	// ステート作成処理.
	//============================================================.
	public void AddState<T_STATE>( T_ID iStateID )
		where T_STATE : State
	{
		// Dictionary.Add throws if the ID is already present; SwapState is the way to replace a
		// state.
		mStateMap.Add( iStateID, CreateState<T_STATE>( iStateID, this ) );
	}

	//============================================================.
	// 指定のステートと作成済みのステートを Swap する処理.
	//============================================================.
	public void SwapState<T_STATE>( T_ID iStateID )
		where T_STATE : State
	{
		// With no state under the ID, this behaves like AddState.
		if( !mStateMap.ContainsKey( iStateID ) )
		{
			AddState<T_STATE>( iStateID );
			return;
		}

		// 作成済みのものと入れ替える.
		T_STATE	lState = CreateState<T_STATE>( iStateID, this );
		// The replaced state is destroyed at the end of the frame; it is not terminated, so a
		// current one can still run its Exit at the next Update.
		Destroy( mStateMap[ iStateID ] );
		mStateMap[ iStateID ] = lState;

		// 現在動作中のステートを入れ替えるなら、遷移リクエストを変更する.
		if( mCurrentState != null && IsEqualID( iStateID, mCurrentState.GetID() ) )
		{
			// Pointing the request at the new object makes it differ from mCurrentState, so the
			// next Update exits the old object and enters the replacement.
			mRequestState = lState;
		}
	}

	//============================================================.
	// 指定のステートを取得する処理.
	//============================================================.
	public State GetState( T_ID iStateID )
	{
		return IsAvailableState( iStateID ) ? mStateMap[ iStateID ] : null;
	}

	//============================================================.
	// ステート遷移処理.
	//============================================================.
	public bool ChangeState( T_ID iStateID, bool iIsForce )
	{
		// 現在実行中のものと同じステートならはじく.
		if( mCurrentState != null && !iIsForce && IsEqualID( iStateID, mCurrentState.GetID() ) )
			return false;

		// The ID must already have been added, because the dictionary indexer throws for an
		// unknown key. A forced request for the current ID makes the next Update exit and re-enter
		// that state.
		mRequestState = mStateMap[ iStateID ];
		mIsForceChangeState = iIsForce;

		return true;
	}

	//============================================================.
	// 現在実行中のステートIDを取得する処理.
	//============================================================.
	public T_ID GetCurrentState()
	{
		// default(T_ID) stands for no state, which can equal a real ID such as 0 for an int key.
		return ( mCurrentState != null ) ? mCurrentState.GetID() : default( T_ID );
	}

	//============================================================.
	// 直前に実行したステートIDを取得する処理.
	//============================================================.
	public T_ID GetPreviousState()
	{
		return ( mPreviousState != null ) ? mPreviousState.GetID() : default( T_ID );
	}

	//============================================================.
	// 実行要求しているステートIDを取得する処理.
	//============================================================.
	public T_ID GetRequestState()
	{
		return ( mRequestState != null ) ? mRequestState.GetID() : default( T_ID );
	}

	//============================================================.
	// FSM を所有しているインスタンスの参照を取得する処理.
	//============================================================.
	public T_TYPE GetThis()
	{
		return mThis;
	}

	//============================================================.
	// 更新処理.
	//============================================================.
	public void Update()
	{
		// Example: with current A and request B, this call runs Exit on A, sets previous to A and
		// current to B, runs Enter on B, then runs B's Update.
		if( mIsForceChangeState || mRequestState != mCurrentState )
		{
			// Cleared before Exit and Enter run, so a forced change re-enters only once. A request
			// made inside Exit is taken up by this same transition; one made inside Enter waits
			// for the next Update.
			mIsForceChangeState = false;

			// 古いステートを終了する.
			if( mCurrentState != null )
			{
				mCurrentState.Exit();
			}

			// ステートを遷移する.
			mPreviousState	= mCurrentState;
			mCurrentState   = mRequestState;

			// 新しいステートを開始する.
			if( mCurrentState != null )
			{
				mCurrentState.Enter();
			}
		}

		// 実行中のステートのアップデート処理を実行する.
		if( mCurrentState != null )
		{
			mCurrentState.Update();
		}
	}

	//============================================================.
	// LateUpdate.
	//============================================================.
	public void LateUpdate()
	{
		// LateUpdate 処理を実行する.
		if( mCurrentState != null )
		{
			mCurrentState.LateUpdate();
		}
	}

	//============================================================.
	// FixedUpdate.
	//============================================================.
	public void FixedUpdate()
	{
		// FixedUpdate 処理を実行する.
		if( mCurrentState != null )
		{
			mCurrentState.FixedUpdate();
		}
	}

	//============================================================.
	// 割り込み処理.
	//============================================================.
	public int Interrupt( int iParameter )
	{
		// ステート未設定なら処理はしない.
		if( mCurrentState == null )
			return 0;

		// Returns whatever the current state returns.
		return mCurrentState.Interrupt( iParameter );
	}

	#region MonoBehaviour を継承したサブクラスのみインターフェースメッセージを実行するため、
	// ScriptableObject のサブクラスで呼ばれても何もしないようにしておく.
	private void OnEnable()
	{
		hideFlags = HideFlags.HideAndDontSave;
	}

	private void OnDisable()
	{
	}

	private void OnDestroy()
	{
	}
	#endregion

	// Dictionary のキー同士を比較して、等しいかを調べる.
	private static bool IsEqualID( T_ID iValue0, T_ID iValue1 )
	{
		// T_ID is unconstrained, so == is unavailable; the default comparer compares enums, ints
		// and strings by value.
		return ( EqualityComparer<T_ID>.Default.Equals( iValue0, iValue1 ) );
	}

	// ステートを作成する.
	public static T_STATE CreateState<T_STATE>( T_ID iID, ST_SOFSM<T_ID, T_TYPE> iFSM )
		where T_STATE : State
	{
		// CreateInstance runs OnEnable, which sets the hide flags, before Initialize binds the ID
		// and machine. The as cast is back to the type just created.
		return ScriptableObject.CreateInstance<T_STATE>().Initialize( iID, iFSM ) as T_STATE;
	}
}

/*
 * Scene state machine kept as a component. Its scenes are ST_Scene components in its own
 * GameObject hierarchy, and it finds them by ID each time rather than storing them in a table.
 * ChangeScene records a request for an existing scene. UpdateScene must be called every frame: it
 * performs the Exit and Enter of a pending change, then runs the current scene's update. The other
 * per-frame hooks and Interrupt forward to the current scene. Initialize binds the owning
 * ST_SceneManager, which the scenes reach through GetThis.
 */
using UnityEngine;

public class ST_SceneFSM : MonoBehaviour
{
	//============================================================.
	// FSM を所有しているインスタンスの参照.
	//============================================================.
	private ST_SceneManager	mThis				= null;

	//============================================================.
	// シーン遷移管理用変数.
	//============================================================.
	private ST_Scene	mCurrentScene		= null;
	private ST_Scene	mPreviousScene		= null;
	private ST_Scene	mRequestScene		= null;
	private bool	mIsForceChangeScene	= false;

	//============================================================.
	// 初期化処理.
	//============================================================.
	public ST_SceneFSM Initialize( ST_SceneManager iThis )
	{
		mThis = iThis;

		mCurrentScene		= null;
		mPreviousScene		= null;
		mRequestScene		= null;
		mIsForceChangeScene	= false;

		return this;
	}

	//============================================================.
	// 終了処理.
	//============================================================.
	public void Terminate()
	{
		// Scenes are terminated, which clears their ID and machine, but their components stay.
		// GetScene can no longer find them by their old ID.
		ST_Scene[]	lSceneArray = GetComponentsInChildren<ST_Scene>();

		foreach( ST_Scene lScene in lSceneArray )
		{
			lScene.Terminate();
		}

		mThis			= null;
		mCurrentScene	= null;
		mPreviousScene	= null;
		mRequestScene	= null;
	}

	//============================================================.
	// シーンが作成済みかを判定する処理.
	//============================================================.
	public bool IsAvailableScene( string iSceneID )
	{
		return GetScene( iSceneID ) != null;
	}

	//============================================================.
	// シーン作成処理.
	//============================================================.
	public void AddScene<T_TYPE>( string iSceneID, Transform iSceneRoot )
		where T_TYPE : ST_Scene
	{
		// iSceneRoot must be inside this object's hierarchy, because GetScene searches only there.
		// A second scene with an ID already in use is added as well, and GetScene then returns
		// whichever comes first in its search.
		ST_Scene	lScene = iSceneRoot.gameObject.AddComponent<T_TYPE>();
		lScene.Initialize( iSceneID, this );
	}

	//============================================================.
	// 指定のシーンと作成済みのシーンを Swap する処理.
	//============================================================.
	public void SwapScene<T_TYPE>( string iSceneID, Transform iSceneRoot )
		where T_TYPE : ST_Scene
	{
		ST_Scene	lOldScene = GetScene( iSceneID );
		if( lOldScene == null )
		{
			AddScene<T_TYPE>( iSceneID, iSceneRoot );
			return;
		}

		// 作成済みのものと入れ替える.
		ST_Scene	lScene = iSceneRoot.gameObject.AddComponent<T_TYPE>();
		// The old component is terminated (its ID cleared, so GetScene finds only the new one) and
		// destroyed.
		lScene.Initialize( iSceneID, this );

		// 現在動作中のシーンを入れ替えるなら、遷移リクエストを変更する.
		if( mCurrentScene != null && iSceneID == mCurrentScene.GetID() )
		{
			// Redirecting the request makes it differ from mCurrentScene, so the next UpdateScene
			// exits the old component and enters the new one.
			mRequestScene = lScene;
		}
		lOldScene.Terminate();
		Destroy( lOldScene );
	}

	//============================================================.
	// 指定のシーンを取得する処理.
	//============================================================.
	public ST_Scene GetScene( string iSceneID )
	{
		// Every call does a linear search over the active ST_Scene components on this object and
		// its children. The first match wins, and a null ID matches scenes whose ID has been
		// cleared.
		ST_Scene[]	lSceneArray	= GetComponentsInChildren<ST_Scene>();

		foreach( ST_Scene lScene in lSceneArray )
		{
			if( iSceneID == lScene.GetID() )
				return lScene;
		}

		return null;
	}

	//============================================================.
	// シーン遷移要求処理.
	//============================================================.
	public bool ChangeScene( string iSceneID, bool iIsForce )
	{
		// 現在実行中のものと同じシーンならはじく.
		if( mCurrentScene != null && !iIsForce && iSceneID == mCurrentScene.GetID() )
			return false;

		// An unknown ID is refused, so the current scene keeps running.
		ST_Scene	lScene = GetScene( iSceneID );
		if( lScene == null )
			return false;

		// A forced request for the current ID passes the check above and makes the next
		// UpdateScene exit and re-enter that scene.
		mRequestScene = lScene;
		mIsForceChangeScene = iIsForce;

		return true;
	}

	//============================================================.
	// 現在実行中のシーンIDを取得する処理.
	//============================================================.
	public string GetCurrentScene()
	{
		// null when no scene is current.
		return ( mCurrentScene != null ) ? mCurrentScene.GetID() : null;
	}

	//============================================================.
	// 直前に実行したシーンIDを取得する処理.
	//============================================================.
	public string GetPreviousScene()
	{
		return ( mPreviousScene != null ) ? mPreviousScene.GetID() : null;
	}

	//============================================================.
	// 実行要求しているシーンIDを取得する処理.
	//============================================================.
	public string GetRequestScene()
	{
		return ( mRequestScene != null ) ? mRequestScene.GetID() : null;
	}

	//============================================================.
	// FSM を所有しているインスタンスの参照を取得する処理.
	//============================================================.
	public ST_SceneManager GetThis()
	{
		return mThis;
	}

	//============================================================.
	// 更新処理.
	//============================================================.
	public void UpdateScene()
	{
		// Example: with current "Title" and request "Game", this call runs Exit on Title and sets
		// previous to Title and current to Game. Enter then starts Game's initialize coroutine,
		// and Game's UpdateScene runs in this same call, before that coroutine has passed its
		// first yield.
		if( mIsForceChangeScene || mRequestScene != mCurrentScene )
		{
			// Cleared before Exit and Enter, so a forced change re-enters only once.
			mIsForceChangeScene = false;

			// 古いシーンを終了する.
			if( mCurrentScene != null )
			{
				mCurrentScene.Exit();
			}

			// シーンを遷移する.
			mPreviousScene	= mCurrentScene;
			mCurrentScene   = mRequestScene;

			// 新しいシーンを開始する.
			if( mCurrentScene != null )
			{
				mCurrentScene.Enter();
			}
		}

		// 実行中のシーンのアップデート処理を実行する.
		if( mCurrentScene != null )
		{
			mCurrentScene.UpdateScene();
		}
	}

	//============================================================.
	// LateUpdateScene 処理.
	//============================================================.
	public void LateUpdateScene()
	{
		// LateUpdateScene 処理を実行する.
		if( mCurrentScene != null )
		{
			mCurrentScene.LateUpdateScene();
		}
	}

	//============================================================.
	// FixedUpdateScene 処理.
	//============================================================.
	public void FixedUpdateScene()
	{
		// FixedUpdateScene 処理を実行する.
		if( mCurrentScene != null )
		{
			mCurrentScene.FixedUpdateScene();
		}
	}

	//============================================================.
	// 割り込み処理.
	//============================================================.
	public int Interrupt( int iParameter )
	{
		// With no current scene, nothing is forwarded and 0 is returned.
		if( mCurrentScene == null )
			return 0;

		return mCurrentScene.Interrupt( iParameter );
	}
}

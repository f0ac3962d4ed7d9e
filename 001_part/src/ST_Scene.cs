/*
 * Base component for one scene run by ST_SceneFSM. A scene is identified by a string ID and
 * reaches the ST_SceneManager through its machine. Entering starts a coroutine on the manager that
 * runs the overridable SceneInitialize and then calls SceneStart. Leaving is driven by Interrupt:
 * its loading-start code runs SceneTerminate, then the manager's DestroyScene for this ID, then
 * SceneFinish. Subclasses override the initialize and terminate coroutines, the per-frame hooks
 * and Interrupt.
 */
using UnityEngine;
using System.Collections;

public class ST_Scene : MonoBehaviour
{
	//============================================================.
	// 割り込み処理シーケンス.
	//============================================================.
	public const int	INTERRUPT_FADE_OUT_START	= 1;
	public const int	INTERRUPT_FADE_OUT_FINISH	= 2;
	public const int	INTERRUPT_LOADING_START		= 3;
	public const int	INTERRUPT_LOADING_FINISH	= 4;
	public const int	INTERRUPT_FADE_IN_START		= 5;
	public const int	INTERRUPT_FADE_IN_FINISH	= 6;

	//============================================================.
	// メンバ変数.
	//============================================================.
	private string		mID		= null;
	private ST_SceneFSM	mFSM	= null;

	//============================================================.
	// シーンIDを取得する処理.
	//============================================================.
	public string GetID()
	{
		return mID;
	}

	//============================================================.
	// FSM を取得する処理.
	//============================================================.
	public ST_SceneFSM GetFSM()
	{
		return mFSM;
	}

	//============================================================.
	// FSM を所有しているインスタンスの参照を取得する処理.
	//============================================================.
	public ST_SceneManager GetThis()
	{
		// Needs Initialize to have run; after Terminate the machine is null and this call throws.
		return mFSM.GetThis();
	}

	//============================================================.
	// 初期化処理.
	//============================================================.
	public virtual ST_Scene Initialize( string iID, ST_SceneFSM iFSM )
	{
		mID		= iID;
		mFSM	= iFSM;

		return this;
	}

	//============================================================.
	// 終了処理.
	//============================================================.
	public virtual void Terminate()
	{
		mID		= null;
		mFSM	= null;
	}

	//============================================================.
	// シーン初期化コルーチン.
	//============================================================.
	protected virtual IEnumerator SceneInitialize()
	{
		// The base version only logs and waits one frame. Overrides may yield for as long as setup
		// takes, which delays SceneStart.
		ST_Debug.LogDebug( "Initialize scene is {0}", GetID() );
		yield return null;
	}

	//============================================================.
	// シーン終了コルーチン.
	//============================================================.
	protected virtual IEnumerator SceneTerminate()
	{
		ST_Debug.LogDebug( "Terminate scene is {0}", GetID() );
		yield return null;
	}

	//============================================================.
	// 入場処理.
	//============================================================.
	public void Enter()
	{
		ST_Debug.LogDebug( "Enter scene is {0}", GetID() );

		// The coroutine runs on the manager, not on this component, so Enter returns at once and
		// SceneStart comes later.
		GetThis().StartCoroutine( EnterProcess() );
	}

	//============================================================.
	// SceneUpdate 処理.
	//============================================================.
	public virtual void UpdateScene()
	{
	}

	//============================================================.
	// SceneLateUpdate 処理.
	//============================================================.
	public virtual void LateUpdateScene()
	{
	}

	//============================================================.
	// SceneFixedUpdate 処理.
	//============================================================.
	public virtual void FixedUpdateScene()
	{
	}

	//============================================================.
	// 退場処理.
	//============================================================.
	public void Exit()
	{
		// Only logs: teardown starts from Interrupt, not from leaving the state.
		ST_Debug.LogDebug( "Exit scene is {0}", GetID() );
	}

	//============================================================.
	// シーン初期化コルーチン呼出.
	//============================================================.
	public IEnumerator EnterProcess()
	{
		// Yielding the started coroutine waits until SceneInitialize has finished.
		yield return GetThis().StartCoroutine( SceneInitialize() );

		// シーン初期化が完了したが、ってとこで呼ばれるのが望ましい.
		GetThis().SceneStart();
	}

	//============================================================.
	// シーン終了コルーチン.
	//============================================================.
	private IEnumerator ExitProcess()
	{
		yield return GetThis().StartCoroutine( SceneTerminate() );

		// Runs after SceneTerminate completes, and SceneFinish runs only after DestroyScene's
		// coroutine completes.
		yield return GetThis().StartCoroutine( GetThis().DestroyScene( GetID() ) );

		// シーン終了が完了したが、ってとこで呼ばれるのが望ましい.
		GetThis().SceneFinish();
	}

	//============================================================.
	// 割り込み処理.
	// シーンの入れ替えとかで、ロード画面あとで特定の処理を
	// やらせたいときに使用する.
	//============================================================.
	public virtual int Interrupt( int iParameter )
	{
		ST_Debug.LogDebug( "Interrupt ({0}) scene is {1}", iParameter, GetID() );

		if( iParameter == INTERRUPT_LOADING_START )
		{
			// Starts the exit sequence on the manager and returns without waiting for it.
			GetThis().StartCoroutine( ExitProcess() );
		}

		// Every parameter, including the loading start, gets INTERRUPT_FADE_OUT_START (1) back.
		return INTERRUPT_FADE_OUT_START;
	}
}

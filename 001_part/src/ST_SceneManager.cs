/*
 * Finds or adds the ST_SceneFSM on its own object in Awake and initializes it with this manager.
 * It then passes Unity's Update, LateUpdate and FixedUpdate on to it every frame. A change while a
 * scene runs happens in two steps: ChangeScene stores the target id and queues the fade-out and
 * loading interrupts, and SceneFinish later takes that id and hands it to the FSM. SceneStart
 * queues the loading-finish and fade-in interrupts once a scene has set itself up.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Owns the scene FSM and drives it every frame; a scene change tears the current scene down
/// (interrupts, SceneTerminate, DestroyScene) and enters the next one on SceneFinish.
/// </summary>
public class ST_SceneManager : MonoBehaviour
{
	private ST_SceneFSM	mFSM			= null;
	/// <summary>
	/// Set only between ChangeScene and SceneFinish; null the rest of the time.
	/// </summary>
	private string		mNextSceneID	= null;

	//============================================================.
	// FSM を取得する処理.
	//============================================================.
	public ST_SceneFSM GetFSM()
	{
		return mFSM;
	}

	//============================================================.
	// シーン遷移処理. 実行中のシーンがあれば、その終了後に遷移する.
	//============================================================.
	public void ChangeScene( string iSceneID )
	{
		// With no scene running there is nothing to fade out or tear down, so the FSM changes at
		// once and no id is stored.
		if( mFSM.GetCurrentScene() == null )
		{
			mFSM.ChangeScene( iSceneID, false );
			return;
		}

		// Stored for SceneFinish. A second ChangeScene before then replaces the target, and its
		// interrupts are queued again.
		mNextSceneID = iSceneID;
		mFSM.Interrupt( ST_Scene.INTERRUPT_FADE_OUT_START );
		mFSM.Interrupt( ST_Scene.INTERRUPT_FADE_OUT_FINISH );
		mFSM.Interrupt( ST_Scene.INTERRUPT_LOADING_START );
	}

	//============================================================.
	// シーン初期化完了 (ST_Scene.EnterProcess より).
	//============================================================.
	public void SceneStart()
	{
		mFSM.Interrupt( ST_Scene.INTERRUPT_LOADING_FINISH );
		mFSM.Interrupt( ST_Scene.INTERRUPT_FADE_IN_START );
		mFSM.Interrupt( ST_Scene.INTERRUPT_FADE_IN_FINISH );
	}

	//============================================================.
	// シーン終了完了 (ST_Scene.ExitProcess より). 次のシーンへ遷移する.
	//============================================================.
	public void SceneFinish()
	{
		// The field is cleared before the FSM call, so a ChangeScene made during that call keeps
		// its new id. With nothing pending, null is passed on.
		string	lNextSceneID = mNextSceneID;
		mNextSceneID = null;

		mFSM.ChangeScene( lNextSceneID, true );
	}

	//============================================================.
	// シーンのオブジェクトを破棄するコルーチン.
	//============================================================.
	public IEnumerator DestroyScene( string iSceneID )
	{
		// An id the FSM doesn't know is skipped, but the coroutine still yields one frame.
		ST_Scene	lScene = mFSM.GetScene( iSceneID );
		if( lScene != null )
		{
			Destroy( lScene.gameObject );
		}

		// 破棄はフレームの最後に行われる.
		yield return null;
	}

	private void Awake()
	{
		// An existing FSM component is reused, otherwise one is added. It is initialized in Awake
		// so it has its manager before the first Update.
		mFSM = GetComponent<ST_SceneFSM>();
		if( mFSM == null )
		{
			mFSM = gameObject.AddComponent<ST_SceneFSM>();
		}

		mFSM.Initialize( this );
	}

	private void Update()
	{
		mFSM.UpdateScene();
	}

	private void LateUpdate()
	{
		mFSM.LateUpdateScene();
	}

	private void FixedUpdate()
	{
		mFSM.FixedUpdateScene();
	}
}

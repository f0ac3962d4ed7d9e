//----------------------------------------------------------------------------
// @file   ST_FlickRotation.cs
//----------------------------------------------------------------------------
// @brief  UnityEngineクラスのファイル
//----------------------------------------------------------------------------

using UnityEngine;


/// <summary>
/// ドラッグによる回転を行うためのクラス
/// </summary>
public class ST_FlickRotation : MonoBehaviour
{
	//==========================================================================
	// public struct 宣言
	//==========================================================================


	/// <summary>
	/// 軸
	/// </summary>
	public enum Axis
	{
		/// <summary>
		/// ALL turns the object around two axes: vertical drag pitches it and horizontal drag yaws
		/// it.
		/// </summary>
		ALL,
		Y,
	}


	//==========================================================================
	// public 変数宣言
	//==========================================================================


	/// <summary>
	/// ドラッグによる回転を有効化するか
	/// </summary>
	public bool Enable = true;


	/// <summary>
	/// 速度
	/// </summary>
	public float Speed = 0.5f;


	/// <summary>
	/// 減衰率
	/// </summary>
	public float DecayRate = 0.95f;


	/// <summary>
	/// サンプリング数
	/// </summary>
	public int SamplingFrame = 8;


	/// <summary>
	/// 回転を適用する軸
	/// </summary>
	public Axis RotationAxis;


	//==========================================================================
	// private 変数宣言
	//==========================================================================


	/// <summary>
	/// TransformコンポーネントのCache
	/// </summary>
	private Transform mTransform;


	/// <summary>
	/// 速度
	/// </summary>
	private Vector2 mVelocity;


	/// <summary>
	/// サンプリング
	/// </summary>
	private Vector2[] mSamples;


	/// <summary>
	/// サンプリングの添え字
	/// </summary>
	private int mSampleIndex;


	//==========================================================================
	// public 型の関数
	//==========================================================================


	/// <summary>
	/// 回転を止める
	/// </summary>
	public void Stop()
	{
		// Zeroing the velocity makes the rotation block in Update skip, because it only runs while
		// sqrMagnitude is non-zero.
		mVelocity = Vector2.zero;
		InitializeSamples();
	}


	//==========================================================================
	// private 型の関数
	//==========================================================================


	/// <summary>
	/// サンプリング数の変更を反映する
	/// </summary>
	private void CheckChangeSamplingFrame()
	{
		// サンプリング数は最低でも1
		SamplingFrame = Mathf.Max(SamplingFrame, 1);

		// This check runs every frame, so a new SamplingFrame value set in the inspector
		// reallocates the buffer and drops the samples gathered so far.
		if(mSamples == null || mSamples.Length != SamplingFrame)
		{
			// サンプリング数が変更された
			mSamples = new Vector2[SamplingFrame];
			InitializeSamples();
		}
	}


	/// <summary>
	/// サンプリング情報をクリアする
	/// </summary>
	private void InitializeSamples()
	{
		// The buffer must already exist here, which is why Awake calls CheckChangeSamplingFrame
		// before anything else can clear it.
		for(int i = 0; i < mSamples.Length; ++i)
		{
			mSamples[i] = Vector2.zero;
		}

		mSampleIndex = 0;
	}


	/// <summary>
	/// サンプリングを行う
	/// @return サンプリングを行ったらtrue
	/// </summary>
	private bool Sampling()
	{
		ST_InputManager.Touch sTouch;

		// タッチ情報を取得
		if(!ST_Singleton<ST_InputManager>.GetInstance().GetTouch(out sTouch))
		{
			// タッチしていないのでサンプリング対象外
			return false;
		}

		// マルチタッチはサンプリング対象外
		if(Input.touchCount > 1)
		{
			// When the sample is skipped, Update keeps the last velocity, so the spin simply keeps
			// decaying.
			return false;
		}

		// A new touch clears the buffer so moves from the previous drag do not feed the new one.
		if(sTouch.Phase == TouchPhase.Began)
		{
			// サンプリング情報のクリア
			InitializeSamples();
		}
		else
		{
			// If either axis of the move has the opposite sign to the current velocity, every
			// sample is cleared so the fastest-sample pick follows the new direction at once.
			Vector2 sMove = sTouch.DeltaPosition;

			// 方向転換したとき直ぐに反応するようサンプルをクリアする
			if(
				(sMove.x > 0 && mVelocity.x < 0) ||
				(sMove.x < 0 && mVelocity.x > 0) ||
				(sMove.y > 0 && mVelocity.y < 0) ||
				(sMove.y < 0 && mVelocity.y > 0)
			  )
			{
				InitializeSamples();
			}

			mSamples[mSampleIndex] = sMove;

			// The buffer is a ring: with SamplingFrame 8 the index wraps from 7 to 0, so it holds
			// the last 8 moves.
			if(++mSampleIndex >= SamplingFrame)
			{
				mSampleIndex = 0;
			}
		}

		// True is also returned on Began, so Update rebuilds velocity from the cleared buffer as
		// zero and the spin stops as soon as the finger touches down.
		return true;
	}


	/// <summary>
	/// 初期化
	/// </summary>
	private void Awake()
	{
		mTransform      = null;
		mVelocity       = Vector2.zero;
		mSamples        = null;
		mSampleIndex    = 0;

		CheckChangeSamplingFrame();
	}


	/// <summary>
	/// 初期化
	/// </summary>
	private void Start()
	{
		mTransform = transform;
	}


	/// <summary>
	/// 更新
	/// </summary>
	private void Update()
	{
		CheckChangeSamplingFrame();

		if(Enable)
		{
			if(Sampling())
			{
				// サンプリングの中から速度が最速のものを選び出す
				mVelocity = Vector2.zero;

				// The velocity is the largest sample, not an average: from (3,0) and (-1,5) it
				// takes (-1,5), because 26 > 9.
				for(int i = 0; i < mSamples.Length; ++i)
				{
					if(mSamples[i].sqrMagnitude > mVelocity.sqrMagnitude)
					{
						mVelocity = mSamples[i];
					}
				}
			}
		}
		else
		{
			// Disabling clears the samples but leaves mVelocity, so any current spin still winds
			// down.
			InitializeSamples();
		}

		if(mVelocity.sqrMagnitude != 0)
		{
			Quaternion rotation = mTransform.localRotation;

			// 回転を適用する軸に応じて計算を変える
			switch(RotationAxis)
			{
				case Axis.ALL:
					// The Euler rotation is multiplied on the left, so it turns around the
					// parent's axes, and a rightward drag (x > 0) gives a negative yaw.
					rotation = (Quaternion.Euler(mVelocity.y * Speed, -mVelocity.x * Speed, 0) * rotation);
				break;

				case Axis.Y:
					rotation = (Quaternion.Euler(0, -mVelocity.x * Speed, 0) * rotation);
				break;
			}

			mTransform.localRotation = rotation;

			// The decay is applied once per frame with no time scaling: at 0.95 a velocity of 10
			// becomes 9.5 and then 9.025.
			mVelocity *= DecayRate;
		}
	}
}

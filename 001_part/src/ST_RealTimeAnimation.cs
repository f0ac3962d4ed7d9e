/// <summary>
/// ST_RealTimeAnimation
///		リアルタイムアニメーションクラス
/// </summary>
[UnityEngine.AddComponentMenu("ST Framework/Utilities/Real Time Animation")]
public class ST_RealTimeAnimation : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// 更新コールバック.
	/// </summary>
	private void	Update ( )
	{
		// Each enabled state advances by the real delta times its speed: 0.02 at speed 0.5 adds
		// 0.01 seconds.
		float	zRealDeltaTime = ST_Time.GetInstance().GetRealDeltaTime();

		//	アニメーションは時間更新を行う.
		UnityEngine.Animation	zAnimation = this.GetComponent<UnityEngine.Animation>();
		// Needs an Animation on this same object. Without one, the foreach over null throws every
		// frame.
		foreach (UnityEngine.AnimationState zAnimationState in zAnimation)
		{
			if(zAnimationState.enabled)
			{
				zAnimationState.time += (zRealDeltaTime * zAnimationState.speed);
			}
		}
	}
}

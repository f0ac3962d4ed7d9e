/// <summary>
/// ST_OneShot
///		ワンショットオブジェクトクラス
/// </summary>
[UnityEngine.AddComponentMenu("ST Framework/Utilities/One Shot")]
public class ST_OneShot : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Animation whose playback keeps this object alive. Awake replaces it with the linked clone's
	/// Animation when an ST_ObjectLinker is present, and it may be null, in which case only
	/// particles count.
	/// </summary>
	private UnityEngine.Animation	mAnimation;


	/// <summary>
	/// 更新コールバック.
	/// </summary>
	private void	Update ( )
	{
		bool	zIsPlaying = false;

		if(mAnimation != null && mAnimation.isPlaying)
		{
			zIsPlaying = true;
		}

		if(!zIsPlaying)
		{
			UnityEngine.ParticleSystem[] zParticleSystems = this.GetComponentsInChildren<UnityEngine.ParticleSystem>();
			foreach(UnityEngine.ParticleSystem zParticleSystem in zParticleSystems)
			{
				// A system still counts while live particles remain after emission stops, so
				// trailing particles finish before the object is destroyed.
				if(zParticleSystem.isPlaying || zParticleSystem.particleCount > 0)
				{
					zIsPlaying = true;
					break;
				}
			}
		}

		if(zIsPlaying)
		{
			return;
		}

		//	自分を削除する.
		UnityEngine.Object.Destroy(this.gameObject);
	}

	/// <summary>
	/// 開始コールバック.
	/// </summary>
	private void	Awake ( )
	{
		// アニメーションコンポーネントを所得する
		this.mAnimation = this.animation;


		// ObjectLinkerコンポーネントが付けられていたら、オブジェクトを生成する.
		ST_ObjectLinker	zObjectLinker = this.GetComponent<ST_ObjectLinker>();
		if(zObjectLinker != null)
		{
			// Relies on the linker's Object being set, since Create returns null otherwise. The
			// clone is parented here, so its particle systems are found in Update.
			mAnimation = zObjectLinker.Create().GetComponent<UnityEngine.Animation>();
		}
	}
}

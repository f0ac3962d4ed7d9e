/*
 * Tracks the base camp's hit points, drives its HP gauge and idle/attacked animation, and grants
 * timed invulnerability through Invoke callbacks that share one end timer and one effect object.
 * Damage is the main entry point: it plays feedback, raises a one-time low-HP warning, and, when
 * HP drops below zero, replaces the camp with a temporary clone that is blown apart by the game
 * manager's exploder before GameOver is called.
 */
using UnityEngine;

public class BaseCamp : MonoBehaviour
{
	public int maxHp = 200;

	private int curHp = 200;

	public UISlider hpGuageBar;

	private bool bNodamage = false;

	private GameObject invincbleEffect;

	public Animation himeAnimation;

	/// <summary>
	/// Buzzer sets these three fields; no other shown code reads them.
	/// </summary>
	bool bBuzzer = false;
	int buzzerCount = 0;
	float curTime = 0f;

	void Start()
	{
		curHp = maxHp;
	}
	
	void Update()
	{
		// Any clip other than "Attacked" is crossfaded back to "Idle" every frame, so a hit
		// reaction plays once and then settles.
		if(!himeAnimation.IsPlaying("Attacked"))
		{
			himeAnimation.CrossFade("Idle");
		}
	}

	public void Reset()
	{
		curHp = maxHp;
		hpGuageBar.value = 1.0f;
		bNodamage = true;

		// Gives five seconds of invulnerability after a reset; the same callback that clears it
		// also removes any invincibility effect.
		Invoke ("InvokeNodamageReset", 5.0f);
	}

	void InvokeNodamageReset()
	{
		bNodamage = false;
		if(invincbleEffect != null)
		{
			Destroy(invincbleEffect);
		}
	}

	public void ForceNoDamage()
	{
		bNodamage = true;
	}

	/// <summary>
	/// Unlike the parameterless overload, this one schedules its own end and shows an effect above
	/// the camp.
	/// </summary>
	public void ForceNoDamage(float _time)
	{
		bNodamage = true;

		// An earlier end timer and effect are replaced by this grant's.
		if(invincbleEffect != null)
		{
			Destroy(invincbleEffect);
		}
		CancelInvoke("InvokeNodamageReset");
		invincbleEffect = MonoSingleton<EffectManager>.instance.PlayEffect (EffectManager.EFFECT_INDEX.EFFECT_INVINCIBLE, transform.position + Vector3.up * 10.0f);

		Invoke ("InvokeNodamageReset", _time);
	}

	public void Damage(int damage)
	{
		// Once HP is negative the camp is already destroyed and later hits are ignored; at exactly
		// 0 it still takes damage.
		if(bNodamage || curHp < 0)
			return;

		iTween.Stop(gameObject);

		MonoSingleton<GameManager>.instance.BaseCampIconShake();
		
		Debug.Log("basecamp damage");
		
		MonoSingleton<SoundManager>.instance.PlaySE (SoundManager.SE_SOUND_TYPE.SE_HIME_DAMAGE);
		
		int preHp = curHp;
		curHp -= damage;

		// The warning fires only when a hit crosses 30%: with maxHp 200 the limit is 60, so 70 to
		// 50 triggers it, but a hit starting at exactly 60 does not.
		if(curHp < maxHp * 0.3f && preHp > maxHp * 0.3f)
		{
			MonoSingleton<SoundManager>.instance.PlaySE (SoundManager.SE_SOUND_TYPE.SE_ALERT);
			MonoSingleton<GameManager>.instance.ShowWarringSprite();
		}

		
		if(curHp < 0)
		{
			// The tween is removed before cloning so the copy does not inherit the shake.
			if(GetComponent<iTween>() != null)
				Destroy(GetComponent<iTween>());
			GameObject newHime = (GameObject)Instantiate(gameObject, transform.position, transform.rotation);

			
			if(newHime.GetComponent<iTween>() != null)
			{
				iTween.Stop(newHime);
				Destroy(newHime.GetComponent<iTween>());
			}
			// The clone removes itself two seconds later, leaving time for the explosion to play
			// out.
			newHime.GetComponent<BaseCamp>().InvokeDestoryObject();
			newHime.tag = "Exploder";

			// The character is detached and given physics so it falls free instead of being split
			// with the rest.
			Transform hime = newHime.transform.FindChild("CH_hime");
			hime.parent = null;
			hime.gameObject.AddComponent<Rigidbody>();

			MonoSingleton<GameManager>.instance.exploder.gameObject.SetActive(true);
			
			MonoSingleton<GameManager>.instance.exploder.gameObject.transform.position = ExploderUtils.GetCentroid(newHime);
			
			gameObject.SetActive(false);

			MonoSingleton<GameManager>.instance.exploder.Force = 60.0f;

			MonoSingleton<GameManager>.instance.exploder.Explode();

			MonoSingleton<SoundManager>.instance.PlaySE (SoundManager.SE_SOUND_TYPE.SE_HIME_DAMAGE);
			MonoSingleton<SoundManager>.instance.PlaySE (SoundManager.SE_SOUND_TYPE.SE_BROKEN_OBJECT);

			himeAnimation.CrossFade("Down");
			
			MonoSingleton<GameManager>.instance.GameOver();
		}
		else
		{
			himeAnimation.CrossFade("Attacked");

			float magnitude = 0.5f;
			iTween.ShakePosition(this.gameObject, new Vector3(1.0f, 0.0f, 1.0f) * magnitude , 0.1f);
		}
		
		hpGuageBar.value = curHp / (float)maxHp;
	}

	public void InvokeDestoryObject()
	{
		Invoke ("InvokeDestroy", 2.0f);
	}

	void InvokeDestroy()
	{
		Destroy(this.gameObject);
	}

	public float GetHpRemainRate()
	{
		return curHp / (float)maxHp;
	}

	public int GetHp()
	{
		return curHp;
	}

	private void Buzzer()
	{
		if(bBuzzer == true) return;

		bBuzzer = true;
		curTime = 0f;
		buzzerCount = 0;
	}
}

using UnityEngine;

/// <summary>
/// Offered at game over: continue pays continuePrice and revives the base camp and the hero, give
/// up ends the run.
/// </summary>
public class ContinuePanel : MonoBehaviour {
	public int continuePrice = 500;

	public UILabel priceLabel;
	public UILabel coinLabel;
	public UIButton continueButton;
	public UIButton giveUpButton;

	void Start() {
		EventDelegate.Set(continueButton.onClick, OnContinue);
		EventDelegate.Set(giveUpButton.onClick, OnGiveUp);
	}

	public void ShowPanel() {
		priceLabel.text = string.Format("{0:N0}", continuePrice);
		coinLabel.text = string.Format("{0:N0}", MonoSingleton<UserInfoManager>.instance.GetUserCoin());
		gameObject.SetActive(true);
		MonoSingleton<SoundManager>.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_POPUP);
	}

	// GameManager pays the price, restores the time scale and resets the base camp and the hero.
	void OnContinue() {
		gameObject.SetActive(false);
		MonoSingleton<SoundManager>.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_CONTINUE);
		MonoSingleton<GameManager>.instance.ContinueStart();
	}

	void OnGiveUp() {
		gameObject.SetActive(false);
		Time.timeScale = 1.0f;
		MonoSingleton<GameManager>.instance.GameGiveUp();
	}
}

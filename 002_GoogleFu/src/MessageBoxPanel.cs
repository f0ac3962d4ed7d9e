using UnityEngine;

/// <summary>
/// One message box made by UiPanelManager: shows the text with OK or YES/NO, sends the answer by
/// name to the receiver with a bool and then deactivates itself, which UiPanelManager takes as closed.
/// No timed waits, so it works while Time.timeScale is 0.
/// </summary>
public class MessageBoxPanel : MonoBehaviour {

	public enum MESSAGEBOX_TYPE
	{
		OK = 0,
		YESNO = 1,
	}

	public UILabel textLabel;
	public UIButton okButton;
	public UIButton yesButton;
	public UIButton noButton;

	MessageBoxData data;

	void Awake()
	{
		EventDelegate.Add(okButton.onClick, OnOK);
		EventDelegate.Add(yesButton.onClick, OnYes);
		EventDelegate.Add(noButton.onClick, OnNo);
	}

	public void ShowMessageBox(MessageBoxData _data)
	{
		data = _data;
		textLabel.text = data.text;
		okButton.gameObject.SetActive(data.type == MESSAGEBOX_TYPE.OK);
		yesButton.gameObject.SetActive(data.type == MESSAGEBOX_TYPE.YESNO);
		noButton.gameObject.SetActive(data.type == MESSAGEBOX_TYPE.YESNO);
		gameObject.SetActive(true);
	}

	void OnOK()  { Answer(true); }
	void OnYes() { Answer(true); }
	void OnNo()  { Answer(false); }

	void Answer(bool bYes)
	{
		gameObject.SetActive(false);
		if(data.receiveObject != null)
			data.receiveObject.SendMessage(data.callbackFuncName, bYes);
	}
}

/*
 * Queues message boxes and shows them one at a time. MessageBox pushes a MessageBoxData. When no
 * box is on screen, Update pops one, instantiates the prefab under the "FrontCamera" object (or
 * "Camera" if that is absent) and passes it the data. A box counts as closed once its object is
 * deactivated; Update then destroys it and clears the reference so the next one can appear.
 * Because storage is a Stack, waiting boxes appear newest first. ShowStorePanel creates the store
 * panel once and returns the same object while it exists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UiPanelManager : MonoSingleton<UiPanelManager> {
	public GameObject messageboxPanelPrefab;
	public GameObject storePanelPrefab;

	GameObject messagePanel;
	GameObject storePanel;

	Stack<MessageBoxData> messageboxDataList;
	
	public override void Init() {
		base.Init();
		messageboxDataList = new Stack<MessageBoxData>();
	}

	// Use this for initialization
	void Start () {

	}

	void Update () {
		// Guards against frames that run before Init has created the stack.
		if(messageboxDataList == null)
			return;

		//check message box close
		if(messagePanel != null) {
			// Deactivation marks a box as finished, so it is destroyed here and its slot is freed
			// in the same frame.
			if(!messagePanel.activeSelf) {
				Destroy(messagePanel);
				messagePanel = null;
			}
		}
		//check stack and show messagebox
		if(messageboxDataList.Count > 0 && messagePanel == null) {
			MessageBoxData data = messageboxDataList.Pop();

			// Falls back to "Camera" when a scene has no "FrontCamera" object.
			GameObject cameraTarget = GameObject.Find("FrontCamera");
			if(cameraTarget == null)
				cameraTarget = GameObject.Find("Camera");

			messagePanel = Instantiate(messageboxPanelPrefab) as GameObject;
			messagePanel.transform.parent = cameraTarget.transform;
			// Reset after parenting so the panel sits at the camera's origin at unit scale.
			messagePanel.transform.localScale = Vector3.one;
			messagePanel.transform.localPosition = Vector3.zero;

			messagePanel.GetComponent<MessageBoxPanel>().ShowMessageBox(data);
		}
	}

	/// <summary>
	/// The callback name defaults to "OnMessageBox", the method TutorialManager defines to receive
	/// the reply. The receiver defaults to null.
	/// </summary>
	public void MessageBox(string text, GameObject _receiveObject = null, MessageBoxPanel.MESSAGEBOX_TYPE _type = MessageBoxPanel.MESSAGEBOX_TYPE.OK, string _callbackFuncName = "OnMessageBox") {
		//put stack
		messageboxDataList.Push( new MessageBoxData(text, _receiveObject, _type, _callbackFuncName) );
	}

	public GameObject ShowStorePanel() {
		// While the store panel exists, repeated calls return it without playing the popup sound
		// again.
		if(storePanel != null)
			return storePanel;
		
		MonoSingleton<SoundManager>.instance.PlaySE(SoundManager.SE_SOUND_TYPE.SE_POPUP);

		storePanel = Instantiate(storePanelPrefab) as GameObject;
		
		GameObject cameraTarget = GameObject.Find("FrontCamera");
		if(cameraTarget == null)
			cameraTarget = GameObject.Find("Camera");
		
		storePanel.transform.parent = cameraTarget.transform;
		storePanel.transform.localScale = Vector3.one;
		storePanel.transform.localPosition = Vector3.zero;

		return storePanel;
	}
}

/// <summary>
/// Plain holder for one queued box; its defaults match those of UiPanelManager.MessageBox.
/// </summary>
public class MessageBoxData {
	public string text;
	public GameObject receiveObject;
	public MessageBoxPanel.MESSAGEBOX_TYPE type = MessageBoxPanel.MESSAGEBOX_TYPE.OK;
	public string callbackFuncName = "OnMessageBox";

	public MessageBoxData(string _text, GameObject _receiveObject = null, MessageBoxPanel.MESSAGEBOX_TYPE _type = MessageBoxPanel.MESSAGEBOX_TYPE.OK, string _callbackFuncName = "OnMessageBox") {
		text = _text;
		receiveObject = _receiveObject;
		type = _type;
		callbackFuncName = _callbackFuncName;
	}
}

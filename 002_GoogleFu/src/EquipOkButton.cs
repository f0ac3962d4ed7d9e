/*
 * On click, sends OnOK to the target object, which defaults to the grandparent when none is
 * assigned; if nothing handles the message, an error is raised.
 */
using UnityEngine;

public class EquipOkButton : MonoBehaviour {
    public GameObject sendMessageObject = null;

	// Use this for initialization
	void Start () {
	    if( !sendMessageObject )
        {
            sendMessageObject = transform.parent.parent.gameObject;
        }
	}
	
	void OnClick () {
	    sendMessageObject.SendMessage("OnOK",SendMessageOptions.RequireReceiver);
	}
}

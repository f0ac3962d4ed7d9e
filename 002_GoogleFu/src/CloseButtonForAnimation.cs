/*
 * Closes a panel with an animation. The click handler plays the panel's TweenPosition backwards,
 * hides this button's sprite and deactivates any listed objects. After the tween's duration it
 * either deactivates the panel (bDeactive) or destroys it.
 */
using UnityEngine;

public class CloseButtonForAnimation : MonoBehaviour {
        
	public GameObject parentPanel;
	public bool bDeactive = false;
    public GameObject[] disableObjectList;
            
    // Use this for initialization
    void Start () {	
	}
	
	// Update is called once per frame
    void Update()
    {
    }
       
    void OnClick()
    {
        parentPanel.GetComponent<TweenPosition>().Play(false);
		if (bDeactive) {
			// Invoke finds the method by name, so these strings must match InvokeDisable and
			// InvokeDestroy.
			Invoke("InvokeDisable", parentPanel.GetComponent<TweenPosition>().duration);
		} else {
	        Invoke("InvokeDestroy", parentPanel.GetComponent<TweenPosition>().duration);
		}
		this.GetComponent<UISprite>().enabled = false;
        if (disableObjectList != null)
        {            
            foreach (var obj in disableObjectList)
            {
                obj.SetActive(false);
            }
        }
    }
    void InvokeDestroy()
    {
        Destroy(parentPanel);
    }
	void InvokeDisable()
	{
		parentPanel.SetActive(false);
	}
	void OnEnable()
	{
		// Shows the sprite the click hid again, so a panel that was only deactivated works again
		// when it is re-enabled.
		this.GetComponent<UISprite>().enabled = true;
	}
}

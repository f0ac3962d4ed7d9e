/*
 * Closes the extra-item panel with its fade-out tween when clicked.
 */
using UnityEngine;

public class ExtraItemPanelCloseButton : MonoBehaviour 
{
	public ExtraItemPanel _parentPanel;

	void OnClick()
	{
		_parentPanel.HidePanel();
	}

}

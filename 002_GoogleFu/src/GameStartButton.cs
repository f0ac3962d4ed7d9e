/*
 * Starts the game through the extra-item panel only once. bClick blocks repeat clicks, which would
 * otherwise pay again.
 */
using UnityEngine;

public class GameStartButton : MonoBehaviour 
{
	public UICenterOnChild _center;
	public ExtraItemPanel _extraPanel;

	bool bClick;

	void OnClick()
	{
		if(bClick)
		{
			return;
		}

		bClick = true;

		_extraPanel.GameStart();

		Debug.Log("ok");
	}
}

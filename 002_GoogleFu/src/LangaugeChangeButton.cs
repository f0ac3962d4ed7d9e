/*
 * A click handler that does nothing; language changes are made in OptionPanel.
 */
using UnityEngine;


public class LangaugeChangeButton : MonoBehaviour {

    void OnClick( )
    {
    }
}

/*
 * A click lowers the slider value by one step, 1/numberOfSteps.
 */
using UnityEngine;

public class SliderMinusButton : MonoBehaviour {
    public UISlider slider = null;

	void OnClick()
    {
        slider.value -= 1.0f / slider.numberOfSteps;
    }
}

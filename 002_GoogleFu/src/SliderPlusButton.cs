/*
 * A click raises the slider value by one step, 1/numberOfSteps.
 */
using UnityEngine;

public class SliderPlusButton : MonoBehaviour {

    public UISlider slider = null;

	void OnClick () {
        slider.value += 1.0f / slider.numberOfSteps;
	}
	
}

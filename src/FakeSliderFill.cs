/*
 * Each frame copies the slider's value into the image's fillAmount, which covers 0 to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class FakeSliderFill : MonoBehaviour {

	public Slider powerSlider;
	public Image fakeFillImage;

	void Update () {

		fakeFillImage.fillAmount = powerSlider.value;

	}
}

using UnityEngine;

/// <summary>
/// Displays the inverted Y tilt; y - 2y equals -y.
/// </summary>
public class Accelerometer : MonoBehaviour {
	public UILabel _labelTest;
	UISlider _sliderAccelerometer;
	// Use this for initialization
	void Start () {
		_sliderAccelerometer = gameObject.GetComponent<UISlider>();
	}
	
	// Update is called once per frame
	void Update () {
		// UISlider clamps to 0..1, so only tilt with a negative Y moves the slider.
		_sliderAccelerometer.sliderValue = (Input.acceleration.y) - ( Input.acceleration.y * 2);
		_labelTest.text = ((Input.acceleration.y) - ( Input.acceleration.y * 2)).ToString(); 
	}
}

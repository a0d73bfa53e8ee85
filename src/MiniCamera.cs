/*
 * Mirrors the saved "MiniCam" flag on a checkbox: Awake sets its start state, and OnActivate
 * writes 1 or 0 on each toggle.
 */
using UnityEngine;

public class MiniCamera : MonoBehaviour {
	UICheckbox _check;

	// Use this for initialization
	void Awake () {
		_check = GetComponent<UICheckbox>();

		if(PlayerPrefs.GetInt("MiniCam") == 1){
			_check.startsChecked = true;
		}else{
			_check.startsChecked = false;
		}
	}

	void OnActivate (bool isActive){
		if (isActive){
			PlayerPrefs.SetInt("MiniCam", 1);
		}
		if (!isActive){
			PlayerPrefs.SetInt("MiniCam", 0);
		}
	}
}

using UnityEngine;

/// <summary>
/// Stores the current Y tilt as the calibration value for play.
/// </summary>
public class Set_Accelerometer : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnClick (){
		PlayerPrefs.SetFloat("ACCELERATION Y", Input.acceleration.y);
	}
}

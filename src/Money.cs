/*
 * Shows the saved "Points" as dollars and rereads them every LateUpdate, so purchases made
 * elsewhere appear at once.
 */
using UnityEngine;

public class Money : MonoBehaviour {
	public UILabel _sliderLabel;

	// Use this for initialization
	void Start () {
		_sliderLabel.text = PlayerPrefs.GetInt("Points").ToString() + " $";
	}
	
	void LateUpdate () {
		_sliderLabel.text = PlayerPrefs.GetInt("Points").ToString() + " $";
	}
}

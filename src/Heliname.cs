using UnityEngine;

/// <summary>
/// Keeps the label in step with the selected player name.
/// </summary>
public class Heliname : MonoBehaviour {
	public UILabel _sliderLabel;

	// Use this for initialization
	void Start () {
		_sliderLabel.text = PlayerPrefs.GetString("playerName");
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void LateUpdate (){
		// Writes only on a change, so the label isn't re-set every frame.
		if (_sliderLabel.text != PlayerPrefs.GetString("playerName")){
			_sliderLabel.text = PlayerPrefs.GetString("playerName");
		}
	}

}

using UnityEngine;

/// <summary>
/// Effects toggle stored as 1 or 0; a missing key reads 0, so it starts off.
/// </summary>
public class Effekte : MonoBehaviour {
	UICheckbox _check;

	// Use this for initialization
	void Awake () {
		_check = GetComponent<UICheckbox>();

		if(PlayerPrefs.GetInt("Effects") == 1){
			// startsChecked is only used at checkbox start-up, which is why this runs in Awake.
			_check.startsChecked = true;
		}else{
			_check.startsChecked = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnActivate (bool isActive){
		if (isActive){
			PlayerPrefs.SetInt("Effects", 1);
		}
		if (!isActive){
			PlayerPrefs.SetInt("Effects", 0);
		}
	}
}

/*
 * Keeps a popup list in step with the saved "Difficulty" string: Start loads the saved choice and
 * localizes the heading, and Update writes any new selection back each frame.
 */
using UnityEngine;

public class Difficulty : MonoBehaviour {
	UIPopupList _diffculty;
	public UILabel _Label;

	// Use this for initialization
	void Start () {
		_diffculty = gameObject.GetComponent<UIPopupList>();
		_diffculty.selection = PlayerPrefs.GetString("Difficulty");

		if(Language.language == "ENGLISH"){
			_Label.text = "Difficulty";
		}
		if(Language.language == "GERMAN"){
			_Label.text = "Schwierigkeit";
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		if(_diffculty.selection != PlayerPrefs.GetString("Difficulty")){
			PlayerPrefs.SetString("Difficulty",_diffculty.selection );
		}
	}
}

/*
 * Sets its own label in Start to the English or German text from the Inspector, chosen by
 * Language.language.
 */
using UnityEngine;

public class SetLanguage : MonoBehaviour {
	[MultilineAttribute]
	public string _English;

	[MultilineAttribute]
	public string _German;

	void Start () {
		UILabel _Label = GetComponent<UILabel>();
		if(Language.language == "ENGLISH"){
			_Label.text = _English;
		}
		
		if(Language.language == "GERMAN"){
			_Label.text = _German;
		}
	}
	void Update () {
	
	}
}

/*
 * Holds the chosen language in a static string that other scripts compare with "ENGLISH" or
 * "GERMAN". Awake defaults the saved "Sprache" to English and fills it before any Start runs. When
 * the selection changes, Update saves it, hides the ad and reloads the scene so every label is
 * localized again.
 */
using UnityEngine;

public class Language : MonoBehaviour {
	UIPopupList _language;
	public static string language;

	// Use this for initialization
	void Awake () {
	
		if (!PlayerPrefs.HasKey("Sprache")){	
			PlayerPrefs.SetString("Sprache", "ENGLISH");
		} 

		_language = gameObject.GetComponent<UIPopupList>();
		_language.selection = PlayerPrefs.GetString("Sprache");
		language = _language.selection;

	}
	
	// Update is called once per frame
	void Update () {

		if(_language.selection != PlayerPrefs.GetString("Sprache")){
			PlayerPrefs.SetString("Sprache",_language.selection );
			language = PlayerPrefs.GetString("Sprache");
			AdmobViewManager.Instance.hideAd();
			Application.LoadLevel(Application.loadedLevel);
		}
	}
}

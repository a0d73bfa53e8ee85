/*
 * Binds a slider to the master volume. Start applies the saved "SOUND VOLUME" and places the
 * slider on it. Each change sets the volume, saves it and shows it with two decimals.
 */
using UnityEngine;

public class Sound_volume : MonoBehaviour {
	UISlider _Volumeslider;
	public UILabel _sliderLabel;
	// Use this for initialization
	void Start () {
		_Volumeslider = gameObject.GetComponent<UISlider>();
		
		// With no saved value GetFloat returns 0, so the first start is silent until the slider
		// moves.
		AudioListener.volume = PlayerPrefs.GetFloat("SOUND VOLUME");
		
		_Volumeslider.sliderValue = AudioListener.volume;
		_Volumeslider.onValueChange += new UISlider.OnValueChange(OnValueChange); 
		
		// Overwritten below for either known language; it stays unformatted only for other values.
		_sliderLabel.text = PlayerPrefs.GetFloat("SOUND VOLUME").ToString() ;

		if(Language.language == "ENGLISH"){
			_sliderLabel.text = "Sound level " + PlayerPrefs.GetFloat("SOUND VOLUME").ToString("F2") ;
		}

		if(Language.language == "GERMAN"){
			_sliderLabel.text = "Lautstärke " + PlayerPrefs.GetFloat("SOUND VOLUME").ToString("F2") ;
		}


	}

	void OnValueChange(float val){
		AudioListener.volume = val;
		PlayerPrefs.SetFloat("SOUND VOLUME",val);

		if(Language.language == "ENGLISH"){
			_sliderLabel.text = "Sound level " + PlayerPrefs.GetFloat("SOUND VOLUME").ToString("F2") ;
		}
		
		if(Language.language == "GERMAN"){
			_sliderLabel.text = "Lautstärke " + PlayerPrefs.GetFloat("SOUND VOLUME").ToString("F2") ;
		}
	}

}

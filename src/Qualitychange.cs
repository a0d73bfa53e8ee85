/*
 * Drives graphics quality from a stepped slider. Start applies any saved level and places the
 * slider on it. The subscribed OnValueChange then maps each slider position back to a level,
 * applies it, saves it and shows a localized name.
 */
using UnityEngine;

public class Qualitychange : MonoBehaviour {
   public float qualityLevel;
   UISlider _sliderQuality;
   public UILabel _sliderLabel;

	void Start () {
		_sliderQuality = gameObject.GetComponent<UISlider>();

		// Only a saved level is applied; without one the engine's level stays.
		if(PlayerPrefs.HasKey("QUALITYLEVEL")){
			QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("QUALITYLEVEL"));
		}

		// Read back after setting, so the slider reflects the level in effect, whether it was
		// saved or not.
		qualityLevel = QualitySettings.GetQualityLevel();
		// Six steps lie 0.2 apart, so level n sits at n / (steps - 1), as OnValueChange maps it back.
		_sliderQuality.sliderValue = qualityLevel / (_sliderQuality.numberOfSteps - 1) ;
		_sliderQuality.onValueChange += new UISlider.OnValueChange(OnValueChange); 

	}
	/// <summary>
	/// Example: position 0.4 gives 0.4 / 2 * 10 + 1 = 3, which selects level 2; positions 0 to 1
	/// map to 1 to 6. The parameter shadows the field of the same name, so only the parameter
	/// changes here.
	/// </summary>
	void OnValueChange(float qualityLevel){
	qualityLevel = qualityLevel/2 * 10 + 1;

		// Each branch applies the level one below the computed value and saves that same index
		// under QUALITYLEVEL, which Start reapplies next time.
		if (qualityLevel == 1){

					QualitySettings.SetQualityLevel(0);
					PlayerPrefs.SetInt("QUALITYLEVEL",0);
				// A language other than the two handled leaves the label text as it was.
				if(Language.language == "ENGLISH"){
					_sliderLabel.text = "Fastest Graphic";
				}
				if(Language.language == "GERMAN"){
					_sliderLabel.text = "Schnellste Grafik";
				}		
		}

		if (qualityLevel == 2){

					QualitySettings.SetQualityLevel(1);
					PlayerPrefs.SetInt("QUALITYLEVEL",1);
				if(Language.language == "ENGLISH"){
					_sliderLabel.text = "Fast Graphic";
				}
				if(Language.language == "GERMAN"){
					_sliderLabel.text = "Schnelle Grafik";
				}	
		}

		if (qualityLevel == 3){

					QualitySettings.SetQualityLevel(2);
					PlayerPrefs.SetInt("QUALITYLEVEL",2);
				if(Language.language == "ENGLISH"){
					_sliderLabel.text = "Simple Graphic";
				}
				if(Language.language == "GERMAN"){
					_sliderLabel.text = "Einfache Grafik";
				}	
		}

		if (qualityLevel == 4){
					QualitySettings.SetQualityLevel(3);
					PlayerPrefs.SetInt("QUALITYLEVEL",3);
				if(Language.language == "ENGLISH"){
					_sliderLabel.text = "Good Graphic";
				}
				if(Language.language == "GERMAN"){
					_sliderLabel.text = "Gute Grafik";
				}	
		}

		if (qualityLevel == 5){
						QualitySettings.SetQualityLevel(4);
						PlayerPrefs.SetInt("QUALITYLEVEL",4);
				if(Language.language == "ENGLISH"){
					_sliderLabel.text = "Beautiful Graphic";
				}
				if(Language.language == "GERMAN"){
					_sliderLabel.text = "Schöne Grafik";
				}	
		}

		if (qualityLevel == 6){
					QualitySettings.SetQualityLevel(5);
					PlayerPrefs.SetInt("QUALITYLEVEL",5);
				if(Language.language == "ENGLISH"){
					_sliderLabel.text = "Fantastic Graphic";
				}
				if(Language.language == "GERMAN"){
					_sliderLabel.text = "Beste Grafik";
				}	
		}

	}
}

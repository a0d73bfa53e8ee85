/*
 * Fills a main-menu label with lifetime totals read from saved keys, worded in English or German
 * by the saved "Sprache" string, then may log a rating event and a screen view.
 */
using UnityEngine;

public class MainStatistik : MonoBehaviour {
	public UILabel _labelMain;
	string language;
	string _str_Points;
	string _str_DestroyEnemy;
	string _str_MissionenWin;
	string _str_Missionenfailed;

	// Use this for initialization
	void Start () {

		// Reads the saved key rather than Language.language, and any value other than the two
		// handled leaves the label unchanged.
		language = PlayerPrefs.GetString("Sprache");

		if(language == "ENGLISH"){

			_str_Points = PlayerPrefs.GetInt("GesamtPoints").ToString();
			_str_DestroyEnemy = PlayerPrefs.GetInt("GesamtDestroyEnemy").ToString();
			_str_MissionenWin = PlayerPrefs.GetInt("GesamtMissionenWin").ToString();
			_str_Missionenfailed = PlayerPrefs.GetInt("GesamtMissionenfailed").ToString();

			// The bracketed code and closing [-] are NGUI colour markup around the whole text, and
			// missions appear as wins / failures.
			_labelMain.text = "[FFFF00]Your successes to date!\n\n" + "Successful missions: "
				+ _str_MissionenWin + " / " + _str_Missionenfailed + "\nDestroyed Enemy: " + _str_DestroyEnemy + "\n"
				 + "revenue: " + _str_Points + " $[-]";
		}
		if(language == "GERMAN"){
			
			_str_Points = PlayerPrefs.GetInt("GesamtPoints").ToString();
			_str_DestroyEnemy = PlayerPrefs.GetInt("GesamtDestroyEnemy").ToString();
			_str_MissionenWin = PlayerPrefs.GetInt("GesamtMissionenWin").ToString();
			_str_Missionenfailed = PlayerPrefs.GetInt("GesamtMissionenfailed").ToString();
			
			_labelMain.text = "[FFFF00]Deine bisherigen Erfolge!\n\n" + "Erfolgreiche Missionen: "
				+ _str_MissionenWin + " / " + _str_Missionenfailed + "\nZerstörte Feinde: " + _str_DestroyEnemy + "\n"
				+ "Einnahmen: " + _str_Points + " $[-]";
		}


		// Only totals above 40000 log the UniRate event, so at or below it nothing is sent.
		if(PlayerPrefs.GetInt("GesamtPoints") > 40000){
			
			UniRate.Instance.LogEvent (true);
		}

		// Skips the screen log when no GoogleAnalytics instance exists.
		if(GoogleAnalytics.instance) { 
			GoogleAnalytics.instance.LogScreen("Main Menu"); 
		}

		}
		
		// Update is called once per frame
		void Update () {
		
		}
	}

/*
 * Seeds the saved settings on a first launch and puts the chosen helicopter in play. Awake runs
 * Firststart when the "firststart" key is missing or 0. Firststart writes the starting ammo,
 * money, mission unlocks and options. In the "Start" scene Awake can also zero that key again, so
 * a later load reseeds. Start shows or hides the ad by scene, then activates only the helicopter
 * whose name matches the saved "playerName" and points the camera follower, radar and barrier at
 * it. Update re-activates that helicopter every frame in the "Start" scene.
 */
using UnityEngine;

public class Select_Player_Helecopter : MonoBehaviour {

	public int _moneyBeiErststart;
	public int _rocketBeiErststart;
	public int _gunBeiErststart;
	/// <summary>
	/// Static so other scripts can read it; Awake sets it from the test flag, and Unity runs every
	/// Awake in a scene before any Start, so the ad check in Start already sees it.
	/// </summary>
	public static bool _isproversion = false;
	public bool reset;
	public GameObject Helicopter_1;
	public GameObject Helicopter_2;
	public GameObject Helicopter_3;
	public GameObject Helicopter_4;
	public bool _isTestversion;

	
	void Awake () {
		
			
		// A missing key and a stored 0 are treated alike, which is what lets the reset below
		// trigger a full reseed.
		if(!PlayerPrefs.HasKey("firststart") ||(PlayerPrefs.GetInt("firststart") == 0)){
			
			Firststart();
		}
		
		// Runs after the first-start check, so the reset takes effect on the next Awake rather
		// than this one.
		if(reset && Application.loadedLevelName == "Start"){
			
			PlayerPrefs.SetInt("firststart", 0);
		}
		
		
		if(_isTestversion){
			_isproversion = true;
			IstTestversion._testversion = true;
		}
	}
	
	void Start () {
		
		if(!_isproversion){
			if(Application.loadedLevelName == "Start"){
				AdmobViewManager.Instance.showAd();
			}else{
				AdmobViewManager.Instance.hideAd();
			}
		}
		
		// All three objects are looked up by name and must exist in the scene for the lookups
		// below.
		GameObject MainCamera = GameObject.Find("Main Camera");
		SmoothFollow smoothFollow = MainCamera.GetComponent<SmoothFollow>();
		
		GameObject radarobj = GameObject.Find("Radar");
		Radar radar = radarobj.GetComponent<Radar>();
		
		GameObject barriereobj = GameObject.Find("barriere");
		barriere mybarriere = barriereobj.GetComponent<barriere>();
		
		// The four checks are independent; a saved name that matches none of them activates no
		// helicopter and leaves the camera, radar and barrier targets unassigned here.
		if(PlayerPrefs.GetString("playerName") == "Bell UH-1"){
			Helicopter_1.SetActive(true);
			
			smoothFollow.target = Helicopter_1.transform;
			radar.centerObject = Helicopter_1.transform;
			mybarriere.target = Helicopter_1;
		}
		
		if(PlayerPrefs.GetString("playerName") == "Mil Mi-28"){
			Helicopter_2.SetActive(true);
			
			smoothFollow.target = Helicopter_2.transform;
			radar.centerObject = Helicopter_2.transform;
			mybarriere.target = Helicopter_2;
		}
		
		if(PlayerPrefs.GetString("playerName") == "Apache AH-64"){
			Helicopter_3.SetActive(true);
			
			smoothFollow.target = Helicopter_3.transform;
			radar.centerObject = Helicopter_3.transform;
			mybarriere.target = Helicopter_3;
		}
		
		if(PlayerPrefs.GetString("playerName") == "Mil Mi-171"){
			Helicopter_4.SetActive(true);
			
			smoothFollow.target = Helicopter_4.transform;
			radar.centerObject = Helicopter_4.transform;
			mybarriere.target = Helicopter_4;
		}
		
	}
	
	void Update () {
		
		// Only activates; nothing here switches a helicopter off.
		if(Application.loadedLevelName == "Start"){
			
			if(PlayerPrefs.GetString("playerName") == "Bell UH-1"){
				Helicopter_1.SetActive(true);
			}
			
			if(PlayerPrefs.GetString("playerName") == "Mil Mi-28"){
				Helicopter_2.SetActive(true);
			}
			
			if(PlayerPrefs.GetString("playerName") == "Apache AH-64"){
				Helicopter_3.SetActive(true);
			}
			
			if(PlayerPrefs.GetString("playerName") == "Mil Mi-171"){
				Helicopter_4.SetActive(true);
			}
			
		}
	
	}
	
	void Firststart(){
		
		// Set first because every upgrade key below appends it, giving keys such as
		// "Increase_RadarBell UH-1", which is how Targetting later reads the radar upgrade; only
		// the starting helicopter gets upgrade entries here.
		PlayerPrefs.SetString("playerName", "Bell UH-1");
		
		PlayerPrefs.SetInt("Bell UH-1", 1);
		PlayerPrefs.SetInt("Apache AH-64", 0);
		PlayerPrefs.SetInt("Mil Mi-28", 0);
		PlayerPrefs.SetInt("Mil Mi-171", 0);

		PlayerPrefs.SetInt("Gun_Ammo", _gunBeiErststart);
		PlayerPrefs.SetInt("Rocket_Ammo", _rocketBeiErststart);
		
		//Money
		PlayerPrefs.SetInt("Points", _moneyBeiErststart);
		
		PlayerPrefs.SetFloat("Increase_Condition"+PlayerPrefs.GetString("playerName"), 0);
		PlayerPrefs.SetFloat("Increase_Condition_count"+PlayerPrefs.GetString("playerName"), 1);
		
		PlayerPrefs.SetFloat("Increase_Health"+PlayerPrefs.GetString("playerName"), 0);
		PlayerPrefs.SetFloat("Increase_Health_count"+PlayerPrefs.GetString("playerName"), 1);
		
		PlayerPrefs.SetFloat("Increase_Speed"+PlayerPrefs.GetString("playerName"), 0);
		PlayerPrefs.SetFloat("Increase_Speed_count"+PlayerPrefs.GetString("playerName"), 1);
		
		PlayerPrefs.SetFloat("Increase_Radar"+PlayerPrefs.GetString("playerName"), 0);
		PlayerPrefs.SetFloat("Increase_Radar_count"+PlayerPrefs.GetString("playerName"), 1);
		
		
		PlayerPrefs.SetFloat("Increase_weapon_Fire_Delay"+PlayerPrefs.GetString("playerName"), 0);
		PlayerPrefs.SetFloat("Increase_weapon_Fire_Delay_count"+PlayerPrefs.GetString("playerName"), 1);
		
		PlayerPrefs.SetFloat("Increase_GunDisdance"+PlayerPrefs.GetString("playerName"), 0);
		PlayerPrefs.SetFloat("Increase_GunDisdance_count"+PlayerPrefs.GetString("playerName"), 1);
		
		PlayerPrefs.SetFloat("PlayerConditionDemage"+PlayerPrefs.GetString("playerName"), 0);
		
		
		//missionen
		PlayerPrefs.SetInt("Scene01", 1);
		PlayerPrefs.SetInt("Scene02", 0);
		PlayerPrefs.SetInt("Scene03", 0);
		PlayerPrefs.SetInt("Scene04", 0);
		
		PlayerPrefs.SetInt("Easy_win_failed", 0);
        PlayerPrefs.SetInt("Normal_win_failed", 0);
        PlayerPrefs.SetInt("Hard_win_failed", 0);
        PlayerPrefs.SetInt("Nightmare_win_failed", 0);
		
		PlayerPrefs.SetFloat("SOUND VOLUME", 1f);
		PlayerPrefs.SetFloat("ACCELERATION Y", -0.6f);
		PlayerPrefs.SetString("Difficulty", "[FFFFFF]Normal");
		
        PlayerPrefs.SetString("Sprache", "ENGLISH");
		PlayerPrefs.SetInt("facebook", 0);
		
		PlayerPrefs.SetInt("GesamtPoints", 0);
		PlayerPrefs.SetInt("GesamtDestroyEnemy", 0);
		PlayerPrefs.SetInt("GesamtMissionenWin", 0);
		PlayerPrefs.SetInt("GesamtMissionenfailed", 0);
		
		PlayerPrefs.SetInt("Effects", 1);
		PlayerPrefs.SetInt("MiniCam", 1);
		// Written last, so the flag is set only after every other key has been stored.
		PlayerPrefs.SetInt("firststart", 1);
	}
}

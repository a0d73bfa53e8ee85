/*
 * Controls a mission button that is bought once and then starts its scene. The saved int under the
 * scene name is 0 while locked and 1 once bought. OnClick charges and unlocks or loads, and
 * LateUpdate colours and labels the button by that flag and _onlyProversion.
 */
using UnityEngine;

public class Select_Mission : MonoBehaviour {
	public string _scene;
	public UILabel _labelBuyButton;
	public UILabel _labelMoney;
	public UISlicedSprite _ButtonSprite;
	public int cost;
	string _str_buy;
	string _str_play;
	string _str_onlypro;
	public bool _onlyProversion;

	// Use this for initialization
	void Start () {
			
		if(Language.language == "ENGLISH"){
			_str_buy = "Buy for ";
			_str_play = "Play Mission";
			_str_onlypro = "Only Proversion";
		}
		
		if(Language.language == "GERMAN"){
			_str_buy = "Kauf für ";
			_str_play = "Mission starten";
			_str_onlypro = "nur in Proversion";
		}
		// The pro-version flag clears this button's Inspector lock, making the mission
		// purchasable.
		if (Select_Player_Helecopter._isproversion){
			_onlyProversion = false;
		}
	}
	
	void OnClick (){
		
		if (!_onlyProversion){
			// After a purchase the flag is already 1 at the next test, so one click both buys and
			// loads the scene.
			if (PlayerPrefs.GetInt("Points") >= cost &&  PlayerPrefs.GetInt(_scene) == 0){
				
				PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") - cost);
				_labelMoney.text = PlayerPrefs.GetInt("Points").ToString() + " $";
				PlayerPrefs.SetInt(_scene, 1);
				
				_labelBuyButton.text = _str_play;
				if (_scene == "Scene03"){
					PlayerPrefs.SetInt("facebook", 0);
				}
			}
			if (PlayerPrefs.GetInt(_scene) == 1){
				
				Application.LoadLevel(_scene);
				
			}
		} 
	}
	
	void LateUpdate (){
		if(PlayerPrefs.GetInt(_scene) == 0 && !_onlyProversion){
			
			_labelBuyButton.text = _str_buy + cost + " $";
			_ButtonSprite.color = Color.blue;
		}
		
		// Red whenever the mission is pro-only and its flag is 0 or 1.
		if(PlayerPrefs.GetInt(_scene) == 0 && _onlyProversion || PlayerPrefs.GetInt(_scene) == 1 && _onlyProversion){
			_labelBuyButton.text = _str_onlypro;
			_ButtonSprite.color = Color.red;
		}
		
		if(PlayerPrefs.GetInt(_scene) == 1 && !_onlyProversion){
			_labelBuyButton.text = _str_play;
			_ButtonSprite.color = Color.green;
		}
	}
}

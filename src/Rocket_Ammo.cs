/*
 * Sells rockets from a shop button. Start shows the saved "Rocket_Ammo" plus _increaseX8 and a
 * localized price. Each click that can be paid deducts cost from "Points" and adds _increaseX8 to
 * the stock.
 */
using UnityEngine;

public class Rocket_Ammo : MonoBehaviour {
	public UILabel _labelRocket_Ammo;
	public UILabel _labelBuyButton;
	public UILabel _labelMoney;
	public int cost;
	public int _increaseX8;
	int _increaseRocket_Ammo;
	
	// Use this for initialization
	void Start () {
		_increaseRocket_Ammo = PlayerPrefs.GetInt("Rocket_Ammo");
		_labelRocket_Ammo.text = PlayerPrefs.GetInt("Rocket_Ammo") + " + " + _increaseX8;
		if(Language.language == "ENGLISH"){
			_labelBuyButton.text = "Buy for " + cost + " $";
		}
		
		if(Language.language == "GERMAN"){
			_labelBuyButton.text = "Kauf für " + cost + " $";
		}
	}
	
	void OnClick () {
		if(PlayerPrefs.GetInt("Points") >= cost){
			PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") - cost);
			_labelMoney.text = PlayerPrefs.GetInt("Points").ToString() + " $";

			// Grows the count cached in Start, not a fresh read of the saved value.
			_increaseRocket_Ammo = _increaseRocket_Ammo + _increaseX8;
			PlayerPrefs.SetInt("Rocket_Ammo", _increaseRocket_Ammo);
			// The same total is also written under "Rocket_Ammo_count".
			PlayerPrefs.SetInt("Rocket_Ammo_count", _increaseRocket_Ammo);
			_labelRocket_Ammo.text = _increaseRocket_Ammo + " + " + _increaseX8 ;
		}
	}
}

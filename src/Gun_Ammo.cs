/*
 * Sells gun ammunition from a shop button. Start shows the saved count plus the increment and a
 * localized price. Each click that can be paid deducts cost from "Points" and raises the saved
 * "Gun_Ammo" by _increase.
 */
using UnityEngine;

public class Gun_Ammo : MonoBehaviour {
	public UILabel _labelGun_Ammo;
	public UILabel _labelBuyButton;
	public UILabel _labelMoney;
	public int cost;
	public int _increase;
	int _increaseGun_Ammo;

	// Use this for initialization
	void Start () {	
		// The count is cached once here, so each click adds to this copy rather than rereading the
		// saved value.
		_increaseGun_Ammo = PlayerPrefs.GetInt("Gun_Ammo");
		_labelGun_Ammo.text = PlayerPrefs.GetInt("Gun_Ammo") + " + " + _increase;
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

			_increaseGun_Ammo = _increaseGun_Ammo + _increase;
			PlayerPrefs.SetInt("Gun_Ammo", _increaseGun_Ammo);
			_labelGun_Ammo.text = _increaseGun_Ammo + " + " + _increase;
		}
	}
}

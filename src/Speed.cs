/*
 * Sells up to ten speed upgrades at a rising price. A per-player count under
 * "Increase_Speed_count" plus the saved "playerName" starts at 1, each purchase costs cost times
 * that count and adds _increase to the saved "Increase_Speed", and 11 marks the maximum.
 * LateUpdate rereads the saved values every frame and rebuilds labels and slider, replacing what
 * Start and OnClick show.
 */
using UnityEngine;

public class Speed : MonoBehaviour {
	public UISlider _slider;
	public UILabel _labelSpeed;
	public UILabel _labelBuyButton;
	public UILabel _labelMoney;
	public int cost;
	public int _increase;
	int _increaseSpeed;
	float count;
	string _buy;

	// Use this for initialization
	void Start () {
		
		if(Language.language == "ENGLISH"){
			_buy = "Buy for ";
		}
		
		if(Language.language == "GERMAN"){
			_buy = "Kauf für ";
		}

		// A count of 0 means nothing was saved yet; 1 makes the first price equal to cost and the
		// slider start at 0.
		if(PlayerPrefs.GetFloat("Increase_Speed_count"+PlayerPrefs.GetString("playerName"))== 0){
			PlayerPrefs.SetFloat("Increase_Speed_count"+PlayerPrefs.GetString("playerName"), 1);
		}
		
		count = PlayerPrefs.GetFloat("Increase_Speed_count"+PlayerPrefs.GetString("playerName"));
		
		_labelSpeed.text = (PlayerPrefs.GetFloat("DefaultSpeed"+PlayerPrefs.GetString("playerName"))).ToString() + " + " + _increase;
		_labelBuyButton.text = _buy + cost*count + " $";
		_slider.sliderValue = (count-1)/10;

		if (count == 11){
			_labelSpeed.text = PlayerPrefs.GetFloat("DefaultSpeed"+PlayerPrefs.GetString("playerName")).ToString();
			_labelBuyButton.text = "100%";
		}
	}
	
	void OnClick (){
		count = PlayerPrefs.GetFloat("Increase_Speed_count"+PlayerPrefs.GetString("playerName"));

		// Example: cost 100 and count 3 charge 300, save count 4, show the next price as 400 and
		// move the slider to 0.3.
		if(count < 11 && PlayerPrefs.GetInt("Points") >= cost*(int)count){
			PlayerPrefs.SetFloat("Increase_Speed_count"+PlayerPrefs.GetString("playerName"), PlayerPrefs.GetFloat("Increase_Speed_count"+PlayerPrefs.GetString("playerName")) + 1);

			PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") - cost*(int)count);
			_labelMoney.text = PlayerPrefs.GetInt("Points").ToString() + " $";
			_labelBuyButton.text = _buy + cost*((int)count + 1) + " $";

			_slider.sliderValue = count/10;
			PlayerPrefs.SetFloat("Increase_Speed"+PlayerPrefs.GetString("playerName"), PlayerPrefs.GetFloat("Increase_Speed"+PlayerPrefs.GetString("playerName")) + _increase);

			// _increaseSpeed starts at 0 in each scene and counts only purchases made on this
			// screen; LateUpdate replaces the label with the saved total on the next frame.
			_increaseSpeed = _increaseSpeed + _increase;
			_labelSpeed.text = (PlayerPrefs.GetFloat("DefaultSpeed"+PlayerPrefs.GetString("playerName")) + _increaseSpeed).ToString() + " + " + _increase;
		}
		// count still holds the value from before the purchase, so the maximum label appears on a
		// click made at 11.
		if (count == 11){
			_labelSpeed.text =(PlayerPrefs.GetFloat("DefaultSpeed"+PlayerPrefs.GetString("playerName")) + _increaseSpeed).ToString() + "";
			_labelBuyButton.text = "100%";
		}
	}
	void LateUpdate (){
		count = PlayerPrefs.GetFloat("Increase_Speed_count"+PlayerPrefs.GetString("playerName"));

		if(count < 11){
			_labelSpeed.text = (PlayerPrefs.GetFloat("DefaultSpeed"+PlayerPrefs.GetString("playerName")) + PlayerPrefs.GetFloat("Increase_Speed"+PlayerPrefs.GetString("playerName"))).ToString() + " + " + _increase;
			_labelBuyButton.text = _buy + cost*count + " $";
			_slider.sliderValue = (count-1)/10;
		}
		if (count == 11){
			_labelSpeed.text = (PlayerPrefs.GetFloat("DefaultSpeed"+PlayerPrefs.GetString("playerName")) + PlayerPrefs.GetFloat("Increase_Speed"+PlayerPrefs.GetString("playerName"))).ToString() + "";
			_labelBuyButton.text = "100%";
			_slider.sliderValue = (count-1)/10;
		}


	}

}

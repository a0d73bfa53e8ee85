using UnityEngine;

/// <summary>
/// Gun range upgrade shop entry. It follows the same rules as Armor: count runs from 1 to 11, each
/// step costs cost times count, and the slider is (count-1)/10.
/// </summary>
public class Gun_Range : MonoBehaviour
{
	 public UISlider _slider;
	 public UILabel _labelGunDisdance;
	 public UILabel _labelBuyButton;
	 public UILabel _labelMoney;
	 public int cost = 0;
	 public int _increase;
	private int _increaseGunDisdance;
	private float count;
	private string _buy;

	void Start()
	{
		if (Language.language == "ENGLISH") 
		{
			_buy = "Buy for ";
		}
		if (Language.language == "GERMAN") 
		{
			_buy = "Kauf für ";
		}
		
		//falls es das Increaser Feld in PlayerPrefs noch nicht gibt wird es erstellt
		if (PlayerPrefs.GetFloat("Increase_GunDisdance_count"+PlayerPrefs.GetString("playerName")) == 0)
		{
			// Seeding the count with 1 makes the first price cost × 1 and the slider 0.
			PlayerPrefs.SetFloat("Increase_GunDisdance_count"+PlayerPrefs.GetString("playerName"),1);
		}
		
		
		//Button Anzahl wird dem Label angepasst
		count = PlayerPrefs.GetFloat("Increase_GunDisdance_count"+PlayerPrefs.GetString("playerName"));
		//Schreiben des "Upgrads" in das Label
		_labelGunDisdance.text = PlayerPrefs.GetFloat("DefaultGunDisdance"+PlayerPrefs.GetString("playerName")) + " + " + _increase;
		//Kosten addieren zu " "Kauf für 600""
		_labelBuyButton.text = _buy + (cost * count) + " $";
		//Slider Wert wird entsprechend des Button Anzahl geändert
		_slider.sliderValue = (count-1)/10;
		//wenn das Max erreicht wird die Ansicht entsprechend geändert
		if (count == 11)
		{
			// The maxed view shows only the base range, without "+ step". LateUpdate replaces it
			// with base plus the bought total.
			_labelGunDisdance.text = PlayerPrefs.GetFloat("DefaultGunDisdance"+PlayerPrefs.GetString("playerName")).ToString();
			 _labelBuyButton.text = "100%" ;
		}
	}
	
	void OnClick()
	{

		count = PlayerPrefs.GetFloat("Increase_GunDisdance_count"+PlayerPrefs.GetString("playerName"));

		// With cost 500 and count 2 the purchase needs 1000 points. The count becomes 3 and the
		// slider 0.2.
		if (PlayerPrefs.GetFloat("Increase_GunDisdance_count"+PlayerPrefs.GetString("playerName"))<11 && PlayerPrefs.GetInt("Points")>=(cost*count)){
			PlayerPrefs.SetFloat("Increase_GunDisdance_count"+PlayerPrefs.GetString("playerName"),PlayerPrefs.GetFloat("Increase_GunDisdance_count"+PlayerPrefs.GetString("playerName"))+1);
			PlayerPrefs.SetInt("Points",PlayerPrefs.GetInt("Points")-(cost * (int)count));
			_labelMoney.text = PlayerPrefs.GetInt("Points").ToString() + " $";
			_labelBuyButton.text = _buy + (cost * (count+1)) + " $";

			_slider.sliderValue = count/10;
			// The stored total is what LateUpdate displays. The session field on the next line
			// starts at 0 each time the scene loads.
			PlayerPrefs.SetFloat("Increase_GunDisdance"+PlayerPrefs.GetString("playerName"),(PlayerPrefs.GetFloat("Increase_GunDisdance"+PlayerPrefs.GetString("playerName")) +_increase));
			_increaseGunDisdance = _increaseGunDisdance + _increase;
			_labelGunDisdance.text = (PlayerPrefs.GetFloat("DefaultGunDisdance"+PlayerPrefs.GetString("playerName"))+ _increaseGunDisdance) + " + " + _increase;

		}
		
		// count was read before the increment, so this block runs only when the count was already
		// 11 on entry.
		if (count==11)
		{
			_labelGunDisdance.text = (PlayerPrefs.GetFloat("DefaultGunDisdance"+PlayerPrefs.GetString("playerName")) + _increaseGunDisdance) + string.Empty ;
			 _labelBuyButton.text = "100%" ;
		}

	}
	
	void LateUpdate()
	{
	
		
		// Reads the count every frame so the display follows changes made by any script.
		count = PlayerPrefs.GetFloat("Increase_GunDisdance_count"+PlayerPrefs.GetString("playerName"));
		
		
		if (count<11){
 			
			//addiere ErhöhungGesamt (increaseOnce) mit PlayerMaxCondition
			
			//erstelle einen neuen strink mit Wert addiert + ' + ' + IncreaseOnce
			_labelGunDisdance.text =    (PlayerPrefs.GetFloat("DefaultGunDisdance"+PlayerPrefs.GetString("playerName")) + PlayerPrefs.GetFloat("Increase_GunDisdance"+PlayerPrefs.GetString("playerName"))) + " + " + _increase;
			//Aktualisiere das label benötigtes Geld beim nächsten Kauf
			_labelBuyButton.text =  _buy + (cost * count) + " $";
			
			//aktualisisere den Slider
			_slider.sliderValue = (count-1)/10;
		}
		
		// A count of exactly 11 shows a full slider and the "100%" caption.
		if (count==11){
			_labelGunDisdance.text =    PlayerPrefs.GetFloat("DefaultGunDisdance"+PlayerPrefs.GetString("playerName")) + PlayerPrefs.GetFloat("Increase_GunDisdance"+PlayerPrefs.GetString("playerName"))  + string.Empty ;
			_labelBuyButton.text = "100%" ;
			_slider.sliderValue = (count-1)/10;
		}

	}

}

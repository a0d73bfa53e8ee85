using UnityEngine;

/// <summary>
/// Radar range upgrade shop entry. count runs from 1 to 11, each step costs cost times count, and
/// the slider is (count-1)/10.
/// </summary>
public class Radarrange : MonoBehaviour
{
	 public UISlider _slider;
	 public UILabel _labelRadar;
	 public UILabel _labelBuyButton;
	 public UILabel _labelMoney;
	 public int cost = 0;
	 public int _increase;
	private int _increaseRadar;
	private float count;
	private string _buy;

	// Use this for initialization
	void Start ()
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
		if (PlayerPrefs.GetFloat("Increase_Radar_count"+PlayerPrefs.GetString("playerName")) == 0)
		{
			// A missing key reads as 0. Seeding it with 1 makes the first price equal cost.
			PlayerPrefs.SetFloat("Increase_Radar_count"+PlayerPrefs.GetString("playerName"),1);
		}
		
		
		//Button Anzahl wird dem Label angepasst
		count = PlayerPrefs.GetFloat("Increase_Radar_count"+PlayerPrefs.GetString("playerName"));

		//Schreiben des "Upgrads" in das Label
		_labelRadar.text = PlayerPrefs.GetFloat("AttackMaximumDistance"+PlayerPrefs.GetString("playerName")) + " + " + _increase;
		//Kosten addieren zu " "Kauf für 600""
		_labelBuyButton.text = _buy + (cost * count) + " $";
		//Slider Wert wird entsprechend des Button Anzahl geändert
		_slider.sliderValue = (count-1)/10;
		//wenn das Max erreicht wird die Ansicht entsprechend geändert
		if (count == 11)
		{
			// The maxed view shows only the base distance.
			_labelRadar.text = PlayerPrefs.GetFloat("AttackMaximumDistance"+PlayerPrefs.GetString("playerName")).ToString();
			 _labelBuyButton.text = "100%" ;
		}
		
		
	}
	
	void Update()
	{
		
		
	}
	
	void OnClick()
	{
		count = PlayerPrefs.GetFloat("Increase_Radar_count"+PlayerPrefs.GetString("playerName"));
		
		// With cost 700 and count 4 the purchase needs 2800 points. The count becomes 5 and the
		// slider 0.4.
		if (PlayerPrefs.GetFloat("Increase_Radar_count"+PlayerPrefs.GetString("playerName"))<11 && PlayerPrefs.GetInt("Points")>=(cost*count)){
			PlayerPrefs.SetFloat("Increase_Radar_count"+PlayerPrefs.GetString("playerName"),PlayerPrefs.GetFloat("Increase_Radar_count"+PlayerPrefs.GetString("playerName"))+1);
			PlayerPrefs.SetInt("Points",PlayerPrefs.GetInt("Points")-(cost * (int)count));
			_labelMoney.text = PlayerPrefs.GetInt("Points").ToString() + " $";
			
			_labelBuyButton.text = _buy + (cost * (count+1)) + " $";

			
			_slider.sliderValue = count/10;
			// The stored bonus is what LateUpdate displays. _increaseRadar restarts at 0 each time
			// the scene loads.
			PlayerPrefs.SetFloat("Increase_Radar"+PlayerPrefs.GetString("playerName"),(PlayerPrefs.GetFloat("Increase_Radar"+PlayerPrefs.GetString("playerName")) +_increase));
			_increaseRadar = _increaseRadar + _increase;
			_labelRadar.text = (PlayerPrefs.GetFloat("AttackMaximumDistance"+PlayerPrefs.GetString("playerName")) + _increaseRadar) + " + " + _increase;
		}
		
		// count was read before the increment, so this block runs only when the count was already
		// 11 on entry.
		if (count==11)
		{
			_labelRadar.text = (PlayerPrefs.GetFloat("AttackMaximumDistance"+PlayerPrefs.GetString("playerName")) + _increaseRadar) + string.Empty ;
			_labelBuyButton.text = "100%" ;
		}
		
	}
	
	void LateUpdate()
	{
		
		
		// Reads the count every frame so the display follows the stored state.
		count = PlayerPrefs.GetFloat("Increase_Radar_count"+PlayerPrefs.GetString("playerName"));
		
		if (count<11){
			
			//addiere ErhöhungGesamt (increaseOnce) mit PlayerMaxCondition
			
			//erstelle einen neuen strink mit Wert addiert + ' + ' + IncreaseOnce
			_labelRadar.text =   (PlayerPrefs.GetFloat("AttackMaximumDistance"+PlayerPrefs.GetString("playerName")) + PlayerPrefs.GetFloat("Increase_Radar"+PlayerPrefs.GetString("playerName"))) + " + " + _increase;
			//Aktualisiere das label benötigtes Geld beim nächsten Kauf
			_labelBuyButton.text = _buy + (cost * count) + " $";
			
			//aktualisisere den Slider
			_slider.sliderValue = (count-1)/10;
		}
		
		// At count 11 the slider is a full 1.0 and the caption reads "100%".
		if (count==11){
			_labelRadar.text =   (PlayerPrefs.GetFloat("AttackMaximumDistance"+PlayerPrefs.GetString("playerName")) + PlayerPrefs.GetFloat("Increase_Radar"+PlayerPrefs.GetString("playerName"))).ToString()  ;
			_labelBuyButton.text = "100%" ;
			_slider.sliderValue = (count-1)/10;
		}

	}

}

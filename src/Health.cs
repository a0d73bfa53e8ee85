using UnityEngine;

/// <summary>
/// Health upgrade shop entry. count runs from 1 to 11, each step costs cost times count, and the
/// slider is (count-1)/10.
/// </summary>
public class Health : MonoBehaviour
{
	
	
	public UISlider _slider;
	
	public UILabel _labelHealth;
	 
	public UILabel _labelBuyButton;
	  
	public UILabel _labelMoney;
	 
	 public int cost = 0;
 	
	 public int _increase; 
	
	private int _increaseHealth;
	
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
		if (PlayerPrefs.GetFloat("Increase_Health_count"+PlayerPrefs.GetString("playerName")) == 0)
		{
			// Seeding the count with 1 makes the first price cost × 1 and the slider 0.
			PlayerPrefs.SetFloat("Increase_Health_count"+PlayerPrefs.GetString("playerName"),1);
		}
		
		
		//Button Anzahl wird dem Label angepasst
		count = PlayerPrefs.GetFloat("Increase_Health_count"+PlayerPrefs.GetString("playerName"));
 		//Schreiben des "Upgrads" in das Label
		_labelHealth.text = PlayerPrefs.GetFloat("PlayerMaxHealth"+PlayerPrefs.GetString("playerName")) + " + " + _increase;
		//Kosten addieren zu " "Kauf für 600""
		_labelBuyButton.text = _buy + (cost * count) + " $";
		//Slider Wert wird entsprechend des Button Anzahl geändert
 		_slider.sliderValue = (count-1)/10;
		//wenn das Max erreicht wird die Ansicht entsprechend geändert
		if (count == 11)
		{
			// The maxed view shows only the base health, without "+ step".
			_labelHealth.text = PlayerPrefs.GetFloat("PlayerMaxHealth"+PlayerPrefs.GetString("playerName")).ToString();
			 _labelBuyButton.text = "100%" ;
		}
		
		
	}
	
	void OnClick()
	{
		count = PlayerPrefs.GetFloat("Increase_Health_count"+PlayerPrefs.GetString("playerName"));

		// The count is checked before it is raised. With cost 300 and count 10, the last purchase
		// costs 3000 and brings the count to 11.
		if (PlayerPrefs.GetFloat("Increase_Health_count"+PlayerPrefs.GetString("playerName"))<11 && PlayerPrefs.GetInt("Points")>=(cost*count)){
			PlayerPrefs.SetFloat("Increase_Health_count"+PlayerPrefs.GetString("playerName"),PlayerPrefs.GetFloat("Increase_Health_count"+PlayerPrefs.GetString("playerName"))+1);
			// Points is a single shared balance, while the counts are stored per player name.
			PlayerPrefs.SetInt("Points",PlayerPrefs.GetInt("Points")-(cost * (int)count));
 			_labelMoney.text = PlayerPrefs.GetInt("Points").ToString() + " $";

 			_labelBuyButton.text = _buy + (cost * (count+1)) + " $";

 			
 			// count is the value from before the purchase, so this equals the new (count-1)/10.
 			_slider.sliderValue = count/10;
			// LateUpdate reads this stored total. _increaseHealth only covers this session.
			PlayerPrefs.SetFloat("Increase_Health"+PlayerPrefs.GetString("playerName"),(PlayerPrefs.GetFloat("Increase_Health"+PlayerPrefs.GetString("playerName")) +_increase));
			_increaseHealth = _increaseHealth + _increase;
			_labelHealth.text = (PlayerPrefs.GetFloat("PlayerMaxHealth"+PlayerPrefs.GetString("playerName")) + _increaseHealth) + " + " + _increase;
 		}
		
		// count was read before the increment, so this block runs only when the count was already
		// 11 on entry.
		if (count==11)
		{
			_labelHealth.text = (PlayerPrefs.GetFloat("PlayerMaxHealth"+PlayerPrefs.GetString("playerName")) + _increaseHealth) + string.Empty ;
			 _labelBuyButton.text = "100%" ;
		}

	}
	
	void LateUpdate()
	{
	 
		
		// Every frame the labels are rebuilt from the stored values, replacing what OnClick wrote.
		count = PlayerPrefs.GetFloat("Increase_Health_count"+PlayerPrefs.GetString("playerName"));
		
		if (count<11){
 			
			//addiere ErhöhungGesamt (increaseOnce) mit PlayerMaxCondition

			//erstelle einen neuen strink mit Wert addiert + ' + ' + IncreaseOnce
			_labelHealth.text =   (PlayerPrefs.GetFloat("PlayerMaxHealth"+PlayerPrefs.GetString("playerName")) + PlayerPrefs.GetFloat("Increase_Health"+PlayerPrefs.GetString("playerName"))) + " + " + _increase;
			//Aktualisiere das label benötigtes Geld beim nächsten Kauf
			_labelBuyButton.text = _buy + (cost * count) + " $";
 		
 		//aktualisisere den Slider
 			_slider.sliderValue = (count-1)/10;
		}
		
		if (count==11){
			// A count of exactly 11 shows a full slider and no "+ step".
			_labelHealth.text =  (PlayerPrefs.GetFloat("PlayerMaxHealth"+PlayerPrefs.GetString("playerName")) + PlayerPrefs.GetFloat("Increase_Health"+PlayerPrefs.GetString("playerName"))).ToString()  ;
 			_labelBuyButton.text = "100%" ;
 			_slider.sliderValue = (count-1)/10;
		}


	}

 }

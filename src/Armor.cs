using UnityEngine;

/// <summary>
/// Armour upgrade shop entry. The step count is stored per player name and runs from 1 to 11, so at
/// most 10 purchases are possible. Each purchase costs cost multiplied by the current count.
/// </summary>
public class Armor : MonoBehaviour
{
	
	
	public UISlider _slider;
	
	public UILabel _labelDurability;
	 
	public UILabel _labelBuyButton;
	
	public Repair _ButtonBuyRepair;
	  
	public UILabel _labelMoney;
	 
	 public int cost = 0;
 	
	 public int _increase;
	 
	private int _increaseDurability;
	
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
		if (PlayerPrefs.GetFloat("Increase_Condition_count"+PlayerPrefs.GetString("playerName")) == 0)
		{
			// A missing key reads as 0. Seeding it with 1 makes the first price equal cost and the
			// slider start at 0.
			PlayerPrefs.SetFloat("Increase_Condition_count"+PlayerPrefs.GetString("playerName"),1);
		}


		//Button Anzahl wird dem Label angepasst
		count = PlayerPrefs.GetFloat("Increase_Condition_count"+PlayerPrefs.GetString("playerName"));
 		//Schreiben des "Upgrads" in das Label
		_labelDurability.text = PlayerPrefs.GetFloat("PlayerMaxCondition"+PlayerPrefs.GetString("playerName")) + " + " + _increase;
		//Kosten addieren zu " "Kauf für 600""
		_labelBuyButton.text = _buy + (cost * count) + " $";
		//Slider Wert wird entsprechend des Button Anzahl geändert
 		_slider.sliderValue = (count-1)/10;
		//wenn das Max erreicht wird die Ansicht entsprechend geändert
		if (count == 11)
		{
			// At count 11 the shop is full, so the label shows only the value and no "+ step".
			_labelDurability.text = PlayerPrefs.GetFloat("PlayerMaxCondition"+PlayerPrefs.GetString("playerName")).ToString();
			 _labelBuyButton.text = "100%" ;
		}
		
		
	}
	
	void OnClick()
	{
		count = PlayerPrefs.GetFloat("Increase_Condition_count"+PlayerPrefs.GetString("playerName"));

	    // Both checks read the count before it is raised. With cost 600 and count 3, the purchase
	    // needs 1800 points and leaves the count at 4.
	    if (PlayerPrefs.GetFloat("Increase_Condition_count"+PlayerPrefs.GetString("playerName"))<11 && PlayerPrefs.GetInt("Points")>=(cost*count)){
			PlayerPrefs.SetFloat("Increase_Condition_count"+PlayerPrefs.GetString("playerName"),PlayerPrefs.GetFloat("Increase_Condition_count"+PlayerPrefs.GetString("playerName"))+1);
			// Points is shared by every player name, while the counts are stored per name.
			PlayerPrefs.SetInt("Points",PlayerPrefs.GetInt("Points")-(cost * (int)count));
 			_labelMoney.text = PlayerPrefs.GetInt("Points").ToString() + " $";

 			_labelBuyButton.text = _buy + (cost * (count+1)) + " $";

 			
 			// count still holds the value from before the purchase. count/10 is therefore the new
 			// (count-1)/10; for example 3 gives 0.3.
 			_slider.sliderValue = count/10;
			// This stored total is what LateUpdate adds to the base value. The field on the next
			// line only covers purchases made during this session.
			PlayerPrefs.SetFloat("Increase_Condition" + PlayerPrefs.GetString("playerName"), (PlayerPrefs.GetFloat("Increase_Condition" + PlayerPrefs.GetString("playerName")) +_increase));
			_increaseDurability = _increaseDurability + _increase; 


			_labelDurability.text = (PlayerPrefs.GetFloat("PlayerMaxCondition"+PlayerPrefs.GetString("playerName")) + _increaseDurability) + " + " + _increase;
			// Passes this session's total armour gain to the repair button.
			_ButtonBuyRepair.condition_repair(_increaseDurability);


 		}

		if (PlayerPrefs.GetFloat("Increase_Condition_count"+PlayerPrefs.GetString("playerName"))==11)
		{
			_labelDurability.text = (PlayerPrefs.GetFloat("PlayerMaxCondition"+PlayerPrefs.GetString("playerName")) + _increaseDurability) + string.Empty ;
			 _labelBuyButton.text = "100%" ;
		}
		
	}
	
	void LateUpdate()
	{
	 
		
		// Every frame the labels and slider are rebuilt from the stored values. This overwrites
		// whatever OnClick wrote.
		count = PlayerPrefs.GetFloat("Increase_Condition_count"+PlayerPrefs.GetString("playerName"));
		

		if (count<11){
 			
			//addiere ErhöhungGesamt (increaseOnce) mit PlayerMaxCondition

			//erstelle einen neuen strink mit Wert addiert + ' + ' + IncreaseOnce
	 		_labelDurability.text =   (PlayerPrefs.GetFloat("PlayerMaxCondition"+ PlayerPrefs.GetString("playerName")) + PlayerPrefs.GetFloat("Increase_Condition"+ PlayerPrefs.GetString("playerName"))) + " + " + _increase;
			//Aktualisiere das label benötigtes Geld beim nächsten Kauf
	 		_labelBuyButton.text = _buy + (cost * count) + " $";
 		
 		//aktualisisere den Slider
 			_slider.sliderValue = (count-1)/10;
		}
		
		if (count==11){
			_labelDurability.text =  PlayerPrefs.GetFloat("PlayerMaxCondition"+PlayerPrefs.GetString("playerName")) + PlayerPrefs.GetFloat("Increase_Condition"+PlayerPrefs.GetString("playerName"))  + string.Empty ;
 			_labelBuyButton.text = "100%" ;
 			// At count 11, (11-1)/10 gives a full slider of 1.0.
 			_slider.sliderValue = (count-1)/10;
		}


	}


}

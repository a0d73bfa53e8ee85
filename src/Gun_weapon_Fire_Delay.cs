/*
 * A shop upgrade row that lowers weapon fire delay over ten purchases. The purchase level and the
 * accumulated reduction are stored in PlayerPrefs under keys suffixed with the saved playerName.
 * The shared Points balance pays for each purchase. Level starts at 1, tops out at 11, and each
 * purchase costs cost times the current level. OnClick applies a purchase. LateUpdate re-reads
 * PlayerPrefs every frame and redraws the labels and the slider, so what it writes is what stays
 * on screen.
 */
using UnityEngine;

public class Gun_weapon_Fire_Delay : MonoBehaviour
{
	 public UISlider _slider;
	 public UILabel _labelweapon_Fire_Delay;
	 public UILabel _labelBuyButton;
	 public UILabel _labelMoney;
	 public int cost = 0;
	 /// <summary>
	 /// Delay reduction per purchase, shown after the " - " in the label.
	 /// </summary>
	 public float _increase;
	/// <summary>
	/// Running total of reductions made by clicks in this instance only; it is negative after any
	/// purchase.
	/// </summary>
	private float _increaseweapon_Fire_Delay;
	/// <summary>
	/// Kept as a float so (count-1)/10 yields slider fractions: level 1 gives 0, level 11 gives 1.
	/// </summary>
	private float count;
	/// <summary>
	/// If the language is neither value, this stays null, and concatenating it adds nothing in
	/// front of the price.
	/// </summary>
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
		if (PlayerPrefs.GetFloat("Increase_weapon_Fire_Delay_count"+PlayerPrefs.GetString("playerName")) == 0)
		{
			// A missing key reads as 0, so 0 means unset; starting at 1 makes the first purchase
			// cost cost*1.
			PlayerPrefs.SetFloat("Increase_weapon_Fire_Delay_count"+PlayerPrefs.GetString("playerName"),1);
		}
		
		
		//Button Anzahl wird dem Label angepasst
		count = PlayerPrefs.GetFloat("Increase_weapon_Fire_Delay_count"+PlayerPrefs.GetString("playerName"));
		//Schreiben des "Upgrads" in das Label
		_labelweapon_Fire_Delay.text = (PlayerPrefs.GetFloat("Defaultweapon_Fire_Delay"+PlayerPrefs.GetString("playerName")).ToString("F2") + " - " + _increase);

		//Kosten addieren zu " "Kauf für 600""
		_labelBuyButton.text = _buy + (cost * count) + " $";
		//Slider Wert wird entsprechend des Button Anzahl geändert
		_slider.sliderValue = (count-1)/10;
		//wenn das Max erreicht wird die Ansicht entsprechend geändert
		if (count == 11)
		{
			// Shows only the stored default, without the accumulated reduction; LateUpdate
			// replaces it on the next frame.
			_labelweapon_Fire_Delay.text = PlayerPrefs.GetFloat("Defaultweapon_Fire_Delay"+PlayerPrefs.GetString("playerName")).ToString();
			_labelBuyButton.text = "100%" ;
		}
	}
	
	void OnClick()
	{
		count = PlayerPrefs.GetFloat("Increase_weapon_Fire_Delay_count"+PlayerPrefs.GetString("playerName"));
		
		
		

		// With cost 200 and level 3, 600 points are needed; the level becomes 4, Points drop by
		// 600, and the button shows 800.
		if (PlayerPrefs.GetFloat("Increase_weapon_Fire_Delay_count"+PlayerPrefs.GetString("playerName"))<11 && PlayerPrefs.GetInt("Points")>=(cost*count)){
			PlayerPrefs.SetFloat("Increase_weapon_Fire_Delay_count"+PlayerPrefs.GetString("playerName"),PlayerPrefs.GetFloat("Increase_weapon_Fire_Delay_count"+PlayerPrefs.GetString("playerName"))+1);
			PlayerPrefs.SetInt("Points",PlayerPrefs.GetInt("Points")-(cost * (int)count));
			_labelMoney.text = PlayerPrefs.GetInt("Points").ToString() + " $";
			_labelBuyButton.text = _buy + (cost * (count+1)) + " $";
			// count still holds the level from before the purchase, so count/10 equals the new
			// level's (level-1)/10.
			_slider.sliderValue = count/10;
			// The stored total grows more negative: default 0.5, step 0.05 and two purchases give
			// a shown delay of 0.40.
			PlayerPrefs.SetFloat("Increase_weapon_Fire_Delay"+PlayerPrefs.GetString("playerName"),(PlayerPrefs.GetFloat("Increase_weapon_Fire_Delay"+PlayerPrefs.GetString("playerName")) -_increase));
			_increaseweapon_Fire_Delay = _increaseweapon_Fire_Delay - _increase;
			_labelweapon_Fire_Delay.text =  (PlayerPrefs.GetFloat("Defaultweapon_Fire_Delay"+PlayerPrefs.GetString("playerName")) + _increaseweapon_Fire_Delay).ToString("F2") + " - " + _increase ;

		}
		
		// count was read before this click's purchase, so this matches only when already at level
		// 11; after the final purchase, LateUpdate draws the maxed view.
		if (count==11)
		{
			
			_labelweapon_Fire_Delay.text =  (PlayerPrefs.GetFloat("Defaultweapon_Fire_Delay"+PlayerPrefs.GetString("playerName")) + _increaseweapon_Fire_Delay).ToString("F2") + string.Empty ;
			 _labelBuyButton.text = "100%" ;
		}

	}
	
	void LateUpdate()
	{
		
		
		// Re-reading every frame keeps the labels in step with changes written by OnClick or any
		// other code.
		count = PlayerPrefs.GetFloat("Increase_weapon_Fire_Delay_count"+PlayerPrefs.GetString("playerName"));
		
		if (count<11){
		 
			//addiere ErhöhungGesamt (increaseOnce) mit PlayerMaxCondition
			
			//erstelle einen neuen strink mit Wert addiert + ' + ' + IncreaseOnce
			_labelweapon_Fire_Delay.text =   (PlayerPrefs.GetFloat("Defaultweapon_Fire_Delay"+PlayerPrefs.GetString("playerName")) + PlayerPrefs.GetFloat("Increase_weapon_Fire_Delay"+PlayerPrefs.GetString("playerName"))).ToString("f2") + " - " + _increase ;
			//Aktualisiere das label benötigtes Geld beim nächsten Kauf
			_labelBuyButton.text =   _buy + (cost * count) + " $";
			
			//aktualisisere den Slider
			_slider.sliderValue = (count-1)/10;
		}
		
		if (count==11){
			// At the maximum the label drops the " - step" suffix and the button shows 100%.
			_labelweapon_Fire_Delay.text =   (PlayerPrefs.GetFloat("Defaultweapon_Fire_Delay"+PlayerPrefs.GetString("playerName")) + PlayerPrefs.GetFloat("Increase_weapon_Fire_Delay"+PlayerPrefs.GetString("playerName"))).ToString("F2")  ;
			 _labelBuyButton.text = "100%" ;
			_slider.sliderValue = (count-1)/10;
		}

	}
	

}

/*
 * Repairs damage for a fixed price. OnClick charges "Points" and lowers the damage saved under a
 * key suffixed with the saved "playerName". LateUpdate rereads those keys every frame to refresh
 * the condition label, buy button and slider. Condition shows as maximum plus upgrade minus
 * damage, followed by what the next repair restores. condition_repair only relabels, with extra
 * durability added.
 */
using UnityEngine;

public class Repair : MonoBehaviour {
	public UISlider _slider;
	public UILabel _labelCondition;
	public UILabel _labelBuyButton;
	public UILabel _labelMoney;
	public int cost;
	public int _increase;
	float condition_diff;
	string _playername;
	/// <summary>
	/// Damage taken, read from the per-player key; 0 means fully repaired.
	/// </summary>
	float _player_condition_demage;
	float _player_max_condition;
	float _increase_condition;
	string _buy;

	// Use this for initialization
	void Start () {

		if(Language.language == "ENGLISH"){
			_buy = "Repair for ";
		}
		
		if(Language.language == "GERMAN"){
			_buy = "Reparieren für ";
		}

		// Start only preloads; OnClick and LateUpdate read the same keys again, so values changed
		// elsewhere are picked up.
		_playername = PlayerPrefs.GetString("playerName"); 
		_player_condition_demage = PlayerPrefs.GetFloat("PlayerConditionDemage" + _playername);
		_player_max_condition = PlayerPrefs.GetFloat("PlayerMaxCondition" + _playername);
		_increase_condition = PlayerPrefs.GetFloat("Increase_Condition" + _playername);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnClick (){
		_playername = PlayerPrefs.GetString("playerName");
		_player_condition_demage = PlayerPrefs.GetFloat("PlayerConditionDemage" + _playername);
		_player_max_condition = PlayerPrefs.GetFloat("PlayerMaxCondition" + _playername);
		_increase_condition = PlayerPrefs.GetFloat("Increase_Condition" + _playername);

		// max - damage < max holds only when damage is above zero, so a repair is bought only when
		// there is damage and enough Points.
		if(_player_max_condition - _player_condition_demage < _player_max_condition && PlayerPrefs.GetInt("Points") >= cost ){
			PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") - cost);
			_labelMoney.text = PlayerPrefs.GetInt("Points").ToString() + " $";

			// The left side reduces to the damage itself. Example: max 100, upgrade 20, damage 5
			// and _increase 25: all 5 is repaired, damage is saved as 0 and the label reads "115 +
			// 5".
			if(_player_max_condition - (_player_max_condition - _player_condition_demage) < _increase){
					condition_diff = _player_max_condition - (_player_max_condition - _player_condition_demage);
					PlayerPrefs.SetFloat("PlayerConditionDemage" + _playername, _player_condition_demage - condition_diff);
					_labelCondition.text = (_player_max_condition + _increase_condition - _player_condition_demage).ToString() + " + " + condition_diff.ToString();
			}else{
					// Otherwise exactly _increase is removed: with damage 30 the saved damage
					// becomes 5 and the label reads "90 + 25".
					PlayerPrefs.SetFloat("PlayerConditionDemage" + _playername, _player_condition_demage - _increase);
					if (_player_condition_demage < _increase){
						_labelCondition.text = (_player_max_condition + _increase_condition - _player_condition_demage).ToString() + " + " + _player_condition_demage;		
					}else{
						_labelCondition.text = (_player_max_condition + _increase_condition - _player_condition_demage).ToString() + " + " + _increase;
					}
			}
		}

		// This test and the slider below still use the damage read before this click; LateUpdate
		// rereads the saved value on the next frame and updates both.
		if (_player_condition_demage == 0){
			_labelCondition.text = (_player_max_condition + _increase_condition - _player_condition_demage).ToString() + "";
			_labelBuyButton.text = "100%";
		}
		// Fraction of the maximum left: damage 30 of max 100 gives 0.7.
		_slider.sliderValue =  (_player_max_condition - _player_condition_demage) / _player_max_condition;
	}
	void LateUpdate (){
		_playername = PlayerPrefs.GetString("playerName");
		_player_condition_demage = PlayerPrefs.GetFloat("PlayerConditionDemage" + _playername);
		_player_max_condition = PlayerPrefs.GetFloat("PlayerMaxCondition" + _playername);
		_increase_condition = PlayerPrefs.GetFloat("Increase_Condition" + _playername);
		
		// Runs the same tests as OnClick without charging, so the labels preview the next repair
		// whenever it could be paid.
		if(_player_max_condition - _player_condition_demage < _player_max_condition && PlayerPrefs.GetInt("Points") >= cost ){

			if(_player_max_condition - (_player_max_condition - _player_condition_demage) < _increase){
					condition_diff = _player_max_condition - (_player_max_condition - _player_condition_demage);
					_labelCondition.text = (_player_max_condition + _increase_condition - _player_condition_demage).ToString() + " + " + condition_diff.ToString();
			}else{
					if (_player_condition_demage < _increase){
						_labelCondition.text = (_player_max_condition + _increase_condition - _player_condition_demage).ToString() + " + " + _player_condition_demage;
						_labelBuyButton.text = _buy + cost + " $";
					}else{
						_labelCondition.text = (_player_max_condition + _increase_condition - _player_condition_demage).ToString() + " + " + _increase;
						_labelBuyButton.text = _buy + cost + " $";
					}
			}
		}
		
		// A fully repaired state replaces the price with "100%", even when the player could not
		// pay.
		if (_player_condition_demage == 0){
			_labelCondition.text = (_player_max_condition + _increase_condition - _player_condition_demage).ToString() + "" ;
			_labelBuyButton.text = "100%";
		}
		_slider.sliderValue =  (_player_max_condition - _player_condition_demage) / _player_max_condition;
	}
/// <summary>
/// Works on the values last cached by OnClick or LateUpdate and adds _increaseDurability to the
/// displayed total; the test again reduces to damage below _increase, and nothing is saved or
/// charged.
/// </summary>
public void condition_repair (float _increaseDurability) {
	if(_player_max_condition + _increaseDurability - (_player_max_condition + _increaseDurability - _player_condition_demage) < _increase){
		condition_diff = _player_max_condition + _increaseDurability - (_player_max_condition + _increaseDurability - _player_condition_demage);
		_labelCondition.text = (_player_max_condition + _increase_condition + _increaseDurability - _player_condition_demage).ToString() + " + " + condition_diff.ToString();
	}else{
		if (_player_condition_demage < _increase){
			_labelCondition.text = (_player_max_condition + _increase_condition + _increaseDurability - _player_condition_demage).ToString() + " + " + _player_condition_demage;
		}else{
			_labelCondition.text = (_player_max_condition + _increase_condition + _increaseDurability - _player_condition_demage).ToString() + " + " + _increase;
		}
	}
}
}

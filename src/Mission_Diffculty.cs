/*
 * Turns the saved win/failed counter of the chosen difficulty into a static multiplier: Awake
 * divides the counter by factor, adds that tier's base value and clamps the sum between the
 * neighbouring tiers.
 */
using UnityEngine;

public class Mission_Diffculty : MonoBehaviour {

	/// <summary>
	/// Only the field for the selected tier is written, so the others keep earlier values or their
	/// defaults.
	/// </summary>
	public static float globalNormal;
	public static float globalHard;
	public static float globalEasy = 0;
	public static float globalNightmare;

	public float _easy = 0.8f; 
	public float _Normal = 1.0f;     
	public float _Hard = 1.2f; 
	public float _Nightmare = 1.4f; 
	public float factor = 50;

	float _diffWinFailed;
	string diffculty;

	// Use this for initialization
	void Awake () {

		diffculty = PlayerPrefs.GetString("Difficulty");

		// The saved string must match exactly, colour prefix included, or no multiplier is set.
		if (diffculty == "[99FF66]Easy"){
			
			// Example: a counter of 10 gives 10 / 50 = 0.2, and 0.8 + 0.2 = 1.0 is kept; a counter
			// of -15 gives 0.5, which is raised to 0.6.
			_diffWinFailed = (PlayerPrefs.GetInt("Easy_win_failed") / factor);
				if (_diffWinFailed + _easy <= _Normal && _diffWinFailed + _easy > 0.6f){
					globalEasy = _diffWinFailed + _easy;
				}else if (_diffWinFailed + _easy <= 0.6f){
					globalEasy = 0.6f;
				}else{
					globalEasy = _Normal;
				}
		}

		if (diffculty == "[FFFFFF]Normal"){
			
			_diffWinFailed = (PlayerPrefs.GetInt("Normal_win_failed") / factor);
			if (_diffWinFailed + _Normal <= _Hard && _diffWinFailed + _Normal > _easy){
				globalNormal = _diffWinFailed + _Normal;
			}else if (_diffWinFailed + _Normal <= _easy){
				globalNormal = _easy;
			}else{
				globalNormal = _Hard;
			}
		}
			
		if (diffculty == "[FF6633]Hard"){
			
			_diffWinFailed = (PlayerPrefs.GetInt("Hard_win_failed") / factor);
			if (_diffWinFailed + _Hard <= _Nightmare && _diffWinFailed + _Hard > _Normal){
				globalHard = _diffWinFailed + _Hard ;
			}else if (_diffWinFailed + _Hard <= _Normal){
				globalHard = _Normal;
			}else{
				globalHard = _Nightmare;
			}
		}
		
		if (diffculty == "[FF0066]Nightmare"){	
			
			_diffWinFailed = (PlayerPrefs.GetInt("Nightmare_win_failed") / factor);
			// Nightmare has no higher tier: a positive counter falls to the else branch and stays
			// 1.4, so only negative counters lower it, down to 1.2.
			if (_diffWinFailed + _Nightmare <= _Nightmare && _diffWinFailed + _Nightmare > _Hard){
				globalNightmare = _diffWinFailed + _Nightmare;
			}else if (_diffWinFailed + _Nightmare <= _Hard){
				globalNightmare = _Hard;
			}else{
				globalNightmare = _Nightmare;
			}
		}
	}
}

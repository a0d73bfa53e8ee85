/*
 * Draws one large button whose label flips between hiding and showing ads.
 */
using UnityEngine;

public class GuiTest : MonoBehaviour {

	bool isAdsShown = true;

	void OnGUI()
	{
		string buttonText = isAdsShown? "Hide Ads": "Show Ads";
		if(GUI.Button(new Rect(100, 100, 300, 300), buttonText))
		{
			isAdsShown = !isAdsShown; 
			
		}
	}

}

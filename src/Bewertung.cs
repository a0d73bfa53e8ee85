using UnityEngine;

/// <summary>
/// NGUI sends OnClick when this widget is tapped.
/// </summary>
public class Bewertung : MonoBehaviour
{
 	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	void OnClick()
	{
		// The market: scheme opens the store app's page for this package on Android.
		Application.OpenURL("market://details?id=at.selneria.heliport");
	}
	
}

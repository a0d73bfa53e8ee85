using UnityEngine;

/// <summary>
/// Starts the game scene by name; it has to be in the build settings.
/// </summary>
public class Play : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnClick(){

		Application.LoadLevel("Scene01");

	}
}

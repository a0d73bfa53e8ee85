using UnityEngine;

/// <summary>
/// Quits on click; on some platforms Application.Quit has no effect.
/// </summary>
public class Exit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnClick(){
		Application.Quit();
	}
}

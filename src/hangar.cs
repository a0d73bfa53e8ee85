using UnityEngine;

public class hangar : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter (Collision collision)
	{
		// This runs on physical contact, not on triggers. Only a Player-tagged object loads the
		// scene.
		if(collision.gameObject.tag == "Player"){
			Application.LoadLevel("Hangar");
		}
	}
}

/*
 * Orbits the camera in a circle around target while facing it. At start it applies the saved sound
 * volume and any saved quality level.
 */
using UnityEngine;

public class CamRotate : MonoBehaviour {

	public Transform target;
	public float distance = 3.0f;
	public float height = 3.0f;
	public float speed = 0.5f;
	
	void Start(){
	
		// Select_Player_Helecopter's first start has stored a volume of 1 before this runs.
		if (PlayerPrefs.GetFloat ("SOUND VOLUME") >= 0 ) {
			AudioListener.volume =  (PlayerPrefs.GetFloat ("SOUND VOLUME"));
		}
	
		
		if (PlayerPrefs.HasKey ("QUALITYLEVEL")) {
			QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("QUALITYLEVEL"), true);
		}
		
		
	}
	
	void Update(){
		
		
	}

	void LateUpdate () {
		if (target!=null){
			transform.LookAt(target.position);
			// The y value multiplies the target height rather than adding to it: target y 2 with
			// height 3 puts the camera at y 6.
			transform.position = new Vector3	(target.position.x + Mathf.Sin(Time.time * speed) * distance,
											 		target.position.y * height,
													target.position.z + Mathf.Cos(Time.time * speed) * distance);
			
		
		}
	}
}

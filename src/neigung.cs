using UnityEngine;

/// <summary>
/// Tilts this child of the helicopter from stick and device tilt, but only more than 3 units above
/// ground; lower, it returns to level.
/// </summary>
public class neigung : MonoBehaviour {

	float Accneigung;
	public Vector3 lastPosition;
    float distanceToGround; 

    float smoothTime = 0.8f;
    float myVelocity = 0.1f;
	
	void Start(){
		// Needs a parent transform.
		lastPosition = transform.parent.transform.position;
		
		Accneigung = PlayerPrefs.GetFloat("ACCELERATION Y");
		
		if(Application.loadedLevelName == "Start"){
			enabled = false;
		}
	}
	
	void Update () {
		
		if(Activity.z_profiler){
			CodeProfiler.Begin("neigung:Update");
		}
		// Wir suchen den Boden
		
		RaycastHit hit;
		// A miss keeps the previous height. The height starts at 0, so there is no tilt until
		// ground has been found.
		if (Physics.Raycast(transform.position, -Vector3.up, out hit)) {
		    distanceToGround = hit.distance;
		}
		
		//Apply roll
		
		
			
		Vector3 rota = transform.localEulerAngles;
		
		if (distanceToGround > 3 || rota.x != 0) {
			if (distanceToGround > 3 && Input.GetAxis("Vertical") != 0){
				
					// Full stick aims at 10 degrees, whatever the frame rate.
					rota.x = Input.GetAxis("Vertical") * 10.0f;
					rota.x = Mathf.SmoothDampAngle(transform.localEulerAngles.x, rota.x, ref myVelocity, smoothTime);
	              	transform.localEulerAngles = rota;

			}else if(rota.x != 0){
				
					rota.x = 0;
					rota.x = Mathf.SmoothDampAngle(transform.localEulerAngles.x, rota.x, ref myVelocity, smoothTime);
	              	transform.localEulerAngles = rota;
			}
			
			
			//Apply pitch
			if(distanceToGround > 3 && Input.acceleration.y != 0){
				// Tilt is relative to the saved neutral. A reading of -0.4 against -0.6 aims at 4
				// degrees. Any non-zero reading overrides the stick result, and all three
				// smoothing calls share myVelocity.
				rota.x = (Input.acceleration.y - Accneigung) * 20.0f;
				rota.x = Mathf.SmoothDampAngle(transform.localEulerAngles.x, rota.x, ref myVelocity, smoothTime);
                transform.localEulerAngles = rota;
			}
		}
		
		
		if(Activity.z_profiler){
			CodeProfiler.End("neigung:Update");
		}
		
	}
}

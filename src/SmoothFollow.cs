/*
 * Keeps the camera behind and above target, turning and rising toward it with damping each physics
 * step. It also draws on-screen buttons that toggle a minimap camera and pause all audio. Awake
 * sets the minimap's starting state from the saved MiniCam value. Start pins the orthographic
 * camera's view to the top-left corner. Profiler markers wrap the follow step only when
 * Activity.z_profiler is set.
 */
using UnityEngine;


public class SmoothFollow : MonoBehaviour {
	
	public Transform target;
	public Texture miniCameraOn;
	public Texture miniCameraOff;
	public Texture AudioOn;
	public Texture AudioOff;
	public GameObject MiniCamera;
	public Camera OrthoCamera;
	public float distance = 15.0f;
	public float height = 5.0f;
	public float heightDamping = 3.0f;
	public float rotationDamping = 3.0f;
	public int MiniCameraWidth = 200;
	public int MiniCameraHeight = 150;
	private GameObject minCam;
	
     void Awake()
	{
		
		useGUILayout = false;
		// Only a stored 1 turns the minimap on; a missing key reads as 0 and leaves it off.
		if (PlayerPrefs.GetInt ("MiniCam") == 1) {
			MiniCamera.SetActive (true);
		} else {
			MiniCamera.SetActive(false);
		}
	}
	
	void Start(){

		// pixelRect counts from the bottom-left, so Screen.height - MiniCameraHeight puts the view
		// at the top-left corner.
		OrthoCamera.pixelRect = new Rect (0, Screen.height-MiniCameraHeight, MiniCameraWidth, MiniCameraHeight);
	}

	
	void FixedUpdate () {
		if(Activity.z_profiler == true ){ 
			CodeProfiler.Begin("SmoothFolloe:LateUpdate");
		}

		if (target) {
			float wantedRotationAngle = target.eulerAngles.y;
			float wantedHeight = target.position.y + height;
		
			float currentRotationAngle = transform.eulerAngles.y;
			float currentHeight = transform.position.y;
		

			// Damp the rotation around the y-axis
			currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

			// Damp the height
			currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		
		
			// Convert the angle into a rotation
			Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);

			
			// Set the position of the camera on the x-z plane to:
			// distance meters behind the target

			Vector3 newPosition = target.position;
			// The yaw rotates forward onto the heading, and subtracting places the camera distance
			// units behind; at yaw 90 and distance 15 it sits 15 units toward -x.
			newPosition -= currentRotation * Vector3.forward * distance;
			
			// The damped height replaces the target's own y, so only height lags while x and z
			// follow exactly.
			newPosition.y = currentHeight;
			transform.position = newPosition;
		


			// Always look at the target
			transform.LookAt (target);
		}
	
		if(Activity.z_profiler == true){ 
			CodeProfiler.End("SmoothFolloe:LateUpdate");
		}
	}
	
	   void OnGUI() 
	{
			 // Both branches draw the audio toggle at the same spot; they differ only in the
			 // minimap button's texture and action.
			 if (MiniCamera.activeSelf) {
			if (GUI.Button (new Rect (1, 1, 50, 50), miniCameraOff)) {
		
					MiniCamera.SetActive (false);
				}
				// While audio plays the button shows AudioOff, and clicking it pauses every source
				// through AudioListener.pause.
				if (!AudioListener.pause) {
					if (GUI.Button (new Rect (1, 55, 50, 50), AudioOff)) {
						AudioListener.pause = true;
					}
				}	else {
					if (GUI.Button (new Rect (1, 55, 50, 50), AudioOn)) {
						AudioListener.pause = false;
					}
				}
			}
			else
			{
		
				if (GUI.Button (new Rect (1, 1, 50, 50), miniCameraOn)) {
					
					MiniCamera.SetActive (true);
				}
				if (!AudioListener.pause) {
					if (GUI.Button (new Rect (1, 55, 50, 50), AudioOff)) {
						AudioListener.pause = true;
					}
				}	else {
					if (GUI.Button (new Rect (1, 55, 50, 50), AudioOn)) {
						AudioListener.pause = false;
					}
				}
		}
	}
	
	
}

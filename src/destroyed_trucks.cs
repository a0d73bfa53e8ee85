using UnityEngine;

/// <summary>
/// Shows the destroyed-truck count and fails the Scene04 mission once the limit is reached.
/// </summary>
public class destroyed_trucks : MonoBehaviour {
	
	public static int destroyedtrucks = 0; //wird bei destroy von lkw + 1
	
	public int _maxDestroyedTrucks;
	public int _pointsForRescuedTrucks;
	
	public GameObject minicam;
	
	private string  str_destroyedtrucks;	//sting der beim neubeschreiben von der guilable um zu sehen wie viele lkws schon zerstört wurden

	private GUIStyle myStyle = new GUIStyle();
	
	void Start () {
		
		// The count is static and outlives scene loads, so it is reset for each level.
		destroyedtrucks = 0;
		
		// Only ENGLISH and GERMAN set a label. For any other language the string stays null, which
		// concatenates as empty and leaves only the numbers.
		if(Language.language == "ENGLISH"){
			str_destroyedtrucks = "DESTROYED TRUCKS ";
		}
	
		if(Language.language == "GERMAN"){
			str_destroyedtrucks = "ZERSTÖRTE LKWS ";
		}
	
	}
   	
	void Awake () {
		
	    myStyle.normal.textColor = Color.red;
	    myStyle.fontSize = 17;
		myStyle.fontStyle = FontStyle.Bold;
		myStyle.clipping = TextClipping.Overflow;
		
		useGUILayout = false;
	}

	void Update () {
		
		// A limit of 3 fails on the third truck. A limit of 0 fails straight away. A won mission
		// no longer fails.
		if(!mission_finish.missionfinish && destroyedtrucks >= _maxDestroyedTrucks && Application.loadedLevelName == "Scene04"){
			mission_finish.missionfailed = true;
		}
	}
	
	void OnGUI () {
		
		if(!mission_finish.missionfailed){
		
			Camera cam = minicam.GetComponent<Camera>();
			
			// The label sits to the right of the mini camera while that camera shows, and at a
			// fixed x of 60 otherwise.
			if(cam.enabled && minicam.activeSelf ){
				SmoothFollow logic = minicam.GetComponent<SmoothFollow>();
				GUI.Label(new Rect(logic.MiniCameraWidth + 10, 65, 100, 20), (str_destroyedtrucks + destroyedtrucks.ToString() + "/" + _maxDestroyedTrucks.ToString()), myStyle);
			}else{
				GUI.Label(new Rect(60, 65, 100, 20),(str_destroyedtrucks + destroyedtrucks.ToString() + "/" + _maxDestroyedTrucks.ToString()), myStyle);
			}
		}
	}
	
	
}

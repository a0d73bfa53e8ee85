/*
 * Picks enemies for the player's helicopter and aims its turrets at the current one. Awake widens
 * the attack range by the saved radar upgrade and sets the radar's map scale from it. With no
 * target, Update centres the guns and retries selection once a second. With a target, it points
 * the mini camera and rocket at it, turns each named turret within its allowed yaw and drops the
 * target once it is out of range. Selection runs AddAllEnemies, then targetEnemy, then
 * SelectTarget, which passes the choice to the rocket, radar and mini camera; Tab or the Android
 * button steps to the next target.
 */
using UnityEngine;
using System.Collections.Generic;

public class Targetting : MonoBehaviour {

	public GameObject curTarget;
    /// <summary>
    /// Static flag read in Update; while it is set, the rescue helicopter's target is cleared every
    /// frame and a new target is picked unless newTarget is set.
    /// </summary>
    public static bool curTargetTestroy;
	/// <summary>
	/// Copy of attackMaximumDistance that SelectTarget publishes as a static.
	/// </summary>
	public static float MaximumDistance;
	public float distance;
	
	public Camera minicamera;
	public Transform turretHead;
	public Transform turretHead2;
	public Transform turretHead3;
	
	public static GameObject HealthBarTarget = null;	
	
	public float attackMaximumDistance = 50.0f;
	public float attackMinimumDistance = 5.0f;
	public float rotationSpeed = 1.5f;
	
	private float targetselecttimer;
	private float targetselectdealy = 1.0f;
	
	/// <summary>
	/// Enemies within range, nearest first, rebuilt on each AddAllEnemies call; targetEnemy steps
	/// through it by index.
	/// </summary>
	public List<Transform> targets;
	public Transform selectedTarget;
	private Transform myTransform;
	
	public Texture nextTargeImage;
	private GUIStyle myStyle = new GUIStyle();
	
	private float _gunrange;
    public static bool newTarget;

	/// <summary>
	/// Awake has already run, so the range and radar scale are still set in the "Start" scene;
	/// disabling stops only Update and OnGUI.
	/// </summary>
	void Start () {
		
		if(Application.loadedLevelName == "Start"){
			enabled = false;
		}
		
	}
	
	void Awake  () {
		
		
		
		// The radar upgrade key is built from this helicopter's name, matching the keys written on
		// first start, so the 50 unit default becomes 50 plus that upgrade.
		Player_AddExplosion  logic = GetComponent<Player_AddExplosion>();
		
		// hier maximum von raddat berechnen an baze des radars
		attackMaximumDistance = attackMaximumDistance + PlayerPrefs.GetFloat("Increase_Radar" + logic.playerName);
		
		
		
		myTransform = transform;
		
		targets = new List<Transform>();
		
		
		myStyle.normal.textColor = Color.magenta;
		myStyle.fontSize = 17;
		myStyle.fontStyle = FontStyle.Bold;
		myStyle.clipping = TextClipping.Overflow;
		
		
		//Radario scale berechnen des radars
		GameObject radar = GameObject.Find("Radar");
		Radar logic2 = radar.GetComponent<Radar>();
		
		
		// Reduces to 100 / range: a range of 50 gives 50 / (0.5 × 50) = 2, and a range of 100
		// gives 1.
		float ergebniss =  (attackMaximumDistance / (attackMaximumDistance / 100 * attackMaximumDistance));
		
		logic2.mapScale = ergebniss;
		
		
		Gun gunLogic = GetComponent<Gun>();
		// Read once here, so OnGUI compares against this copy.
		_gunrange = gunLogic.GunDisdance;
		
		useGUILayout = false;
	}
	
	void Update () {
		
		if(Activity.z_profiler){
			CodeProfiler.Begin("Targeting:Update");
		}
		
		// Copied every frame so other scripts can read the current target through the static
		// field.
		HealthBarTarget = curTarget;
		
		Rocket rocketLogic = GetComponent<Rocket>();
		
		if(curTargetTestroy){
			
			GameObject RescueHeli = GameObject.Find("Rescue_Mi171");
			
			if(RescueHeli){
				Rescue_AI rescuelogic = RescueHeli.GetComponent<Rescue_AI>();
				
				rescuelogic.target = null;
			}
		  if(!newTarget){
		  	NextTarget();
		  }
		} 
		
		if(curTarget == null){
			
			minicamera.enabled = false;
			
			Gun_ausrichten();
			
			if(rocketLogic != null){
				rocketLogic.target = null;
			}
		
		}
		// Retries at most once per targetselectdealy seconds; the timer keeps counting while a
		// target is held, so losing one retries on the very next frame.
		if(curTarget == null && targetselecttimer >= targetselectdealy){
			NextTarget();
			targetselecttimer= 0;
		}
		targetselecttimer += Time.deltaTime;
		
		
		
		if(curTarget != null){
			
			
			GameObject MiniCam = GameObject.Find("MiniCamera");
			if(MiniCam){
				SmoothFollow MiniCamlogic = MiniCam.GetComponent<SmoothFollow>();
				MiniCamlogic.target = curTarget.transform;
				minicamera.enabled = true;
			}
			
			
			
			if(rocketLogic != null){
				rocketLogic.target = curTarget.transform;
			}
			
			// Measured from the first turret; the same value gates the range marker in OnGUI.
			distance = Vector3.Distance(turretHead.position, curTarget.transform.position);

			if(distance > attackMinimumDistance && distance < attackMaximumDistance){
				
				// Each turret is matched by its object name; a turret with a name not listed here
				// is not rotated.
				if(turretHead.transform.name == "Kanone"){
					
					if(turretHead.localEulerAngles.y < 110 ){
						// Each frame Slerp covers the fraction deltaTime × rotationSpeed of the
						// remaining turn: at 60 frames per second and 1.5, that is 0.025.
						turretHead.rotation = Quaternion.Slerp(turretHead.rotation, Quaternion.LookRotation(curTarget.transform.position - turretHead.position), Time.deltaTime * rotationSpeed);
					}else if(turretHead.localEulerAngles.y > 250){
						turretHead.rotation = Quaternion.Slerp(turretHead.rotation, Quaternion.LookRotation(curTarget.transform.position - turretHead.position), Time.deltaTime * rotationSpeed);
					}
					
					if(turretHead.localEulerAngles.y >= 110){
						if(turretHead.localEulerAngles.y < 250){
						
							// Yaw from 110 up to 250 is out of bounds; the replacement angles take
							// x and z from this object's own local rotation, not from the
							// turret's.
							Vector3 curEulerz = transform.localEulerAngles;
							
							// Held at the nearer edge: below 180 the yaw came over 110.
							if(turretHead.localEulerAngles.y < 180){
								curEulerz.y = 109.9f;
								turretHead.transform.localEulerAngles = curEulerz;
							}else{
								curEulerz.y = 250.1f;
								turretHead.transform.localEulerAngles = curEulerz;
							}
						}
					}
				}//geht nur nach links und rechts
				
				if(turretHead.transform.name == "Kanone_Links"){
					
					if(turretHead.localEulerAngles.y < 170 ){
						turretHead.rotation = Quaternion.Slerp(turretHead.rotation, Quaternion.LookRotation(curTarget.transform.position - turretHead.position), Time.deltaTime * rotationSpeed);
					}else if(turretHead.localEulerAngles.y > 10){
						turretHead.rotation = Quaternion.Slerp(turretHead.rotation, Quaternion.LookRotation(curTarget.transform.position - turretHead.position), Time.deltaTime * rotationSpeed);
					}
					
					// Yaw from 10 up to 170 is blocked: 40 snaps back to 9.9 and 120 to 170.1.
					if(turretHead.localEulerAngles.y >= 10){
						if(turretHead.localEulerAngles.y < 170){
						
							Vector3 curEulerz = transform.localEulerAngles;
							
							if(turretHead.localEulerAngles.y < 90){
								curEulerz.y = 9.9f;
								turretHead.transform.localEulerAngles = curEulerz;
							}else{
								curEulerz.y = 170.1f;
								turretHead.transform.localEulerAngles = curEulerz;
							}
						}
					}
				}//geht nur nach links und rechts
				
				if(turretHead2){
				if(turretHead2.transform.name=="Kanone_Rechts"){
					
					if(turretHead2.localEulerAngles.y < 170 ){
						turretHead2.rotation = Quaternion.Slerp(turretHead2.rotation, Quaternion.LookRotation(curTarget.transform.position - turretHead2.position), Time.deltaTime * rotationSpeed);
					}else if(turretHead2.localEulerAngles.y > 350){
						turretHead2.rotation = Quaternion.Slerp(turretHead2.rotation, Quaternion.LookRotation(curTarget.transform.position - turretHead2.position), Time.deltaTime * rotationSpeed);
					}
					
					// Yaw from 170 up to 350 is blocked, split at 260: 300 snaps to 350.1 and 200
					// to 169.9.
					if(turretHead2.localEulerAngles.y >= 170){
						if(turretHead2.localEulerAngles.y < 350){
						
							Vector3 curEulerz = transform.localEulerAngles;
							
							if(turretHead2.localEulerAngles.y >= 260){
								curEulerz.y = 350.1f;
								turretHead2.transform.localEulerAngles = curEulerz;
							}else{
								curEulerz.y = 169.9f;
								turretHead2.transform.localEulerAngles = curEulerz;
							}
						}
					}
				}//geht nur nach links und rechts
				}
				
				if(turretHead3)
				if(turretHead3.transform.name=="Kanone_Hinten"){
					
					if(turretHead3.localEulerAngles.y >120){
						turretHead3.rotation = Quaternion.Slerp(turretHead3.rotation, Quaternion.LookRotation(curTarget.transform.position - turretHead3.position), Time.deltaTime * rotationSpeed);
					}else if(turretHead3.localEulerAngles.y < 220){
						turretHead3.rotation = Quaternion.Slerp(turretHead3.rotation, Quaternion.LookRotation(curTarget.transform.position - turretHead3.position), Time.deltaTime * rotationSpeed);
					}
					// Here the allowed band lies inside, from 120 up to 220: 230 snaps to 220.1
					// and 100 to 119.9.
					if(turretHead3.localEulerAngles.y >=220 || turretHead3.localEulerAngles.y < 120){
						
						
						Vector3 curEulerz = transform.localEulerAngles;
							
						if(turretHead3.localEulerAngles.y >=220){
							curEulerz.y = 220.1f;
							turretHead3.transform.localEulerAngles = curEulerz;
						}else{
							curEulerz.y = 119.9f;
							turretHead3.transform.localEulerAngles = curEulerz;
						}
						
					}
				}
			}
			
			// Clearing the target lets the retry branch above select a new one on a later frame.
			if(distance > attackMaximumDistance){
				curTarget = null;
			}
		}
		
		// Change targets, select nearest target first.
		if(Input.GetKeyDown(KeyCode.Tab)){
			NextTarget();
            // Marks a manual pick so that a pending curTargetTestroy does not re-select over it.
            newTarget = true;
		}
		
		if(Activity.z_profiler){
			CodeProfiler.End("Targeting:Update");
		}
	
	}
	
	void OnGUI(){
		
		if(Application.platform == RuntimePlatform.Android){
            // The button is drawn only on Android, at a position that depends on screen height.
            if(GUI.Button(new Rect(90, Screen.height / 3 + 110, 100, 100), nextTargeImage)){
                NextTarget();
                newTarget = true;
            }
        }
		
		// The marker shows only while a target is held and is closer than the gun range read in
		// Awake.
		if(_gunrange > distance && curTarget != null){
			GUI.Label (new Rect(5, 105, 50,50), nextTargeImage);	
		}
	}
	
	void Gun_ausrichten() {
		
		// Centres the first two turrets at yaw 0, again with x and z taken from this object;
		// turretHead3 keeps its angle.
		Vector3 curEulerz = transform.localEulerAngles;
		curEulerz.y = 0;
		turretHead.transform.localEulerAngles = curEulerz;
		
		if(turretHead2 != null){
			turretHead2.transform.localEulerAngles = curEulerz;
		}
	}
	
	/// <summary>
	/// Sorts the shared EnemyList.AllEnemies list in place by distance to this object, so the new
	/// order is visible to every other user of that list.
	/// </summary>
	public void AddAllEnemies () {
		targets.Clear();
		
		EnemyList.AllEnemies.Sort (delegate(Transform t1, Transform t2) {
		   return Vector3.Distance(t1.position, myTransform.position).CompareTo(Vector3.Distance(t2.position, myTransform.position));
		});
		
		foreach(Transform enemy in EnemyList.AllEnemies){
			// Because the list was sorted just before, targets ends up nearest first; enemies at
			// or beyond attackMaximumDistance are left out.
			if(Vector3.Distance(enemy.transform.position, myTransform.position) < attackMaximumDistance){
					AddTarget(enemy.transform);
			}
		}
		
		// With no enemy in range, curTarget is cleared but selectedTarget is kept.
		if(targets.Count == 0){
			curTarget = null;	
		}else{
			targetEnemy();
		}
	}
	
	public void AddTarget(Transform enemy) {
		targets.Add(enemy);
	}
	
	void targetEnemy() {
		if(selectedTarget == null){
			selectedTarget = targets[0];
			curTarget = selectedTarget.gameObject;
		}else{
			// A selectedTarget missing from the list gives -1, which steps to 0, the nearest;
			// otherwise the index steps on and wraps, so with three targets index 2 goes to 0. The
			// list is re-sorted on every call, so "next" follows the current distance order.
			int index = targets.IndexOf(selectedTarget);
			if(index < targets.Count - 1){
				index++;
			}else{
				index =0;	
			}
			selectedTarget = targets[index];
		}
		SelectTarget();
	}
	
	void SelectTarget(){
		curTarget = selectedTarget.gameObject;
		Rocket logic = GetComponent<Rocket>();
		if(logic != null){
			logic.target = curTarget.transform;
		}
		
		GameObject radar = GameObject.Find("Radar");
		Radar logic2 = radar.GetComponent<Radar>();
		logic2.target = curTarget.transform.gameObject;
		
		GameObject MiniCam = GameObject.Find("MiniCamera");
		if(MiniCam){
			SmoothFollow MiniCamlogic = MiniCam.GetComponent<SmoothFollow>();
			MiniCamlogic.target = curTarget.transform;
			minicamera.enabled = true;
		}
		
		// Updated only when a target is chosen.
		MaximumDistance = attackMaximumDistance;
	}
	
	void NextTarget(){
		AddAllEnemies();
	}
	
	void DeselectTarget(){
		selectedTarget = null;
	}
}

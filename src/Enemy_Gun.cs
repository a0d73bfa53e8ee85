/*
 * Turns one or two turret heads toward a target and fires raycast shots at an interval scaled by
 * difficulty. Start reads the difficulty and effects settings from PlayerPrefs and divides the
 * fire delay by a global multiplier. Each Update switches the muzzle particles off, turns the
 * turret, and fires once the timer reaches the delay. A shot plays sound, shows particles when
 * effects are on, and spawns an impact only when its ray hits a collider tagged Player. Heads
 * named Kanone, Kanone_Links and Kanone_Rechts are held to limited yaw ranges, while Kanone360
 * turns freely.
 */
using UnityEngine;

public class Enemy_Gun : MonoBehaviour {
	
	public float rotationSpeed = 1.5f;	
	public Transform turretHead;
	public Transform turretHead2;
	public Transform target;
	public float weapon_Fire_Delay;
	public GameObject bullet_Impact_Prefab;
	private float weapon_Fire_Timer;
	public GameObject gun_Emitter_Object;
	public GameObject gun_Emitter_Object2;
	string diffculty;
	
	int effects;
	// Use this for initialization
	void Start () {
	// The stored value must match one of the four strings exactly, bracketed prefix included; a
	// value that matches none leaves the delay unchanged.
	diffculty = PlayerPrefs.GetString("Difficulty");
	effects = PlayerPrefs.GetInt("Effects");
	if(diffculty == "[99FF66]Easy"){
	// The delay is divided by the multiplier, so a larger multiplier means faster fire: a delay of
	// 2 divided by 4 gives 0.5 seconds between shots.
	weapon_Fire_Delay = weapon_Fire_Delay/Mission_Diffculty.globalEasy;	
	}
	if(diffculty == "[FFFFFF]Normal"){
	weapon_Fire_Delay = weapon_Fire_Delay/Mission_Diffculty.globalNormal;	
	}
	if(diffculty == "[FF6633]Hard"){
	weapon_Fire_Delay = weapon_Fire_Delay/Mission_Diffculty.globalHard;	
	}
	if(diffculty == "[FF0066]Nightmare"){
	weapon_Fire_Delay = weapon_Fire_Delay/Mission_Diffculty.globalNightmare;	
	}
	}
	
	// Update is called once per frame
	void Update () {
		if(Activity.z_profiler){
			CodeProfiler.Begin("Enemy_Gun:Update");
		}
		
		// Emission is cleared every frame, so the emit flag set by Fire lasts only until the next
		// Update and gives a short muzzle flash.
		gun_Emitter_Object.particleEmitter.emit = false;
		if(gun_Emitter_Object2 != null){
		gun_Emitter_Object2.particleEmitter.emit = false;
		}
		
		if(target){
			GuntoTarget();
		}
		
		// The timer keeps growing while there is no target, so the first shot after a target
		// appears fires at once.
		if(target && weapon_Fire_Timer >= weapon_Fire_Delay){
			
			Fire();
		}
		
		weapon_Fire_Timer += Time.deltaTime;
		
		
		if(Activity.z_profiler){
		CodeProfiler.End("Enemy_Gun:Update");
		}
		
		
		
		
	}
	
	void Fire(){
		// The timer resets even when the ray misses, so a missed shot still uses up the whole
		// delay.
		weapon_Fire_Timer = 0f;
        RaycastHit hit;
		
		if(Physics.Raycast(gun_Emitter_Object.transform.position, gun_Emitter_Object.transform.forward, out hit)){
			 
			  // Hits on colliders not tagged Player produce no sound, particles or impact.
			  if(hit.collider.tag == "Player"){
				gun_Emitter_Object.audio.Play();
				if(effects == 1){
			      gun_Emitter_Object.particleEmitter.emit = true;
				}
			
				Instantiate(bullet_Impact_Prefab, hit.point, Quaternion.LookRotation(hit.normal));
			
			  }
			 
		}
		
		// The second barrel fires on the same tick with its own ray and reuses the hit variable.
		if(gun_Emitter_Object2){
		
		if(Physics.Raycast(gun_Emitter_Object2.transform.position, gun_Emitter_Object2.transform.forward, out hit)){
			  if(hit.collider.tag == "Player"){
				  
			      if(effects == 1){
				  gun_Emitter_Object2.particleEmitter.emit = true;
			      }
			
				  gun_Emitter_Object2.audio.Play();
				
				  Instantiate(bullet_Impact_Prefab, hit.point, Quaternion.LookRotation(hit.normal));
			
			  }
			 
		  }
		 }
	}
	
	void GuntoTarget(){
		
		// The behaviour depends on the head's object name; a name that matches none of the checks
		// leaves the head unmoved.
		if(turretHead.transform.name == "Kanone360"){
			
             turretHead.rotation = Quaternion.Slerp(turretHead.rotation, Quaternion.LookRotation(target.transform.position - turretHead.position), rotationSpeed * Time.deltaTime);			
		}
		
		if(turretHead.transform.name == "Kanone"){
			// Yaw below 110 or above 250 counts as inside the allowed arc. Slerp covers
			// rotationSpeed * deltaTime of the remaining angle each frame, for example 1.5 * 0.02
			// = 0.03.
			if(turretHead.localEulerAngles.y < 110){
	           turretHead.rotation = Quaternion.Slerp(turretHead.rotation, Quaternion.LookRotation(target.transform.position - turretHead.position), rotationSpeed * Time.deltaTime);
              
			}
          else if(turretHead.localEulerAngles.y > 250 ){
			   turretHead.rotation = Quaternion.Slerp(turretHead.rotation, Quaternion.LookRotation(target.transform.position - turretHead.position), rotationSpeed * Time.deltaTime);
          }
			
			
			// When yaw lands from 110 up to 250, the head's local angles are replaced by this
			// object's own local angles with yaw set to 109.9.
			if(turretHead.localEulerAngles.y >= 110 ){
				if(turretHead.localEulerAngles.y < 250 ){
					var haupt = transform.localEulerAngles;
					if(turretHead.localEulerAngles.y >= 110){
					haupt.y = 109.9f;
					turretHead.transform.localEulerAngles = haupt;
				}else{
					haupt.y = 250.1f;
					turretHead.transform.localEulerAngles = haupt;
				}
					
				}
			}
		}
		if(turretHead.transform.name == "Kanone_Links"){
		   	// Every yaw passes one of these two tests, so the head turns each frame. The block
		   	// below then sets yaw to 9.9 whenever it falls from 10 up to 170.
		   	if(turretHead.localEulerAngles.y < 170){
	           turretHead.rotation = Quaternion.Slerp(turretHead.rotation, Quaternion.LookRotation(target.transform.position - turretHead.position), rotationSpeed * Time.deltaTime);              
			}
          else if(turretHead.localEulerAngles.y > 10 ){
			   turretHead.rotation = Quaternion.Slerp(turretHead.rotation, Quaternion.LookRotation(target.transform.position - turretHead.position), rotationSpeed * Time.deltaTime);
          }
			
			
			if(turretHead.localEulerAngles.y >= 10 ){
				if(turretHead.localEulerAngles.y < 170 ){
					var haupt = transform.localEulerAngles;
					if(turretHead.localEulerAngles.y >= 10){
					haupt.y = 9.9f;
					turretHead.transform.localEulerAngles = haupt;
				}else{
					haupt.y = 170.1f;
					turretHead.transform.localEulerAngles = haupt;
				}
					
				}
			}
		}
		// The second head is optional and is handled only when it is named Kanone_Rechts. It turns
		// when yaw is below 170 or above 350, and yaw from 170 up to 350 is set to 350.1.
		if(turretHead2){
		if(turretHead2.transform.name == "Kanone_Rechts"){
		   		if(turretHead2.localEulerAngles.y < 170){
	           turretHead2.rotation = Quaternion.Slerp(turretHead2.rotation, Quaternion.LookRotation(target.transform.position - turretHead2.position), rotationSpeed * Time.deltaTime);
              
			}
          else if(turretHead2.localEulerAngles.y > 350 ){
			   turretHead2.rotation = Quaternion.Slerp(turretHead2.rotation, Quaternion.LookRotation(target.transform.position - turretHead2.position), rotationSpeed * Time.deltaTime);
          }
			
			
			if(turretHead2.localEulerAngles.y >= 170 ){
				if(turretHead2.localEulerAngles.y<350){
					var haupt = transform.localEulerAngles;
					if(turretHead2.localEulerAngles.y >= 170 ){
					haupt.y = 350.1f;
					turretHead2.transform.localEulerAngles = haupt;
				}else{
					haupt.y = 169.9f;
					turretHead2.transform.localEulerAngles = haupt;
				}
					
				}
			}
		}
		}
		
		}
}

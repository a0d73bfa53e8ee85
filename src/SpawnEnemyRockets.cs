/*
 * Keeps one rocket named Rocketclone plus rocketNr under parentObject. Whenever that child is
 * missing, a new one is made from the prefab at this object's position and rotation. The check
 * runs at Start and then every reloadRocketTime seconds, so a launched rocket, which leaves its
 * parent, is replaced at the next check.
 */
using UnityEngine;

public class SpawnEnemyRockets : MonoBehaviour {
	public GameObject rocket_prefab;  
	public GameObject parentObject;
	private GameObject rocket;
	public string rocketNr;
	public float reloadRocketTime = 1f;
	private float reloadRocketTimer;
	


	void Start () {
		
		respawn_rocket();
	}
	

	void Update () {
		if(Activity.z_profiler){
		 CodeProfiler.Begin("SpawnEnemyRockets:FixedUpdate");
		}
	
	if(reloadRocketTimer >= reloadRocketTime){
		 respawn_rocket();
		 reloadRocketTimer = 0;
		}
		
		reloadRocketTimer += Time.deltaTime;
		
		if(Activity.z_profiler){
			CodeProfiler.End("SpawnEnemyRockets:FixedUpdate");
		}
	}
	
	
	void respawn_rocket(){
		// FindChild looks only at direct children of parentObject.
		var rocketclone = parentObject.transform.FindChild("Rocketclone"+rocketNr);
			if(rocketclone == null){
			rocket = Instantiate(rocket_prefab,transform.position,transform.rotation) as GameObject;
			rocket.name = "Rocketclone"+rocketNr;
			rocket.transform.parent = parentObject.transform;
		    rocket.transform.localScale = new Vector3 (1F, 1F, 1F);  
			
			}
	}
	
	}

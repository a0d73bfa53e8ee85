/*
 * Drives a truck along its waypoint list in physics steps, going back to the first point after the
 * last one. It moves only while the engine value on "info_engine" rounds up above zero. In
 * "Scene04", reaching "WP_END" marks the mission finished and destroys the truck.
 */
using UnityEngine;
using System.Collections.Generic;

public class Truck_AI : MonoBehaviour {
	
	public float moveSpeed = 6f;
	
	private bool rotatetoWP = false;
	
	public List<Transform> waypoints;//liste von den waypunkten , öffentlich gemacht damit sich der spawn manager vom level die punkte holen kann
	private int currentWaypoint;//aktuelle waypoint
		
	void FixedUpdate () {
		
		if(waypoints.Count != 0){
			WaypointWalk();
		}
	}
	
	protected void WaypointWalk(){
		if(Activity.z_profiler){
			CodeProfiler.Begin("Truck_AI : WaypointWalk");
		}
		Vector3 targetPoint = waypoints[currentWaypoint].position;
		
		Vector3 moveDirection = targetPoint - transform.position;
		// Height is ignored, so distance and heading are measured on the flat.
		moveDirection.y = 0;
		
		
		if (moveDirection.magnitude < 2 && Application.loadedLevelName == "Scene04" && waypoints[currentWaypoint].name == "WP_END") {
		
			mission_finish.missionfinish_tmp = true;
			Destroy(gameObject);
		}
		
		
		GameObject engineobj = GameObject.Find("info_engine");
		Engine enginelogic = engineobj.GetComponent<Engine>();
		
		// CeilToInt means any value above 0, even 0.1, keeps the truck moving.
		if(Mathf.CeilToInt(enginelogic.engine) > 0){
		
			if (moveDirection.magnitude > 1f) {
				
				// Turns once per waypoint; rotatetoWP is cleared whenever the next point is
				// chosen.
				if(!rotatetoWP){
					rigidbody.MoveRotation(Quaternion.LookRotation(moveDirection));
					rotatetoWP = true;
				}
				
		    	// Inside FixedUpdate, deltaTime is the physics step, so at 0.02 s a speed of 6
		    	// moves the truck 0.12 per step.
		    	rigidbody.MovePosition(rigidbody.position + moveDirection.normalized * moveSpeed * Time.deltaTime);
		     } else {
				
				if (currentWaypoint < waypoints.Count - 1) {

		      	 currentWaypoint++;
					rotatetoWP = false;
				}else{
					
					currentWaypoint = 0;
					rotatetoWP = false;
				}
		     }
		}
		if(Activity.z_profiler){
			CodeProfiler.End("Truck_AI : WaypointWalk");
		}	
	}
}

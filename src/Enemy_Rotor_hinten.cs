/*
 * Spins this object around its local X axis at 250 degrees per second, scaled by frame time.
 */
using UnityEngine;

public class Enemy_Rotor_hinten : MonoBehaviour {

	
		
	float enginespeed = 5f;


	void Update () {
		if(Activity.z_profiler){
		CodeProfiler.Begin("enemy_rotate_haupt:FixedUpdate");
		}
		Rotate();
		if(Activity.z_profiler){
		CodeProfiler.End("enemy_rotate_haupt:FixedUpdate");
		}
	}
	
void Rotate(){
    transform.Rotate(enginespeed *Time.deltaTime * 50, 0, 0);
	}
}

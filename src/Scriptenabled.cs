/*
 * Enables this enemy's Enemy_AI and Enemy_AddExplosion only while the nearest Player-tagged object
 * found at Start is closer than the minDistanceAI of SpawnOrActivateEnemy on the same object. With
 * no target, or when out of range, both components are disabled every physics step. The target is
 * chosen once, so Player objects that appear later are not considered.
 */
using UnityEngine;

public class Scriptenabled : MonoBehaviour {
	public GameObject target;
	GameObject closest;
	void Start () {
	target = FindClosestEnemy();
	}
	
void FixedUpdate () {
	if (target){
	SpawnOrActivateEnemy spawnOrActivateEnemy = this.GetComponent<SpawnOrActivateEnemy>();
    float value = spawnOrActivateEnemy.minDistanceAI;
	if ((target.transform.position -transform.position).magnitude < value) {
     gameObject.GetComponent<Enemy_AddExplosion> ().enabled = true;
     gameObject.GetComponent<Enemy_AI> ().enabled = true;
    } else {
       gameObject.GetComponent<Enemy_AddExplosion> ().enabled = false;
       gameObject.GetComponent<Enemy_AI> ().enabled = false;
     }
	}else{
	 	gameObject.GetComponent<Enemy_AddExplosion> ().enabled = false;
        gameObject.GetComponent<Enemy_AI> ().enabled = false;
	}
	}

/// <summary>
/// It compares squared distances to avoid square roots and returns null when no Player-tagged
/// object exists.
/// </summary>
public GameObject FindClosestEnemy() {
		GameObject[] gos = GameObject.FindGameObjectsWithTag("Player");

		float distance = Mathf.Infinity;
		Vector3 position = transform.position;

		// Iterate through them and find the closest one
		foreach (GameObject go in gos) {
			Vector3 diff = (go.transform.position - position);
			float curDistance = diff.sqrMagnitude;
			if (curDistance < distance) {
				closest = go;
				distance = curDistance;
			}
		}
		return closest;
	}	
}

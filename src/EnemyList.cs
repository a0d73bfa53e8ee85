/*
 * Holds one static list of enemy transforms shared by every instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyList : MonoBehaviour {

	public EnemyList(){
		
		
	
	}
    public static List<Transform> AllEnemies = new List<Transform>();

}

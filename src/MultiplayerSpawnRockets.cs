using UnityEngine;

/// <summary>
/// Fills one named rocket slot under the networked player, as SpawnEnemyRockets does for enemies.
/// </summary>
public class MultiplayerSpawnRockets : MonoBehaviour {
	public GameObject rocket_prefab;
	public GameObject parentObject;
	private GameObject rocket;
	public string rocketNr;

	public void respawn_rocket(){
		// A new rocket is created only when the slot name is free; a launched rocket frees it by
		// unparenting.
		Transform rocketclone = parentObject.transform.FindChild("Multiplayer_Rocketclone" + rocketNr);
		if(rocketclone == null){
			rocket = Instantiate(rocket_prefab, transform.position, transform.rotation) as GameObject;
			rocket.name = "Multiplayer_Rocketclone" + rocketNr;
			rocket.transform.parent = parentObject.transform;
		}
	}
}

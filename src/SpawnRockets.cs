/*
 * Keeps one rocket, named Rocketclone plus rocketNr, under parentObject at this spawn point. It
 * creates the rocket only when that child is missing and Rocket_Ammo_count is above zero, then
 * lowers that count by one.
 */
using UnityEngine;

public class SpawnRockets : MonoBehaviour {
	public GameObject rocket_prefab;
	public GameObject parentObject;
	private GameObject rocket;
	public string rocketNr;

	// Use this for initialization
	void Awake()
	{
		// Every spawn point writes the same full-ammo value here, before any Start refill spends
		// from it.
		PlayerPrefs.SetInt("Rocket_Ammo_count", PlayerPrefs.GetInt("Rocket_Ammo"));
	}

	// Update is called once per frame
	void Update ()
	{
	}

	public void respawn_rocket()
	{
		Transform rocketclone = parentObject.transform.FindChild("Rocketclone" + rocketNr);
		if(rocketclone == null && PlayerPrefs.GetInt("Rocket_Ammo_count") > 0)
		{
			rocket = Instantiate(rocket_prefab, transform.position, transform.rotation) as GameObject;
			rocket.name = "Rocketclone" + rocketNr;
			rocket.transform.parent = parentObject.transform;
			PlayerPrefs.SetInt("Rocket_Ammo_count", PlayerPrefs.GetInt("Rocket_Ammo_count") - 1);
		}
	}
}

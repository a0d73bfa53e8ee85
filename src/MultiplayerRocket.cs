/*
 * Lets the owning player launch homing rockets taken from its own child objects. Left Control, or
 * the Android fire button, rebuilds the list of child rockets whose names match. It then picks the
 * next rocket, gives it the target and the player's transform, and plays its sound. The field
 * selectedRocket is kept between presses, so repeated presses step through the rebuilt list. Eight
 * spawners refill the rockets at Start and from the Android load button.
 */
using UnityEngine;
using System.Collections.Generic;

public class MultiplayerRocket : MonoBehaviour {
	
	public List<Transform> rockets;
	
	private Transform myTransform;
	public Transform selectedRocket = null;
	public Transform target;
	public Texture rocketLoad;
	public Texture rocketFire;
	
	public MultiplayerSpawnRockets spawn01;
	public MultiplayerSpawnRockets spawn02;
	public MultiplayerSpawnRockets spawn03;
	public MultiplayerSpawnRockets spawn04;
	public MultiplayerSpawnRockets spawn05;
	public MultiplayerSpawnRockets spawn06;
	public MultiplayerSpawnRockets spawn07;
	public MultiplayerSpawnRockets spawn08;

	
	void Start () {	
		// Disabling stops Update and OnGUI on copies owned by other players, but the rest of Start
		// still runs, so every copy calls its spawners.
		if(networkView.isMine == false)
			enabled = false;
		
		spawn01.respawn_rocket();
		spawn02.respawn_rocket();
		spawn03.respawn_rocket();
		spawn04.respawn_rocket();
		spawn05.respawn_rocket();
		spawn06.respawn_rocket();
		spawn07.respawn_rocket();
		spawn08.respawn_rocket();	
	}


	void FixedUpdate () {
	}
	
		
	void Update () {
		if (Input.GetKeyDown (KeyCode.LeftControl)) {
		if(target!=null)
		{
			Vector3 distanceVector = target.transform.position - transform.position;
			// The check passes within either limit, so the larger of the two ranges applies.
			if(distanceVector.magnitude < Targetting.MaximumDistance || distanceVector.magnitude < NetworkTargetting.MaximumDistance  )	
			{
				myTransform = transform;
				// The list is rebuilt on each press, so rockets that were launched or respawned
				// are picked up again.
				rockets = new List<Transform>();
				
				AddAllPlayerRockets();
				if(rockets.Count > 0){
				targetRocket();
				selectedRocket.audio.Play();
				}
			}
		}
		}
	}

	public void AddAllPlayerRockets()
	{
		Transform[] children = GetComponentsInChildren<Transform>();
		foreach(Transform t in children)
		{
			// For each child, names ending in 0 up to the child count minus one are tried; with 5
			// children, suffixes 0 to 4 match.
			for(int i = 0 ; i < children.Length ; i++)
			{
				if(t.name == "Multiplayer_Rocketclone"+i.ToString() )
					AddTarget(t.transform);
			}
		}
	}
	
	public void AddTarget(Transform rocket)
	{
		rockets.Add(rocket);
	}
	
	private void SortTargetsByDistance()
	{
		// This sorts in ascending order of distance from the player, so index 0 is the closest
		// rocket.
		rockets.Sort(delegate(Transform t1, Transform t2) {
			return Vector3.Distance(t1.position, myTransform.position).
				CompareTo(Vector3.Distance(t2.position, myTransform.position));
		});
	}
	
	private void targetRocket()
	{
		if(selectedRocket == null)
		{
			SortTargetsByDistance();
			// Nearest rocket starts the cycle; the callers fire only when a rocket is docked.
			selectedRocket = rockets[0];
		}
		else
		{
			// If the old selection is no longer in the new list, IndexOf gives -1 and the index
			// becomes 0. With one rocket, -1 < 0, so the index also becomes 0.
			int index = rockets.IndexOf(selectedRocket);
			
			if(index < rockets.Count - 1)
				index++;
			else
				index = 0;

			selectedRocket = rockets[index];
		}
		SelectTarget();
	}
	
	
	private void SelectTarget()
	{
		//Set the target for our selected rocket
		MultiplayerRocket_prefap rocketprefab = selectedRocket.GetComponent<MultiplayerRocket_prefap>();
		// This relies on target being non-null, which both callers check first.
		rocketprefab.target = target.transform;//Set the target of selected rocket
		rocketprefab.myTransform = myTransform.transform;//Set the Transform for the player,since we called it
	}
	

	
	private void OnGUI()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			// The on-screen fire button needs a target, but skips the range check of Update.
			if(GUI.Button (new Rect(Screen.width-190, Screen.height/3+120,180,80), rocketFire) && target != null)
			{
				myTransform = transform;
				
				rockets = new List<Transform>();
				
				AddAllPlayerRockets();
				if(rockets.Count > 0){
				targetRocket();
				selectedRocket.audio.Play();
				}
			}
			// Each of the eight spawners respawns its rocket, the same as at Start.
			if(GUI.Button(new Rect (Screen.width-190, Screen.height/3+10, 180, 80), rocketLoad))
			{
				spawn01.respawn_rocket();
				spawn02.respawn_rocket();
				spawn03.respawn_rocket();
				spawn04.respawn_rocket();
				spawn05.respawn_rocket();
				spawn06.respawn_rocket();
				spawn07.respawn_rocket();
				spawn08.respawn_rocket();
			}
		}
	}
}

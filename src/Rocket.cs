/*
 * Rocket launcher for the player. Up to eight SpawnRockets points (the last two optional) hang
 * rocket objects, named Rocketclone plus a number, under a parent; Start, the L key and the
 * Android reload button refill them. Firing with Left Alt or the Android button needs a target. It
 * rebuilds the list of rocket children, picks one, hands it the target and the launcher transform
 * so Rocket_prefab flies it, and spends one Rocket_Ammo. When nothing is loaded, a voice line for
 * the current language plays, throttled by _audioplay and Pause.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Rocket : MonoBehaviour {
	public List<Transform> rockets;
	private Transform myTransform;
	public Transform selectedRocket;
	public Transform target;

	public Texture rocketLoad;
	public Texture rocketFire;
	public SpawnRockets spawn01;
	public SpawnRockets spawn02;
	public SpawnRockets spawn03;
	public SpawnRockets spawn04;
	public SpawnRockets spawn05;
	public SpawnRockets spawn06;
	public SpawnRockets spawn07;
	public SpawnRockets spawn08;
    public GameObject AudioEnglisch;
    public GameObject AudioGerman;
	
	private bool _audioplay;

	void Awake()
	{
		useGUILayout = false;
	}

	void Start () {
		// On a network client, instances owned by other players stop updating and drawing GUI, so
		// only the local launcher reads input. The refill code below still runs.
		if (Network.isClient && !networkView.isMine)
		{
			enabled = false;
		}

		spawn01.respawn_rocket();
		spawn02.respawn_rocket();
		spawn03.respawn_rocket();
		spawn04.respawn_rocket();
		spawn05.respawn_rocket();
		spawn06.respawn_rocket();
		if(spawn07)
		{
			spawn07.respawn_rocket();
		}
		if(spawn08)
		{
			spawn08.respawn_rocket();
		}
	}

	void FixedUpdate()
	{
	}
	
	void Update()
	{
		//fire Left Alt
		if (Input.GetKeyDown(KeyCode.LeftAlt) && target != null)
		{
			Vector3 targetDirection = target.transform.position - transform.position;
		
			// Fires when the target is within either targeting range, which amounts to the larger
			// of the two.
			if (targetDirection.magnitude < Targetting.MaximumDistance ||
			    targetDirection.magnitude < NetworkTargetting.MaximumDistance)
			{
				Fire();			
			}
		}

		//reload L
		if(Input.GetKeyDown(KeyCode.L) && PlayerPrefs.GetInt("Rocket_Ammo_count") > 0)
		{
			spawn01.respawn_rocket();
			spawn02.respawn_rocket();
			spawn03.respawn_rocket();
			spawn04.respawn_rocket();
			spawn05.respawn_rocket();
			spawn06.respawn_rocket();
			if(spawn07)
			{
				spawn07.respawn_rocket();
			}
			if(spawn08)
			{
				spawn08.respawn_rocket();
			}
		}
	}
	
	public void AddAllPlayerRockets()
	{
		Transform[] children = GetComponentsInChildren<Transform>();
		
		foreach (Transform child in children)
		{
			// Matches names Rocketclone0 up to one less than the number of transforms found, so
			// each rocket's rocketNr must be a number in that range. Each child matches at most
			// one i and is added once.
			for(int i = 0; i < children.Length; i++)
			{
				if (child.name == "Rocketclone" + i)
				{	
					AddTarget(child.transform);
				}
			}
		}
	}

	public void AddTarget(Transform rocket)
	{
		rockets.Add(rocket);
	}

	private void SortTargetsByDistance()
	{
		// Orders rockets by distance to the launcher, nearest first. myTransform must already be
		// set, which Fire does before this is called.
		rockets.Sort(delegate(Transform t1, Transform t2) {
			return Vector3.Distance(t1.position, myTransform.position).CompareTo
				(Vector3.Distance(t2.position, myTransform.position));
		});
	}
	
	private void targetRocket()
	{
		if (selectedRocket == null)
		{
			// Only the first pick is by distance; later picks step through the list in child
			// order.
			SortTargetsByDistance();
			selectedRocket = rockets[0];
		}
		else
		{
			// A launched rocket is unparented by Rocket_prefab, so it is missing from the rebuilt
			// list; IndexOf then gives -1 and the cycle restarts at index 0. For example, with
			// three rockets and index 2 selected, the next pick is index 0.
			int index = rockets.IndexOf(selectedRocket);
			
			if (index < rockets.Count - 1)
			{
				index += 1;
			}
			else
			{
				index = 0;
			}			
			selectedRocket = rockets[index];
		}		
		SelectTarget();
	}

	private void SelectTarget()
	{
		Rocket_prefab rocketprefab = selectedRocket.GetComponent<Rocket_prefab>();
		// Setting target is what launches the rocket, because Rocket_prefab starts flying once its
		// target is set.
		rocketprefab.target = target.transform;
		rocketprefab.myTransform = myTransform.transform;
	}

	private void Fire()
	{
		// Rocket_Ammo minus Rocket_Ammo_count is the number of loaded rockets. For example, 10
		// ammo sets the count to 10 in SpawnRockets.Awake and six spawns bring it to 4, so 6 are
		// loaded; one shot lowers Rocket_Ammo to 9, leaving 5.
		if(PlayerPrefs.GetInt("Rocket_Ammo") - PlayerPrefs.GetInt("Rocket_Ammo_count") > 0)
		{
			myTransform = transform;
			// Rebuilt on every shot, so rockets already launched or destroyed drop out.
			rockets = new List<Transform>();
			AddAllPlayerRockets();
			targetRocket();
			
			selectedRocket.audio.Play();
			
			Player_AddExplosion.rocketfire = true;
			if(PlayerPrefs.GetInt("Rocket_Ammo") > 0)
			{
				PlayerPrefs.SetInt("Rocket_Ammo", PlayerPrefs.GetInt("Rocket_Ammo") - 1);
			}
			// A successful shot lifts the mute at once, so the next empty attempt is announced.
			_audioplay = false;
		}
		else
        {
            if (Language.language == "GERMAN" && !_audioplay)
            {
                AudioGerman.audio.Play();
            }
            if (Language.language == "ENGLISH" && !_audioplay)
            {
                AudioEnglisch.audio.Play();
            }
            _audioplay = true;
            StartCoroutine("Pause", 2);
        }
    }
    IEnumerator Pause(int pause)
    {
        yield return new WaitForSeconds(pause);
        StopCoroutine("Pause");
        _audioplay = false;
    }

	void OnGUI()
	{
		//this for is mobile phone
		if (Application.platform == RuntimePlatform.Android && Application.loadedLevelName != "Start")
		{
			// The rocket fire button needs a target but, unlike Left Alt, skips the distance
			// check.
			if(GUI.Button(new Rect(Screen.width - 190, Screen.height / 3 + 10, 180, 80), rocketFire) && target != null)
			{
				Fire();			
			}
			if(GUI.Button(new Rect(Screen.width - 190, Screen.height / 3 + 230, 180, 80), rocketLoad) &&
			  PlayerPrefs.GetInt("Rocket_Ammo_count") > 0)
			{
				spawn01.respawn_rocket();
				spawn02.respawn_rocket();
				spawn03.respawn_rocket();
				spawn04.respawn_rocket();
				spawn05.respawn_rocket();
				spawn06.respawn_rocket();
				if(spawn07)
				{
					spawn07.respawn_rocket();
				}
				if(spawn08)
				{
					spawn08.respawn_rocket();
				}
			}
		}
	}
}

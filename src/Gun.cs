/*
 * Hitscan gun for the player. Awake adds the purchased range and delay upgrades from PlayerPrefs,
 * and Start turns off up to three muzzle particle emitters. Each frame, Fire is called once the
 * shared timer has reached the fire delay: through the Fire1 button in Update off Android, or
 * through a held on-screen button in OnGUI on Android. Fire casts one ray per present emitter, and
 * each ray that hits an object whose name starts with Enemy or Rocketclone shows effects, spawns
 * an impact and spends one round of the Gun_Ammo pref. With no ammo it plays a voice line for the
 * current language, throttled by _audioplay and the Pause coroutine.
 */
using UnityEngine;
using System.Collections;

public class Gun : MonoBehaviour {
	/// <summary>
	/// Ray length in world units for every barrel; Awake raises it by the upgrade saved for this
	/// player.
	/// </summary>
	public float GunDisdance = 200;
	public GameObject gun_Emitter_Object;
	/// <summary>
	/// The second and third emitters are optional and every use of them is null-checked, so a gun
	/// may have one to three barrels.
	/// </summary>
	public GameObject gun_Emitter_Object2;
    public GameObject gun_Emitter_Object3;
	/// <summary>
	/// Minimum seconds between Fire calls; for example, 0.25 allows at most four shots per second
	/// while the button is held.
	/// </summary>
	public float weapon_Fire_Delay;
	public GameObject bullet_Impact_Prefab;
    /// <summary>
    /// Seconds since the last Fire. It grows in Update on every platform, so the Android button in
    /// OnGUI is gated by it too.
    /// </summary>
    private float weapon_Fire_Timer;
	public Texture GunFireImage;
	/// <summary>
	/// Effects setting copied from PlayerPrefs in Start; muzzle particles show only when it is 1.
	/// </summary>
	private int effects;
    public GameObject AudioEnglisch;
    public GameObject AudioGerman;
    /// <summary>
    /// True while the empty-ammo voice is muted. It is set on an empty shot and cleared by Pause.
    /// </summary>
    private bool _audioplay;
	
	void Awake()
	{
		// apply purchased gun upgrades
		Player_AddExplosion player_addexplosion = GetComponent<Player_AddExplosion>();
		// Upgrade keys end with the player name from Player_AddExplosion, so each player keeps
		// separate upgrades. An unset key reads 0 and leaves the inspector value unchanged.
		weapon_Fire_Delay = weapon_Fire_Delay + PlayerPrefs.GetFloat("Increase_weapon_Fire_Delay" + player_addexplosion.playerName);
		GunDisdance = GunDisdance + PlayerPrefs.GetFloat("Increase_GunDisdance" + player_addexplosion.playerName);
        useGUILayout = false;
	}

	void Start () {
        if (gun_Emitter_Object != null)
        {
            gun_Emitter_Object.particleEmitter.emit = false;
        }
        if (gun_Emitter_Object2 != null)
        {
            gun_Emitter_Object2.particleEmitter.emit = false;
        }
        if (gun_Emitter_Object3 != null)
        {
            gun_Emitter_Object3.particleEmitter.emit = false;
        }
		effects = PlayerPrefs.GetInt("Effects");
	}
	
	void Update () {
		//this is for PC
        if (Application.platform != RuntimePlatform.Android && Application.loadedLevelName != "Start")
        {
            // Holding Fire1 fires once per elapsed delay. On the frames in between, the else
            // branch stops the muzzle particles, so they flash once per shot.
            if (Input.GetButton("Fire1") && weapon_Fire_Timer >= weapon_Fire_Delay)
            {
                Fire();
            }
            else
            {
                gun_Emitter_Object.particleEmitter.emit = false;
                if (gun_Emitter_Object2 != null)
                {
                    gun_Emitter_Object2.particleEmitter.emit = false;
                }
                if (gun_Emitter_Object3 != null)
                {
                    gun_Emitter_Object3.particleEmitter.emit = false;
                }
            }
        }
		// Counted here rather than in Fire, so the timer keeps running while the button is
		// released.
		weapon_Fire_Timer += Time.deltaTime;
	}

	void OnGUI()
	{
		//this for is mobile phone
		if (Application.platform == RuntimePlatform.Android && Application.loadedLevelName != "Start")
        {
            // RepeatButton is true while the button is held. The delay check keeps OnGUI, which
            // can run several times per frame, from firing more than once per delay.
            if (GUI.RepeatButton(new Rect(Screen.width - 190, Screen.height / 3 + 120, 180, 80), GunFireImage) && weapon_Fire_Timer >= weapon_Fire_Delay)
            {
                Fire();
            }
            else
            {
                gun_Emitter_Object.particleEmitter.emit = false;
                if (gun_Emitter_Object2 != null)
                {
                    gun_Emitter_Object2.particleEmitter.emit = false;
                }
                if (gun_Emitter_Object3 != null)
                {
                    gun_Emitter_Object3.particleEmitter.emit = false;
                }
            }
        }
	}

	private void Fire()
	{
		// Static flag raised on every trigger pull, whether or not there is ammo or a hit.
		Player_AddExplosion.gunfire = true;
        weapon_Fire_Timer = 0;
        // On empty ammo, the voice line plays only while _audioplay is false, and each empty shot
        // starts a new Pause coroutine.
        if (PlayerPrefs.GetInt("Gun_Ammo") == 0)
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
        RaycastHit hit;
        // A ray that hits nothing, or hits anything not named as an enemy or rocket, spends no
        // ammo and plays no sound.
        if (Physics.Raycast(gun_Emitter_Object.transform.position, gun_Emitter_Object.transform.forward, out hit, GunDisdance))
        {
            if (PlayerPrefs.GetInt("Gun_Ammo") > 0)
            {
				// GameObject.ToString starts with the object's name, so index 0 means the name
				// begins with Enemy or Rocketclone; the word appearing later in the name does not
				// count.
				string hitName = hit.transform.gameObject.ToString();
				int indexEnemy = hitName.IndexOf("Enemy");
				int indexRocket = hitName.IndexOf("Rocketclone");

				if(indexEnemy == 0 || indexRocket == 0)
				{
					if (effects == 1)
					{
						gun_Emitter_Object.particleEmitter.emit = true;
					}
					gun_Emitter_Object.audio.Play();
					
					Instantiate(bullet_Impact_Prefab, hit.point, Quaternion.LookRotation(hit.normal));
					
					// Each barrel that hits costs one round, so a three-barrel gun can use three
					// rounds per Fire. Each barrel rechecks the ammo first, so spending stops at
					// zero.
					PlayerPrefs.SetInt("Gun_Ammo", PlayerPrefs.GetInt("Gun_Ammo") - 1);
				}
            }
        }

        if (gun_Emitter_Object2)
        {
			RaycastHit hit2;
			if (Physics.Raycast(gun_Emitter_Object2.transform.position, gun_Emitter_Object2.transform.forward, out hit2, GunDisdance))
			{
            	if (PlayerPrefs.GetInt("Gun_Ammo") > 0)
            	{
					string hitName = hit2.transform.gameObject.ToString();
					int indexEnemy = hitName.IndexOf("Enemy");
					int indexRocket = hitName.IndexOf("Rocketclone");

					if(indexEnemy == 0 || indexRocket == 0)
					{
						if (effects == 1)
						{
							gun_Emitter_Object2.particleEmitter.emit = true;
						}
						gun_Emitter_Object2.audio.Play();
						
						Instantiate(bullet_Impact_Prefab, hit2.point, Quaternion.LookRotation(hit2.normal));
					
						PlayerPrefs.SetInt("Gun_Ammo", PlayerPrefs.GetInt("Gun_Ammo") - 1);
					}
				}
			}
        }

        if (gun_Emitter_Object3)
        {
			RaycastHit hit3;
			if (Physics.Raycast(gun_Emitter_Object3.transform.position, gun_Emitter_Object3.transform.forward, out hit3, GunDisdance))
			{
            	if (PlayerPrefs.GetInt("Gun_Ammo") > 0)
            	{
					string hitName = hit3.transform.gameObject.ToString();
					int indexEnemy = hitName.IndexOf("Enemy");
					int indexRocket = hitName.IndexOf("Rocketclone");

					if(indexEnemy == 0 || indexRocket == 0)
					{
						if (effects == 1)
						{
							gun_Emitter_Object3.particleEmitter.emit = true;
						}
						gun_Emitter_Object3.audio.Play();
						
						Instantiate(bullet_Impact_Prefab, hit3.point, Quaternion.LookRotation(hit3.normal));
					
						PlayerPrefs.SetInt("Gun_Ammo", PlayerPrefs.GetInt("Gun_Ammo") - 1);
					}
				}
			}
        }
    }
    IEnumerator Pause(int pause)
    {
        yield return new WaitForSeconds(pause);
        // After the wait the flag is cleared so the voice can play again. The name-based stop also
        // ends any other Pause coroutines of this component that are still waiting.
        StopCoroutine("Pause");
        _audioplay = false;
    }
}

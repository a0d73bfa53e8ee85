// The example host's scenes: what the Unity editor's scenes would hold, built in code with the
// inspector values the scripts need. Art is a blank placeholder texture; a prefab is an object
// outside the scene that Instantiate copies. The pro and test version flags stay off.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds each scene's objects in code when StandIn loads it. Register ties scene names to
/// builders, Common builds the frame that the menu and the missions share, and the helpers below
/// create objects, components, placeholder art and prefabs. Many scripts find these objects by
/// name, so a rename here must be matched in the scripts.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The player helicopters in build order: index i becomes Helicopter_(i+1) on
	/// Select_Player_Helecopter. Index 0 is also the menu camera's orbit target and the enemies'
	/// target in every mission.
	/// </summary>
	public static readonly string[] Helicopters = { "Bell UH-1", "Mil Mi-28", "Apache AH-64", "Mil Mi-171" };

	/// <summary>
	/// Start and Hangar share the Menu builder; only Common's check of loadedLevelName tells them
	/// apart, and it adds the AdMob object in Start alone.
	/// </summary>
	public static void Register()
	{
		StandIn.RegisterScene("Start", Menu);
		StandIn.RegisterScene("Hangar", Menu);
		// Each lambda fixes the mission number that Mission uses to choose its contents.
		StandIn.RegisterScene("Scene01", () => Mission(1));
		StandIn.RegisterScene("Scene02", () => Mission(2));
		StandIn.RegisterScene("Scene03", () => Mission(3));
		StandIn.RegisterScene("Scene04", () => Mission(4));
		StandIn.RegisterScene("Multiplayer", Multiplayer);
	}

	/// <summary>
	/// The parent is set before the position, so x, y and z are world coordinates and not offsets
	/// from the parent. A null parent leaves the object at the root.
	/// </summary>
	static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
	{
		var go = new GameObject(name);
		go.transform.parent = parent?.transform;
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// The optional set callback fills inspector fields after AddComponent and before the component
	/// is returned, so calls can be chained.
	/// </summary>
	static T Add<T>(this GameObject go, Action<T> set = null) where T : Component, new()
	{
		T c = go.AddComponent<T>();
		set?.Invoke(c);
		return c;
	}

	static Texture2D Art(string name) => new Texture2D(64, 64) { name = name };

	/// <summary>
	/// A sphere collider. Rockets pass trigger true; helicopters, enemies, trucks and the ground
	/// use a solid body.
	/// </summary>
	static SphereCollider Body(this GameObject go, float radius, bool trigger = false)
	{
		return go.Add<SphereCollider>(c => { c.radius = radius; c.isTrigger = trigger; });
	}

	/// <summary>
	/// The object is built like a scene object and then passed to StandIn.MakePrefab. Callers must
	/// keep the returned object, because that is the one Instantiate copies.
	/// </summary>
	static GameObject Prefab(string name, Action<GameObject> build)
	{
		GameObject go = Make(name);
		build(go);
		return StandIn.MakePrefab(go);
	}

	/// <summary>
	/// A bare UILabel at the origin with no parent, used for captions and value readouts.
	/// </summary>
	static UILabel Label(string name) => Make(name).Add<UILabel>();

	/// <summary>A child with a sound, z ahead of its parent and facing as it does.</summary>
	static GameObject Sounding(string name, GameObject parent, float z = 0)
	{
		// localPosition replaces the world position that Make set, placing the child z units along
		// its parent's own forward axis.
		GameObject go = Make(name, parent: parent);
		go.transform.localPosition = new Vector3(0, 0, z);
		go.Add<AudioSource>();
		return go;
	}

	/// <summary>The scene's frame: setup, ad, cameras, radar, barrier, helicopters; scripts look these up by name.</summary>
	static GameObject[] Common(bool menu)
	{
		// Setup gets Select_Player_Helecopter at the end of Common, once the helicopters it
		// references exist.
		GameObject setup = Make("Setup");
		// The ad object lives in Start alone; later scenes reach it through AdmobViewManager.Instance.
		if (Application.loadedLevelName == "Start") Make("AdMob").Add<AdmobViewManager>();
		// A sphere of radius 100000 centred 100000 below the origin has its top at y = 0, which
		// gives a nearly flat floor.
		Make("Ground", 0, -100000, 0).Body(100000);

		// The mini camera hangs 40 units up; its Camera is the one handed to SmoothFollow as
		// OrthoCamera and to Targetting.
		GameObject miniCamera = Make("MiniCamera", 0, 40, 0);
		Camera orthoCamera = miniCamera.Add<Camera>();
		GameObject mainCamera = Make("Main Camera", 0, 25, -15);
		// Camera.main returns the enabled camera with this tag, so the main camera needs it.
		mainCamera.tag = "MainCamera";
		mainCamera.Add<Camera>();
		// Both cameras get SmoothFollow with the same references. In the menu it is disabled, and
		// CamRotate moves the main camera instead.
		foreach (GameObject cam in new[] { mainCamera, miniCamera })
			cam.Add<SmoothFollow>(f =>
			{
				f.MiniCamera = miniCamera;
				f.OrthoCamera = orthoCamera;
				f.miniCameraOn = Art("MiniCameraOn");
				f.miniCameraOff = Art("MiniCameraOff");
				f.AudioOn = Art("AudioOn");
				f.AudioOff = Art("AudioOff");
				f.enabled = !menu;
			});
		Make("Radar").Add<Radar>();
		GameObject effect = Make("Effect");
		effect.Add<Renderer>();
		effect.Add<SetEffect>();
		Make("barriere").Add<barriere>(b => { b.maxradius = 500; b.outofrange = Art("OutOfRange"); });
		GameObject fps = Make("FPS Counter");
		fps.Add<GUIText>();
		fps.Add<FPS>();

		// Helicopter is called with networked false, so all four are built inactive.
		GameObject[] helicopters = new GameObject[Helicopters.Length];
		for (int i = 0; i < Helicopters.Length; i++) helicopters[i] = Helicopter(Helicopters[i], miniCamera, false);
		setup.Add<Select_Player_Helecopter>(s =>
		{
			s._moneyBeiErststart = 5000;
			s._rocketBeiErststart = 16;
			s._gunBeiErststart = 300;
			s.Helicopter_1 = helicopters[0];
			s.Helicopter_2 = helicopters[1];
			s.Helicopter_3 = helicopters[2];
			s.Helicopter_4 = helicopters[3];
		});
		// In the menu the main camera orbits the first helicopter at distance 12 and height 1.
		if (menu) mainCamera.Add<CamRotate>(c => { c.target = helicopters[0].transform; c.distance = 12; c.height = 1; });
		return helicopters;
	}

	/// <summary>A player helicopter at (0, 20, 0): gun on its turret, eight rocket racks, targeting, tilting body.</summary>
	static GameObject Helicopter(string name, GameObject miniCamera, bool networked)
	{
		// Every player helicopter starts at (0, 20, 0) and is tagged Player; only a networked one
		// starts active.
		GameObject heli = Make(name, 0, 20, 0);
		heli.tag = "Player";
		heli.SetActive(networked);
		heli.Body(3);
		heli.Add<Rigidbody>();
		heli.Add<Player_AddExplosion>(p => p.playerName = name);
		// The networked rocket's fire button lies on the gun's: added before the Gun, it takes the touch.
		MultiplayerRocket networkRocket = networked ? heli.Add<MultiplayerRocket>() : null;
		Make("Body", 0, 20, 0, heli).Add<neigung>();
		// The turret sits at world (0, 19, 2), one unit below and two ahead of the helicopter; the
		// gun emitter is one unit further along its forward axis.
		GameObject turret = Make("Kanone", 0, 19, 2, heli);
		GameObject emitter = Sounding("Gun Emitter", turret, 1);
		emitter.Add<ParticleEmitter>();
		// Each helicopter gets its own impact prefab.
		GameObject impact = Prefab("BulletImpact", go => go.Add<Renderer>());
		// The two no-ammo sounds are shared by Gun and, offline, by Rocket.
		GameObject warningEnglish = Sounding("No Ammo English", heli);
		GameObject warningGerman = Sounding("No Ammo German", heli);
		heli.Add<Gun>(g =>
		{
			g.gun_Emitter_Object = emitter;
			g.weapon_Fire_Delay = 0.2f;
			g.bullet_Impact_Prefab = impact;
			g.GunFireImage = Art("GunFire");
			g.AudioEnglisch = warningEnglish;
			g.AudioGerman = warningGerman;
		});
		heli.Add<Targetting>(t =>
		{
			t.minicamera = miniCamera.GetComponent<Camera>();
			t.turretHead = turret.transform;
			t.nextTargeImage = Art("NextTarget");
		});

		// MultiplayerRocket_prefap derives from Rocket_prefab, so the same variable r sets the
		// flight and effect fields for either kind. Each rocket prefab builds its own Explosion
		// and Smoke prefabs.
		GameObject rocket = Prefab(networked ? "Multiplayer Rocket" : "Rocket", go =>
		{
			Rocket_prefab r = networked ? go.Add<MultiplayerRocket_prefap>() : go.Add<Rocket_prefab>();
			r.moveSpeed = 80;
			r.rotationSpeed = 50;
			r.explosion_prefap = Prefab("Explosion", e => e.Add<AudioSource>());
			r.smoke_prefap = Prefab("Smoke", e => e.Add<Renderer>());
			go.Body(0.5f, true);
			go.Add<Rigidbody>(b => b.isKinematic = true);
			go.Add<TrailRenderer>(t => t.enabled = false);
			go.Add<AudioSource>();
			go.Add<Weapon_Demage>(w => w.demage = 60);
		});
		var racks = new List<GameObject>();
		for (int i = 0; i < 8; i++)
		{
			// Racks alternate x = -2 and x = 2 by parity, and integer division pairs them along z:
			// i = 0 and 1 give z = -1.5, 2 and 3 give -0.5, 4 and 5 give 0.5, 6 and 7 give 1.5.
			GameObject rack = Make("Rocket Rack " + i, i % 2 == 0 ? -2 : 2, 19, i / 2 - 1.5f, heli);
			// The spawner names its clone with this number and, as MultiplayerSpawnRockets shows,
			// only spawns when no child of the helicopter has that name, so each rack holds at
			// most one rocket.
			string nr = i.ToString();
			if (networked) rack.Add<MultiplayerSpawnRockets>(s => { s.rocket_prefab = rocket; s.parentObject = heli; s.rocketNr = nr; });
			else rack.Add<SpawnRockets>(s => { s.rocket_prefab = rocket; s.parentObject = heli; s.rocketNr = nr; });
			racks.Add(rack);
		}
		// Rack i fills spawn0(i+1). ConvertAll must look up the spawner type the loop added,
		// because racks carry MultiplayerSpawnRockets when networked and SpawnRockets otherwise.
		if (networked)
		{
			heli.Add<NetworkView>();
			// networkRocket is never null here, since it was added whenever networked is true.
			networkRocket.rocketFire = Art("RocketFire");
			networkRocket.rocketLoad = Art("RocketLoad");
			var s = racks.ConvertAll(r => r.GetComponent<MultiplayerSpawnRockets>());
			(networkRocket.spawn01, networkRocket.spawn02, networkRocket.spawn03, networkRocket.spawn04, networkRocket.spawn05, networkRocket.spawn06, networkRocket.spawn07, networkRocket.spawn08)
				= (s[0], s[1], s[2], s[3], s[4], s[5], s[6], s[7]);
		}
		else
			heli.Add<Rocket>(m =>
			{
				m.rocketFire = Art("RocketFire");
				m.rocketLoad = Art("RocketLoad");
				m.AudioEnglisch = warningEnglish;
				m.AudioGerman = warningGerman;
				var s = racks.ConvertAll(r => r.GetComponent<SpawnRockets>());
				(m.spawn01, m.spawn02, m.spawn03, m.spawn04, m.spawn05, m.spawn06, m.spawn07, m.spawn08) = (s[0], s[1], s[2], s[3], s[4], s[5], s[6], s[7]);
			});
		return heli;
	}

	/// <summary>The menu: settings, statistics, missions, shop. Each widget is clicked or set by its object name.</summary>
	static void Menu()
	{
		// Widgets are made and then found again with GameObject.Find, so each widget name must be
		// unique in the scene.
		Common(true);
		Make("Language").Add<UIPopupList>(p => p.items = new List<string> { "ENGLISH", "GERMAN" });
		GameObject.Find("Language").Add<Language>();
		Make("Title").Add<UILabel>();
		GameObject.Find("Title").Add<SetLanguage>(s => { s._English = "Helicopter Missions"; s._German = "Hubschrauber-Missionen"; });
		// The pick command matches the whole item text, so it must include the bracketed prefix
		// exactly as listed here.
		Make("Difficulty").Add<UIPopupList>(p => p.items = new List<string> { "[99FF66]Easy", "[FFFFFF]Normal", "[FF6633]Hard", "[FF0066]Nightmare" });
		GameObject.Find("Difficulty").Add<Difficulty>(d => d._Label = Label("Difficulty Label"));
		Make("Sound Slider").Add<UISlider>();
		GameObject.Find("Sound Slider").Add<Sound_volume>(s => s._sliderLabel = Label("Sound Label"));
		// With 6 steps the slider snaps to multiples of 0.2: slide 0.33 gives Round(1.65) = 2,
		// stored as 0.4.
		Make("Quality Slider").Add<UISlider>(s => s.numberOfSteps = 6);
		GameObject.Find("Quality Slider").Add<Qualitychange>(q => q._sliderLabel = Label("Quality Label"));
		Make("Effects").Add<UICheckbox>();
		GameObject.Find("Effects").Add<Effekte>();
		Make("Mini Camera Checkbox").Add<UICheckbox>();
		GameObject.Find("Mini Camera Checkbox").Add<MiniCamera>();
		Make("Tilt Slider").Add<UISlider>();
		GameObject.Find("Tilt Slider").Add<Accelerometer>(a => a._labelTest = Label("Tilt Label"));
		Make("Calibrate").Add<Set_Accelerometer>();
		Make("Statistics").Add<UILabel>();
		GameObject.Find("Statistics").Add<MainStatistik>(m => m._labelMain = m.GetComponent<UILabel>());
		Make("GoogleAnalytics").Add<GoogleAnalytics>();
		UILabel money = Label("Money");
		money.gameObject.Add<Money>(m => m._sliderLabel = money);
		UILabel heliname = Label("Heliname");
		heliname.gameObject.Add<Heliname>(h => h._sliderLabel = heliname);

		// Mission i costs i × 1000, so Scene01 is free and Scene04 costs 3000. Only Scene02 is
		// marked as a pro mission.
		string[] missions = { "Scene01", "Scene02", "Scene03", "Scene04" };
		for (int i = 0; i < missions.Length; i++)
		{
			UILabel caption = Label("Mission " + (i + 1));
			string scene = missions[i];
			int cost = i * 1000;
			caption.gameObject.Add<UISlicedSprite>();
			caption.gameObject.Add<Select_Mission>(s =>
			{
				s._scene = scene;
				s.cost = cost;
				s._onlyProversion = scene == "Scene02";
				s._labelBuyButton = caption;
				s._labelMoney = money;
				s._ButtonSprite = caption.GetComponent<UISlicedSprite>();
			});
		}
		Make("Play").Add<Play>();
		Make("Exit").Add<Exit>();
		Make("Rate").Add<Bewertung>();
		Make("GuiTest").Add<GuiTest>();

		// Repair is built first because Armor keeps a reference to it in _ButtonBuyRepair.
		Repair repair = Shop<Repair>("Repair", (r, s, value, buy) => { r._slider = s; r._labelCondition = value; r._labelBuyButton = buy; r._labelMoney = money; r.cost = 500; r._increase = 10; });
		Shop<Armor>("Armor", (a, s, value, buy) => { a._slider = s; a._labelDurability = value; a._labelBuyButton = buy; a._labelMoney = money; a.cost = 600; a._increase = 10; a._ButtonBuyRepair = repair; });
		Shop<Health>("Health", (h, s, value, buy) => { h._slider = s; h._labelHealth = value; h._labelBuyButton = buy; h._labelMoney = money; h.cost = 300; h._increase = 10; });
		Shop<Speed>("Speed", (h, s, value, buy) => { h._slider = s; h._labelSpeed = value; h._labelBuyButton = buy; h._labelMoney = money; h.cost = 100; h._increase = 2; });
		Shop<Radarrange>("Radar Range", (h, s, value, buy) => { h._slider = s; h._labelRadar = value; h._labelBuyButton = buy; h._labelMoney = money; h.cost = 700; h._increase = 10; });
		Shop<Gun_Range>("Gun Range", (h, s, value, buy) => { h._slider = s; h._labelGunDisdance = value; h._labelBuyButton = buy; h._labelMoney = money; h.cost = 500; h._increase = 20; });
		Shop<Gun_weapon_Fire_Delay>("Fire Delay", (h, s, value, buy) => { h._slider = s; h._labelweapon_Fire_Delay = value; h._labelBuyButton = buy; h._labelMoney = money; h.cost = 400; h._increase = 0.01f; });
		// Ammo entries get a null slider from Shop, and their setters leave s unused.
		Shop<Gun_Ammo>("Gun Ammo", (h, s, value, buy) => { h._labelGun_Ammo = value; h._labelBuyButton = buy; h._labelMoney = money; h.cost = 200; h._increase = 100; });
		Shop<Rocket_Ammo>("Rocket Ammo", (h, s, value, buy) => { h._labelRocket_Ammo = value; h._labelBuyButton = buy; h._labelMoney = money; h.cost = 400; h._increaseX8 = 8; });
	}

	/// <summary>A shop entry: the button "Buy NAME" with its caption, a value label and, for upgrades, a slider.</summary>
	static T Shop<T>(string name, Action<T, UISlider, UILabel, UILabel> set) where T : Component, new()
	{
		// The shop component sits on the Buy NAME caption, so a click on that object reaches it
		// through OnClick. Its objects are named Buy NAME, NAME Slider and NAME Value.
		UILabel caption = Label("Buy " + name);
		// A name ending in Ammo gets no slider, and null is passed in its place.
		UISlider slider = name.EndsWith("Ammo") ? null : Make(name + " Slider").Add<UISlider>();
		UILabel value = Label(name + " Value");
		return caption.gameObject.Add<T>(c => set(c, slider, value, caption));
	}

	/// <summary>The missions: Scene01 rescue, Scene02 fight, Scene03 destroy trucks, Scene04 escort trucks to WP_END.</summary>
	static void Mission(int number)
	{
		// The first helicopter, Bell UH-1, is the one the enemy turret and launcher aim at.
		GameObject player = Common(false)[0];
		// Common does not return the mini camera, so it is found by name.
		GameObject miniCamera = GameObject.Find("MiniCamera");
		GameObject mission = Make("Mission");
		// Points grow with the mission: Scene03 gives 3000.
		mission.Add<mission_finish>(m => { m.MissionPoints = 1000 * number; m.mySkin = new GUISkin(); });
		mission.Add<Mission_Diffculty>();
		// The hangar pad is 60 units behind the start, with a solid collider of radius 5.
		Make("Hangar Pad", 0, 0, -60).Add<hangar>();
		GameObject.Find("Hangar Pad").Body(5);
		// One explosion prefab serves both the enemy rockets and the trucks in this mission.
		GameObject explosion = Prefab("Explosion", e => e.Add<AudioSource>());

		// The turret is 120 units ahead, and its rotating head is 2 units up.
		GameObject turret = Enemy("Enemy Turret", 0, 0, 120);
		GameObject head = Make("Kanone360", 0, 2, 120, turret);
		GameObject emitter = Sounding("Enemy Gun Emitter", head, 1);
		emitter.Add<ParticleEmitter>();
		turret.Add<Enemy_Gun>(g =>
		{
			g.turretHead = head.transform;
			g.target = player.transform;
			g.weapon_Fire_Delay = 2;
			g.gun_Emitter_Object = emitter;
			g.bullet_Impact_Prefab = Prefab("BulletImpact", go => go.Add<Renderer>());
		});

		if (number == 1)
		{
			GameObject heli = Enemy("Enemy Helicopter", -100, 30, 100);
			// The tail rotor sits 6 units behind the enemy helicopter.
			Make("Tail Rotor", -100, 30, 94, heli).Add<Enemy_Rotor_hinten>();
			mission.Add<rescue_people>(r => r._maxRescuedPeople = 2);
			Make("Rescue_Mi171", 20, 0, -20).Add<Rescue_AI>();
			GameObject rescuePoint = Make("Rescue Point", 20, 0, -20);
			// Soldiers stand in a row at z = -40. The two Rescue soldiers head for Rescue Point,
			// which sits where Rescue_Mi171 stands, and the rescue target of 2 matches them.
			Soldier("Soldier Idle", 30, move_soldat.AIState.Idle, null);
			Soldier("Soldier Rotate", 40, move_soldat.AIState.Rotate, player);
			Soldier("Soldier Ground", 50, move_soldat.AIState.VerfolgenGround, player);
			Soldier("Soldier Air", 60, move_soldat.AIState.VerfolgenAir, player);
			Soldier("Soldier Rescue 1", 70, move_soldat.AIState.Rescue, rescuePoint);
			Soldier("Soldier Rescue 2", 90, move_soldat.AIState.Rescue, rescuePoint);
		}
		// Only Scene02 and Scene04 get the rocket launcher.
		if (number == 2 || number == 4)
		{
			GameObject launcher = Enemy("Enemy Launcher", 80, 0, 80);
			GameObject enemyRocket = Prefab("Enemy Rocket", go =>
			{
				go.Add<Enemy_Rocket_prefab>(r => { r.moveSpeed = 40; r.rotationSpeed = 40; r.explosion_prefap = explosion; });
				go.Body(0.5f, true);
				go.Add<Rigidbody>(b => b.isKinematic = true);
				go.Add<TrailRenderer>(t => t.enabled = false);
				go.Add<AudioSource>();
			});
			for (int i = 0; i < 2; i++)
			{
				// The two slots sit at x = 79 and x = 81. LookAt turns them toward the player
				// once, when they are built.
				GameObject slot = Make("Rocket Slot " + i, 79 + 2 * i, 2, 80, launcher);
				slot.transform.LookAt(player.transform);
				string nr = i.ToString();
				slot.Add<SpawnEnemyRockets>(s => { s.rocket_prefab = enemyRocket; s.parentObject = launcher; s.rocketNr = nr; });
			}
			launcher.Add<Enemy_Rocket>(r => { r.target = player.transform; r.targetselectdealy = 3; });
		}
		if (number >= 3)
		{
			// An engine value above 0 lets the trucks drive.
			Make("info_engine").Add<Engine>(e => e.engine = 1);
			// Three trucks are built in both missions, but Scene03 needs only 2 destroyed while
			// Scene04 needs 3.
			mission.Add<destroyed_trucks>(d => { d._maxDestroyedTrucks = number == 4 ? 3 : 2; d._pointsForRescuedTrucks = 500; d.minicam = miniCamera; });
			var route = new List<Transform>();
			float[] xs = { 60, 60, -60, -60 };
			float[] zs = { 60, 200, 200, 60 };
			// The route runs (60, 60), (60, 200), (-60, 200), (-60, 60) at y = 1. In Scene04 its
			// last point is named WP_END instead of WP_4.
			for (int i = 0; i < 4; i++) route.Add(Make(number == 4 && i == 3 ? "WP_END" : "WP_" + (i + 1), xs[i], 1, zs[i]).transform);
			for (int i = 0; i < 3; i++)
			{
				// The trucks line up at x = 60 with z = 60, 45 and 30, so the first one starts on
				// WP_1.
				GameObject truck = Make("Truck " + (i + 1), 60, 1, 60 - 15 * i);
				truck.Body(2);
				truck.Add<Rigidbody>(b => b.isKinematic = true);
				truck.Add<SpawnOrActivateEnemy>(s => s.minDistanceAI = 150);
				// Each truck gets its own copy of the route list, so one truck's changes to its
				// list leave the others' alone.
				truck.Add<Truck_AI>(t => t.waypoints = new List<Transform>(route));
				truck.Add<Truck_AddExplosion>(t =>
				{
					t.explosion_prefap = explosion;
					t.smoke_prefap = explosion;
					t.mySkin = new GUISkin();
					t.m_crosshairTexture = new Texture2D(32, 32) { name = "HealthBar" };
				});
			}
		}
	}

	/// <summary>An enemy: registered for targeting, its AI and damage scripts switched by distance.</summary>
	static GameObject Enemy(string name, float x, float y, float z)
	{
		// The collider gives the enemy a body of radius 2. SpawnOrActivateEnemy adds it to
		// EnemyList.AllEnemies in Awake and removes it on destroy, and its AI and damage scripts
		// start disabled until Scriptenabled turns them on.
		GameObject enemy = Make(name, x, y, z);
		enemy.Body(2);
		enemy.Add<SpawnOrActivateEnemy>(s => s.minDistanceAI = 150);
		enemy.Add<Enemy_AddExplosion>(e => e.enabled = false);
		enemy.Add<Enemy_AI>(e => e.enabled = false);
		enemy.Add<Scriptenabled>();
		return enemy;
	}

	static void Soldier(string name, float x, move_soldat.AIState state, GameObject target)
	{
		GameObject soldier = Make(name, x, 0, -40);
		soldier.Add<Animation>();
		soldier.Add<move_soldat>(m => { m.currentState = state; m.target = target; });
	}

	/// <summary>A networked helicopter whose rockets MultiplayerRocket fires at an enemy in range.</summary>
	static void Multiplayer()
	{
		// This scene does not call Common: its camera is named Mini View, and there is no Setup,
		// main camera or menu.
		GameObject miniCamera = Make("Mini View", 0, 40, 0);
		miniCamera.Add<Camera>();
		Make("Radar").Add<Radar>();
		Make("Ground", 0, -100000, 0).Body(100000);
		GameObject enemy = Enemy("Enemy Bunker", 0, 0, 45);
		GameObject heli = Helicopter("Network Helicopter", miniCamera, true);
		// The networked helicopter always has a MultiplayerRocket, and its target is set here to
		// the bunker 45 units ahead.
		heli.GetComponent<MultiplayerRocket>().target = enemy.transform;
	}
}

/*
 * These tests check the missions. Each test opens a scene on Saved() data plus its own extra
 * entries, steers with move, wait, key, button and tap commands, and asserts on objects found by
 * name, PlayerPrefs, drawn GUI text and Output lines. Static switches are changed only inside
 * try/finally and put back afterwards, so later tests in the shared world start from their
 * defaults. Those switches are the pro and test-version flags and the platform. Expected
 * positions, times and counts are read off the scenes as the test data sets them up.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Player;

/// <summary>The missions' jobs, one test each.</summary>
public class MissionTests
{
	/// <summary>
	/// This counts live objects whose names start with the prefix, such as spawned impact and
	/// explosion clones.
	/// </summary>
	static int Count(string prefix) => StandIn.Objects.Count(o => o.name.StartsWith(prefix));

	[Fact]
	public void GunHitsOnEnemiesCostRoundsAndEmptyWarnsOncePerTwoSeconds()
	{
		// The saved increases adjust the gun's range and delay. The expected values are 200 + 20 =
		// 220 and 0.2 − 0.05 = 0.15.
		Open("Scene01", Saved("float|Increase_GunDisdanceBell UH-1|20", "float|Increase_weapon_Fire_DelayBell UH-1|-0.05"));
		Gun gun = Get<Gun>("Bell UH-1");
		Assert.Equal(220, gun.GunDisdance);
		Assert.Equal(0.15f, gun.weapon_Fire_Delay, 4);
		Do("move Bell UH-1 0 20 80", "wait 3", "button Fire1 0.5");
		// Frame timing changes how many rounds half a second of fire spends, so the test checks a
		// range instead of one exact count.
		Assert.InRange(PlayerPrefs.GetInt("Gun_Ammo"), 290, 298);
		Assert.Contains("Gun Emitter: sound plays", Output);
		Assert.True(Count("BulletImpact(Clone)") > 0);

		PlayerPrefs.SetInt("Gun_Ammo", 0);
		Output.Clear();
		Do("button Fire1 1");
		// With no ammo, one second of Fire1 gives one warning. Another 1.5 s brings the total to
		// only two, so the warning repeats no more than once every two seconds.
		Assert.Single(Output, "No Ammo English: sound plays");
		Do("button Fire1 1.5");
		Assert.Equal(2, Output.Count(l => l == "No Ammo English: sound plays"));
	}

	[Fact]
	public void RocketsFillTheRacksFireAtTheTargetExplodeAndReload()
	{
		Open("Scene01", Saved());
		Transform heli = Find("Bell UH-1").transform;
		Assert.Equal(8, heli.GetComponentsInChildren<Transform>().Count(t => t.name.StartsWith("Rocketclone")));
		// Android sends the tap through the touch path. The finally puts LinuxPlayer back even if
		// the tap throws.
		StandIn.Platform = RuntimePlatform.Android;
		try { Do("tap 610 170"); }
		finally { StandIn.Platform = RuntimePlatform.LinuxPlayer; }
		Assert.DoesNotContain(Output, l => l.Contains("Exception"));
		Do("move Bell UH-1 0 20 80", "wait 1.5", "key LeftAlt");
		GameObject rocket = StandIn.Objects.Single(o => o.name.StartsWith("Rocketclone") && o.transform.parent == null);
		// One rocket fired from the 16 saved leaves 15.
		Assert.Equal(15, PlayerPrefs.GetInt("Rocket_Ammo"));
		Assert.True(rocket.GetComponent<TrailRenderer>().enabled);
		Do("wait 2");
		Assert.True(rocket == null);
		Assert.True(Vector3.Distance(new Vector3(0, 0, 120), Find("Explosion(Clone)").transform.position) < 3);
		// The L key fills the racks back to eight, and the test then expects Rocket_Ammo_count to
		// be 7.
		Do("key L");
		Assert.Equal(8, heli.GetComponentsInChildren<Transform>().Count(t => t.name.StartsWith("Rocketclone")));
		Assert.Equal(7, PlayerPrefs.GetInt("Rocket_Ammo_count"));
	}

	[Fact]
	public void TargetingPicksTheNearestStepsWithTabAndDropsOutOfRange()
	{
		// Mission 2 opens only with the pro flag. The flag is static, so finally clears it for
		// later tests.
		Select_Player_Helecopter._isproversion = true;
		try { Open("Start", Saved()); Do("click Mission 2"); }
		finally { Select_Player_Helecopter._isproversion = false; }
		Targetting targetting = Get<Targetting>("Bell UH-1");
		Assert.Equal(2, Get<Radar>("Radar").mapScale);
		Do("move Bell UH-1 41 20 100", "wait 1.1");
		GameObject first = targetting.curTarget;
		Assert.Equal("Enemy Launcher", first.name);
		Assert.Same(first, Get<Radar>("Radar").target);
		Assert.Same(first.transform, Get<SmoothFollow>("MiniCamera").target);
		Assert.Same(first.transform, Get<Rocket>("Bell UH-1").target);
		Do("key Tab");
		Assert.Equal("Enemy Turret", targetting.curTarget.name);
		// Moving 100 units behind the start drops the target and turns the mini camera off.
		Do("move Bell UH-1 0 20 -100", "wait 0.1");
		Assert.Null(targetting.curTarget);
		Assert.False(Get<Camera>("MiniCamera").enabled);
		Do("move Bell UH-1 20 20 150", "wait 3");
		Assert.Equal(250.1f, Find("Kanone").transform.localEulerAngles.y, 1);
	}

	[Fact]
	public void EnemyTurretAimsAndFiresAtThePlayer()
	{
		Open("Scene01", Saved());
		Do("wait 4.5");
		Transform head = Find("Kanone360").transform;
		Vector3 toPlayer = (Find("Bell UH-1").transform.position - head.position).normalized;
		Assert.True(Vector3.Distance(head.forward, toPlayer) < 0.05f);
		Assert.Contains("Enemy Gun Emitter: sound plays", Output);
		Assert.True(Count("BulletImpact(Clone)") > 0);
	}

	[Fact]
	public void EnemyLauncherFiresItsRocketsInTurnAndRestocks()
	{
		Open("Scene04", Saved());
		// At this position, waiting 3.1 s lets the launcher send exactly one rocket off its rack.
		Do("move Bell UH-1 60 20 60", "wait 3.1");
		Assert.Contains(Output, l => l.StartsWith("Rocketclone") && l.EndsWith("sound plays"));
		Assert.Equal(1, StandIn.Objects.Count(o => o.name.StartsWith("Rocketclone") && o.transform.parent == null));
		Do("wait 1.1");
		Transform launcher = Find("Enemy Launcher").transform;
		Assert.NotNull(launcher.FindChild("Rocketclone0"));
		Assert.NotNull(launcher.FindChild("Rocketclone1"));
		Do("wait 2");
		Assert.True(Vector3.Distance(new Vector3(60, 20, 60), Find("Explosion(Clone)").transform.position) < 4);
		// Long reload times keep the slots empty during the last wait. The check then shows that
		// empty slots log no exception.
		foreach (string slot in new[] { "Rocket Slot 0", "Rocket Slot 1" }) Get<SpawnEnemyRockets>(slot).reloadRocketTime = 100;
		Do("wait 10");
		Assert.DoesNotContain(Output, l => l.Contains("Exception"));
	}

	[Fact]
	public void EnemiesAreRegisteredAndTheirScriptsRunOnlyNearThePlayer()
	{
		Open("Scene01", Saved());
		// Ordering by name length gives a fixed order, whatever the order of registration.
		Assert.Equal(new[] { "Enemy Turret", "Enemy Helicopter" }, EnemyList.AllEnemies.Select(t => t.name).OrderBy(n => n.Length));
		Do("wait 0.1");
		Assert.True(Get<Enemy_AI>("Enemy Turret").enabled);
		Assert.True(Get<Enemy_AddExplosion>("Enemy Turret").enabled);
		// Two hundred units behind, the turret's AI and explosion scripts are expected to switch
		// off.
		Do("move Bell UH-1 0 20 -200", "wait 0.1");
		Assert.False(Get<Enemy_AI>("Enemy Turret").enabled);
		Assert.False(Get<Enemy_AddExplosion>("Enemy Turret").enabled);
	}

	[Fact]
	public void TrucksDriveTakeHitsRegenerateShowHealthAndExplode()
	{
		Open("Scene03", Saved("float|Increase_RadarBell UH-1|30"));
		Do("wait 1");
		Transform truck = Find("Truck 3").transform;
		float z = truck.position.z;
		Assert.Equal(36, z, 0);
		// Engine 0 stops the trucks, and 1 starts them again before the rest of the test.
		Get<Engine>("info_engine").engine = 0;
		Do("wait 1");
		Assert.Equal(z, truck.position.z);
		Get<Engine>("info_engine").engine = 1;
		Assert.True(Shown("texture") && Shown("[HealthBar]") && Shown("bar"));

		Do("move Bell UH-1 60 20 -20", "wait 1.1", "key LeftAlt", "wait 1.5");
		Truck_AddExplosion health = truck.GetComponent<Truck_AddExplosion>();
		// One rocket hit is expected to leave the truck at 40 health, and 10.5 s later it has
		// regenerated to between 42 and 60.
		Assert.Equal(40, health.CurHealth, 1);
		Do("wait 10.5");
		Assert.InRange(health.CurHealth, 42, 60);
		// The helicopter is placed 60 units before the truck's current z, because the truck kept
		// driving.
		Do("move Bell UH-1 60 20 " + (truck.position.z - 60), "wait 1.1", "key LeftAlt", "wait 1.5");
		Assert.True(truck == null);
		Assert.Equal(1, destroyed_trucks.destroyedtrucks);
		Assert.True(Count("Explosion(Clone)") >= 3);
	}

	[Fact]
	public void SoldiersIdleTurnKeepTheirDistanceOrRunToTheRescue()
	{
		Open("Scene01", Saved());
		Vector3 idle = Find("Soldier Idle").transform.position;
		Transform ground = Find("Soldier Ground").transform, heli = Find("Bell UH-1").transform;
		float start = Vector3.Distance(ground.position, heli.position);
		Do("wait 5");
		Assert.Equal(idle, Find("Soldier Idle").transform.position);
		Assert.NotEqual(0, Find("Soldier Rotate").transform.eulerAngles.y);
		Assert.InRange(Vector3.Distance(ground.position, heli.position), 40, start - 1);
		Assert.Equal(2, Get<Animation>("Soldier Rescue 1")["Run"].speed);
		Do("wait 8");
		Assert.Null(Find("Soldier Rescue 1"));
		Assert.Null(Find("Soldier Rescue 2"));
		Assert.Equal(2, rescue_people.rescued_people);
	}

	[Fact]
	public void AWonMissionPaysCountsShowsTheResultAndReturnsToTheMenu()
	{
		Open("Scene01", Saved());
		Do("wait 13");
		Assert.True(mission_finish.missionfinish);
		// A win adds the 1000 bonus: 5000 becomes 6000, GesamtPoints becomes 1000 and the Normal
		// balance becomes 1.
		Assert.Equal(6000, PlayerPrefs.GetInt("Points"));
		Assert.Equal(1000, PlayerPrefs.GetInt("GesamtPoints"));
		Assert.Equal(1, PlayerPrefs.GetInt("GesamtMissionenWin"));
		Assert.Equal(1, PlayerPrefs.GetInt("Normal_win_failed"));
		Assert.True(Shown("CONGRATULATION!") && Shown("MISSION BONUS 1000 $") && Shown("button (320, 310, 110, 60) DONE"));
		// The tap at 350, 330 lies inside the DONE button's rectangle at 320, 310, sized 110 × 60.
		Do("tap 350 330");
		Assert.Equal("Start", Application.loadedLevelName);
		// The enemy list must be empty after returning, so registrations do not carry into the
		// next scene.
		Assert.Empty(EnemyList.AllEnemies);
	}

	[Fact]
	public void ChaseCameraFollowsBehindAboveAndMenuCameraCircles()
	{
		Open("Scene01", Saved());
		Do("wait 3");
		Assert.True(Vector3.Distance(new Vector3(0, 25, -15), Find("Main Camera").transform.position) < 0.1f);
		Load("Start");
		Transform cam = Find("Main Camera").transform;
		Vector3 before = cam.position;
		Do("wait 1");
		Vector3 offset = cam.position - Find("Bell UH-1").transform.position;
		// In the menu the camera stays 12 units from the helicopter across the ground plane, and
		// it moves more than one unit within a second.
		Assert.Equal(12, new Vector3(offset.x, 0, offset.z).magnitude, 3);
		Assert.True(Vector3.Distance(before, cam.position) > 1);
	}

	[Fact]
	public void BoundaryWarnsNearTheEdgeAndTheHangarPadOpensTheHangar()
	{
		Open("Scene01", Saved());
		Assert.False(Shown("[OutOfRange]"));
		Do("move Bell UH-1 460 20 0");
		Assert.True(Shown("[OutOfRange]"));
		// Flying low at 0, 3, -60 is expected to load the Hangar scene.
		Do("move Bell UH-1 0 3 -60");
		Assert.Equal("Hangar", Application.loadedLevelName);
	}

	[Fact]
	public void NetworkedHelicopterFiresItsOwnRocketsWithLeftControlAndTouch()
	{
		Open("Multiplayer", Saved());
		Transform heli = Find("Network Helicopter").transform;
		Assert.Equal(8, heli.GetComponentsInChildren<Transform>().Count(t => t.name.StartsWith("Multiplayer_Rocketclone")));
		Do("wait 1.1", "key LeftControl");
		Assert.Contains(Output, l => l.StartsWith("Multiplayer_Rocketclone") && l.EndsWith("sound plays"));
		// One LeftControl shot takes a rocket from the eight on the racks, leaving 7.
		Assert.Equal(7, heli.GetComponentsInChildren<Transform>().Count(t => t.name.StartsWith("Multiplayer_Rocketclone")));
		Do("wait 2");
		Assert.Equal(1, Count("Explosion(Clone)"));
		StandIn.Platform = RuntimePlatform.Android;
		try
		{
			Do("tap 610 280", "wait 0.1");
			Assert.Equal(6, heli.GetComponentsInChildren<Transform>().Count(t => t.name.StartsWith("Multiplayer_Rocketclone")));
			// Seven more taps after six rockets remain go past empty racks, and the later check
			// requires that no exception is logged.
			Do(Enumerable.Repeat("tap 610 280", 7).ToArray());
		}
		finally { StandIn.Platform = RuntimePlatform.LinuxPlayer; }
		Assert.DoesNotContain(Output, l => l.Contains("Exception"));
	}

	[Fact]
	public void FrameCounterOnlyInTheTestVersion()
	{
		Open("Scene01", Saved());
		Assert.Null(Find("FPS Counter"));
		IstTestversion._testversion = true;
		try
		{
			Load("Scene01");
			Do("wait 0.6");
			// The label is expected to read 50.00 after 0.6 s.
			Assert.Equal("50.00 FPS", Get<GUIText>("FPS Counter").text);
		}
		finally { IstTestversion._testversion = false; }
	}

	[Fact]
	public void TailRotorSpinsAndAdTestButtonFlipsItsCaption()
	{
		Open("Scene01", Saved());
		Do("wait 0.1");
		Assert.Equal(30, Find("Tail Rotor").transform.localEulerAngles.x, 1);
		Load("Start");
		Assert.True(Shown("Hide Ads"));
		// The tap at 200, 200 is expected to flip the caption from Hide Ads to Show Ads.
		Do("tap 200 200", "wait 0.02");
		Assert.True(Shown("Show Ads"));
	}
}

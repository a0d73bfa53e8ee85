/*
 * These tests check the start menu's jobs. Each test opens the menu on given save data through
 * Player.Open, drives it with text commands through Do, and asserts on PlayerPrefs, UI labels,
 * scene objects and the collected Output lines. All tests share one static world and PlayerPrefs,
 * so each one starts with Open, which writes a fresh save file and clears Output before loading.
 * Several tests then Load a mission scene to check that a menu setting carries over through the
 * saved data. Shop tests derive their expected prices, counts and slider values from the seeded
 * save entries.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Player;

/// <summary>The menu's jobs, one test each.</summary>
public class MenuTests
{
	[Fact]
	public void FirstStartWritesDefaultsOnceShowsHelicopterAndAdAndResetClearsMarker()
	{
		// Open with no prefs has no firststart entry, so the menu takes its first-start path and
		// writes the defaults checked below.
		Open("Start");
		Assert.Equal(5000, PlayerPrefs.GetInt("Points"));
		Assert.Equal("Bell UH-1", PlayerPrefs.GetString("playerName"));
		GameObject heli = Find("Bell UH-1");
		Assert.Same(heli.transform, Get<SmoothFollow>("Main Camera").target);
		Assert.Same(heli.transform, Get<Radar>("Radar").centerObject);
		Assert.Same(heli, Get<barriere>("barriere").target);
		Assert.Contains(Output, l => l.EndsWith("AdmobViewManager.showAd()"));

		// If the defaults were written again, Points would go back to 5000. Points must stay 12
		// across the next load, which shows the defaults are written only once.
		PlayerPrefs.SetInt("Points", 12);
		// Clearing Output first means the hideAd check and the missing interstitial lines refer
		// only to the Scene01 load.
		Output.Clear();
		Load("Scene01");
		Assert.Equal(12, PlayerPrefs.GetInt("Points"));
		Assert.Contains(Output, l => l.EndsWith("AdmobViewManager.hideAd()"));
		Assert.DoesNotContain(Output, l => l.Contains("showAds") || l.Contains("showInterstitial"));

		Load("Start");
		GameObject setup = Find("Setup");
		// The Setup template gets reset set before it is copied, so the new instance starts with
		// reset true. The test expects that copy to write firststart back to 0.
		setup.GetComponent<Select_Player_Helecopter>().reset = true;
		Object.Instantiate(setup, Vector3.zero, Quaternion.identity);
		Assert.Equal(0, PlayerPrefs.GetInt("firststart"));
	}

	[Fact]
	public void LanguageIsSavedHidesTheAdAndReloadsInThatLanguage()
	{
		Open("Start");
		Output.Clear();
		// Output was cleared just before this, so the hideAd line must come from this pick.
		Do("pick Language GERMAN");
		Assert.Equal("GERMAN", PlayerPrefs.GetString("Sprache"));
		Assert.Contains(Output, l => l.EndsWith("AdmobViewManager.hideAd()"));
		Assert.Equal("Hubschrauber-Missionen", Label("Title"));
		Assert.Equal("Schwierigkeit", Label("Difficulty Label"));
		Assert.Equal("Lautstärke 1.00", Label("Sound Label"));
		Assert.Equal("Kauf für 600 $", Label("Buy Armor"));
		// A second pick must change nothing: the saved language and the title both stay German.
		Do("pick Language FRENCH");
		Assert.Equal("GERMAN", PlayerPrefs.GetString("Sprache"));
		Assert.Equal("Hubschrauber-Missionen", Label("Title"));
	}

	[Fact]
	public void DifficultyIsSavedAndItsBalanceShortensEnemyDelays()
	{
		// The firststart and Sprache entries keep the first-start defaults from running over the
		// seeded Hard balance of 5.
		Open("Start", "int|firststart|1", "string|Sprache|ENGLISH", "int|Hard_win_failed|5");
		Do("pick Difficulty [FF6633]Hard");
		Assert.Equal("[FF6633]Hard", PlayerPrefs.GetString("Difficulty"));
		Load("Scene04");
		Assert.Equal(1.3f, Mission_Diffculty.globalHard, 3);
		// The expected delays are base delays divided by the factor: 2 / 1.3 ≈ 1.538 for the
		// turret and 3 / 1.3 ≈ 2.308 for the launcher, compared to three decimals.
		Assert.Equal(2 / 1.3f, Get<Enemy_Gun>("Enemy Turret").weapon_Fire_Delay, 3);
		Assert.Equal(3 / 1.3f, Get<Enemy_Rocket>("Enemy Launcher").targetselectdealy, 3);
	}

	[Fact]
	public void SoundSliderAppliesSavesAndLabelsAndTheMenuCameraAppliesSavedSettings()
	{
		Open("Start", "float|SOUND VOLUME|0.3", "int|QUALITYLEVEL|2", "int|firststart|1", "string|Sprache|ENGLISH");
		// The saved volume and quality must already be applied when the menu opens, before any
		// slider moves.
		Assert.Equal(0.3f, AudioListener.volume);
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		Do("slide Sound Slider 0.5");
		Assert.Equal(0.5f, AudioListener.volume);
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("SOUND VOLUME"));
		// The label shows the volume with two decimals, so 0.5 reads "0.50".
		Assert.Equal("Sound level 0.50", Label("Sound Label"));
	}

	[Fact]
	public void QualitySliderSetsSavesAndLabelsTheLevel()
	{
		Open("Start");
		// With six levels the slider value maps to level value × 5, so 0.4 gives 2, shown as
		// "Simple Graphic".
		Do("slide Quality Slider 0.4");
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		Assert.Equal(2, PlayerPrefs.GetInt("QUALITYLEVEL"));
		Assert.Equal("Simple Graphic", Label("Quality Label"));
	}

	[Fact]
	public void EffectsSwitchIsSavedAndRenderersAndMuzzleFlashFollowIt()
	{
		Open("Start");
		Do("check Effects off");
		Assert.Equal(0, PlayerPrefs.GetInt("Effects"));
		Load("Scene01");
		// Fire1 is held for just 0.02 s, which is enough for the gun to run once under the saved
		// Effects flag.
		Do("move Bell UH-1 0 20 80", "wait 3", "button Fire1 0.02");
		Assert.False(Get<Renderer>("Effect").enabled);
		Assert.False(Find("Gun Emitter").particleEmitter.emit);

		Load("Start");
		Do("check Effects on");
		Load("Scene01");
		Do("move Bell UH-1 0 20 80", "wait 3", "button Fire1 0.02");
		Assert.True(Get<Renderer>("Effect").enabled);
		Assert.True(Find("Gun Emitter").particleEmitter.emit);
	}

	[Fact]
	public void MiniCameraSwitchIsSavedAndItsButtonsToggleItAndTheSound()
	{
		Open("Start");
		Do("check Mini Camera Checkbox off");
		Assert.Equal(0, PlayerPrefs.GetInt("MiniCam"));
		Load("Scene01");
		Do("wait 0.1");
		Assert.Null(Find("MiniCamera"));
		Do("tap 20 20");
		Assert.NotNull(Find("MiniCamera"));
		// AudioListener.pause is static and can outlive earlier tests, so it is set to false here
		// before the toggle is checked.
		AudioListener.pause = false;
		Do("tap 20 70");
		Assert.True(AudioListener.pause);
		Do("tap 20 70");
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void TiltIsShownCalibratedAndPitchesTheBodyAboveGround()
	{
		Open("Start");
		Do("tilt -0.4", "wait 0.1");
		// The slider and label show the tilt without its sign, while Calibrate saves the raw -0.4.
		Assert.Equal(0.4f, Get<UISlider>("Tilt Slider").sliderValue, 3);
		Assert.Equal("0.4", Label("Tilt Label"));
		Do("click Calibrate");
		Assert.Equal(-0.4f, PlayerPrefs.GetFloat("ACCELERATION Y"));

		// Tilt returns to 0 so that only the Vertical axis drives the pitch measured in the
		// mission.
		Do("tilt 0");
		Load("Scene01");
		Do("axis Vertical 1", "wait 0.5");
		float pitched = Find("Body").transform.localEulerAngles.x;
		Assert.InRange(pitched, 1, 20);
		Do("move Bell UH-1 0 2 0", "wait 3");
		Assert.Equal(0, Find("Body").transform.localEulerAngles.x, 1);
	}

	[Fact]
	public void StatisticsShowTotalsRatingEventAndAnalyticsScreen()
	{
		Open("Start", "int|firststart|1", "string|Sprache|ENGLISH", "int|GesamtPoints|50000", "int|GesamtMissionenWin|3", "int|GesamtMissionenfailed|1", "int|GesamtDestroyEnemy|7");
		// The expected text joins wins and failures as "3 / 1", then shows the destroyed-enemy
		// count and the total revenue.
		Assert.Equal("[FFFF00]Your successes to date!\n\nSuccessful missions: 3 / 1\nDestroyed Enemy: 7\nrevenue: 50000 $[-]", Label("Statistics"));
		Assert.Contains(Output, l => l.StartsWith("UniRate event"));
		Assert.Contains("Analytics screen Main Menu", Output);
	}

	[Fact]
	public void MissionsAreBoughtPlayedOrLockedAndPlayExitRateWork()
	{
		Open("Start");
		Assert.Equal("Only Proversion", Label("Mission 2"));
		Do("click Mission 2");
		Assert.Equal("Start", Application.loadedLevelName);
		Do("click Mission 3");
		// Mission 3 costs 2000: the default 5000 points drop to 3000, and Scene03 is saved as
		// bought before it loads.
		Assert.Equal(3000, PlayerPrefs.GetInt("Points"));
		Assert.Equal(1, PlayerPrefs.GetInt("Scene03"));
		Assert.Equal("Scene03", Application.loadedLevelName);
		Load("Start");
		Do("click Play");
		Assert.Equal("Scene01", Application.loadedLevelName);
		Load("Start");
		Do("click Rate", "click Exit");
		Assert.Contains("OpenURL market://details?id=at.selneria.heliport", Output);
		Assert.True(StandIn.QuitRequested);
	}

	[Fact]
	public void MoneyAndHelicopterNameFollowTheSaveData()
	{
		Open("Start");
		PlayerPrefs.SetInt("Points", 77);
		PlayerPrefs.SetString("playerName", "Mil Mi-28");
		// One short wait gives the menu a frame to read the changed PlayerPrefs into the Money and
		// Heliname labels.
		Do("wait 0.02");
		Assert.Equal("77 $", Label("Money"));
		Assert.Equal("Mil Mi-28", Label("Heliname"));
	}

	[Fact]
	public void EachUpgradeStepIsChargedCountedAndShown()
	{
		Open("Start", "int|firststart|1", "string|Sprache|ENGLISH", "string|playerName|Bell UH-1", "int|Points|10000",
			"float|PlayerMaxConditionBell UH-1|100", "float|PlayerConditionDemageBell UH-1|30", "float|Defaultweapon_Fire_DelayBell UH-1|0.5");
		string[] keys = { "Condition", "Health", "Speed", "Radar", "GunDisdance", "weapon_Fire_Delay" };
		string[] shop = { "Armor", "Health", "Speed", "Radar Range", "Gun Range", "Fire Delay" };
		int points = 10000;
		for (int i = 0; i < 6; i++)
		{
			int cost = new[] { 600, 300, 100, 700, 500, 400 }[i];
			Do("click Buy " + shop[i], "click Buy " + shop[i]);
			// Each purchase step costs base × current count, and the count starts at 1. Two clicks
			// therefore cost base × 1 + base × 2 = base × 3; for Armor that is 600 + 1200 = 1800.
			// The button then offers the next step at base × 3.
			points -= cost * 3;
			Assert.Equal(points, PlayerPrefs.GetInt("Points"));
			Assert.Equal(3, PlayerPrefs.GetFloat("Increase_" + keys[i] + "_countBell UH-1"));
			Assert.Equal("Buy for " + cost * 3 + " $", Label("Buy " + shop[i]));
			// The slider is (count − 1) / 10, so count 3 gives 0.2. In the same way, count 11
			// gives 1 in RuleTests.
			Assert.Equal(0.2f, Get<UISlider>(shop[i] + " Slider").sliderValue, 3);
		}
		// Two Armor steps of 10 on top of 100 give 120, and "+ 10" is the next step's gain.
		Assert.Equal("120 + 10", Label("Armor Value"));
		Assert.Equal(-0.02f, PlayerPrefs.GetFloat("Increase_weapon_Fire_DelayBell UH-1"), 4);
		// Two Fire Delay steps of -0.01 lower 0.5 to 0.48, and "- 0.01" is the next step.
		Assert.Equal("0.48 - 0.01", Label("Fire Delay Value"));
	}

	[Fact]
	public void ArmourPassesItsGainToTheRepairEntry()
	{
		Open("Start", "int|firststart|1", "string|Sprache|ENGLISH", "string|playerName|Bell UH-1", "int|Points|1000",
			"float|PlayerMaxConditionBell UH-1|100", "float|PlayerConditionDemageBell UH-1|30");
		Do("click Buy Armor");
		// One Armor step raises the maximum from 100 to 110. Minus the 30 damage, the Repair entry
		// shows 80, plus the 10 gained.
		Assert.Equal("80 + 10", Label("Repair Value"));
	}

	[Fact]
	public void RepairTakesOffOneStepForItsPriceAndShowsWhole()
	{
		Open("Start", "int|firststart|1", "string|Sprache|ENGLISH", "string|playerName|Bell UH-1", "int|Points|5000",
			"float|PlayerMaxConditionBell UH-1|100", "float|PlayerConditionDemageBell UH-1|25");
		Assert.Equal("Repair for 500 $", Label("Buy Repair"));
		Do("click Buy Repair");
		Assert.Equal(4500, PlayerPrefs.GetInt("Points"));
		Assert.Equal(15, PlayerPrefs.GetFloat("PlayerConditionDemageBell UH-1"));
		// One repair step takes 10 off the damage, 25 to 15, for 500. The slider shows 1 − 15/100
		// = 0.85.
		Assert.Equal(0.85f, Get<UISlider>("Repair Slider").sliderValue, 3);
		Do("click Buy Repair", "click Buy Repair");
		// The next two steps go 15 → 5 → 0, so the damage stops at zero. Each step still costs
		// 500, taking Points from 4500 to 3500.
		Assert.Equal(0, PlayerPrefs.GetFloat("PlayerConditionDemageBell UH-1"));
		Assert.Equal(3500, PlayerPrefs.GetInt("Points"));
		Assert.Equal("100%", Label("Buy Repair"));
		Assert.Equal("100", Label("Repair Value"));
	}

	[Fact]
	public void AmmunitionIsBought()
	{
		Open("Start");
		Do("click Buy Gun Ammo", "click Buy Rocket Ammo");
		Assert.Equal(400, PlayerPrefs.GetInt("Gun_Ammo"));
		Assert.Equal(24, PlayerPrefs.GetInt("Rocket_Ammo"));
		Assert.Equal(24, PlayerPrefs.GetInt("Rocket_Ammo_count"));
		// Gun ammo rises by 100 from 300, and rockets rise by 8 from 16. Together they take 600
		// from 5000.
		Assert.Equal(4400, PlayerPrefs.GetInt("Points"));
		Assert.Equal("400 + 100", Label("Gun Ammo Value"));
	}
}

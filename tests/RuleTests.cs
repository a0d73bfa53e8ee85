/*
 * These tests check the rules, branches and error paths under the menu and mission jobs. They
 * cover shop prices and the full limit, refused buys, repair with no damage, the limits on the
 * difficulty factor, how failures and wins are counted, the pro unlock, the quality mapping and
 * the gun and rocket ammo rules. Each case seeds save data through Saved(), acts through Do, and
 * reads PlayerPrefs, labels, static mission flags or Output.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Player;

/// <summary>The rules, branches and error paths the jobs rest on.</summary>
public class RuleTests
{
	[Fact]
	public void ShopStepCostsCostTimesCountIsFullAtElevenAndNeedsThePoints()
	{
		// Count 10 prices the next Armor step at 600 × 10 = 6000. That leaves 500 of the 6500
		// points, and count 11 marks the entry full.
		Open("Start", Saved("float|Increase_Condition_countBell UH-1|10", "float|Increase_ConditionBell UH-1|90", "float|PlayerMaxConditionBell UH-1|100", "int|Points|6500"));
		Assert.Equal("Buy for 6000 $", Label("Buy Armor"));
		Do("click Buy Armor");
		Assert.Equal(500, PlayerPrefs.GetInt("Points"));
		Assert.Equal(11, PlayerPrefs.GetFloat("Increase_Condition_countBell UH-1"));
		Assert.Equal("100%", Label("Buy Armor"));
		Assert.Equal("200", Label("Armor Value"));
		Assert.Equal(1, Get<UISlider>("Armor Slider").sliderValue);
		// A full entry charges nothing, so Points stay at 500.
		Do("click Buy Armor");
		Assert.Equal(500, PlayerPrefs.GetInt("Points"));

		// The Health step at count 1 costs 300, so 500 drops to 200. The next step costs 600 and
		// is refused, so the count stays at 2.
		Do("click Buy Health");
		Assert.Equal(200, PlayerPrefs.GetInt("Points"));
		Do("click Buy Health");
		Assert.Equal(200, PlayerPrefs.GetInt("Points"));
		Assert.Equal(2, PlayerPrefs.GetFloat("Increase_Health_countBell UH-1"));
	}

	[Fact]
	public void RepairChargesOnlyWhileDamaged()
	{
		Open("Start", Saved("float|PlayerMaxConditionBell UH-1|100"));
		Do("click Buy Repair");
		Assert.Equal(5000, PlayerPrefs.GetInt("Points"));
		Assert.Equal("100%", Label("Buy Repair"));
	}

	[Fact]
	public void DifficultyFactorStaysBetweenTheNeighbouringLevels()
	{
		// Each case gives a difficulty, a balance and the expected factor. Easy stays within 0.6
		// to 1.0, Normal within 0.8 to 1.2 and Hard within 1.0 to 1.4. For Nightmare, balance 5
		// gives 1.4, -5 gives 1.3 and -50 gives 1.2.
		var cases = new (string difficulty, string key, int balance, float expected)[]
		{
			("[99FF66]Easy", "Easy", 5, 0.9f), ("[99FF66]Easy", "Easy", -20, 0.6f), ("[99FF66]Easy", "Easy", 20, 1.0f),
			("[FFFFFF]Normal", "Normal", 50, 1.2f), ("[FFFFFF]Normal", "Normal", -50, 0.8f),
			("[FF6633]Hard", "Hard", -30, 1.0f), ("[FF6633]Hard", "Hard", 30, 1.4f),
			("[FF0066]Nightmare", "Nightmare", 5, 1.4f), ("[FF0066]Nightmare", "Nightmare", -5, 1.3f), ("[FF0066]Nightmare", "Nightmare", -50, 1.2f),
		};
		foreach (var c in cases)
		{
			// Each case calls Open again, so every case starts from a fresh save file.
			Open("Scene01", Saved("string|Difficulty|" + c.difficulty, "int|" + c.key + "_win_failed|" + c.balance));
			float factor = c.key == "Easy" ? Mission_Diffculty.globalEasy : c.key == "Normal" ? Mission_Diffculty.globalNormal
				: c.key == "Hard" ? Mission_Diffculty.globalHard : Mission_Diffculty.globalNightmare;
			Assert.Equal(c.expected, factor, 4);
		}
	}

	[Fact]
	public void FailedMissionIsCountedOnceAndShown()
	{
		Open("Scene04", Saved());
		// Three destroyed trucks are expected to fail the mission. The failure is counted once,
		// and the Normal balance drops to -1.
		destroyed_trucks.destroyedtrucks = 3;
		Do("wait 1");
		Assert.True(mission_finish.missionfailed);
		Assert.Equal(1, PlayerPrefs.GetInt("GesamtMissionenfailed"));
		Assert.Equal(-1, PlayerPrefs.GetInt("Normal_win_failed"));
		Assert.True(Shown("MISSION FAILED!") && Shown("MISSION BONUS 0 $"));
		// After a failure, even 70 s more does not win the mission or pay anything, and the
		// failure count stays at 1 after returning to the menu.
		Do("wait 70");
		Assert.False(mission_finish.missionfinish);
		Assert.Equal(5000, PlayerPrefs.GetInt("Points"));
		Do("tap 350 330");
		Assert.Equal("Start", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("GesamtMissionenfailed"));
	}

	[Fact]
	public void Scene04IsWonWhenATruckReachesTheEndWithABonusPerSavedTruck()
	{
		Open("Scene04", Saved("string|Sprache|GERMAN"));
		Do("wait 70");
		Assert.True(mission_finish.missionfinish);
		// Reaching the end pays a 4000 bonus plus 500 for each of the three saved trucks, so 5000
		// + 5500 = 10500.
		Assert.Equal(5000 + 4000 + 3 * 500, PlayerPrefs.GetInt("Points"));
		Assert.Equal(4000 + 3 * 500, PlayerPrefs.GetInt("GesamtPoints"));
		Assert.True(Shown("GLÜCKWUNSCH!") && Shown("GERETTET LKW 3 = 1500 $") && Shown("ZURÜCK"));
		// After the win, destroyed trucks must no longer fail the mission or add to the failure
		// count.
		destroyed_trucks.destroyedtrucks = 3;
		Do("wait 1");
		Assert.False(mission_finish.missionfailed);
		Assert.Equal(0, PlayerPrefs.GetInt("GesamtMissionenfailed"));
	}

	[Fact]
	public void ProVersionUnlocksProMissionsAndShowsNoAd()
	{
		Select_Player_Helecopter._isproversion = true;
		try
		{
			Open("Start", Saved());
			Assert.DoesNotContain(Output, l => l.StartsWith("Android"));
			Do("wait 0.02");
			// With the pro flag, Mission 2 costs 1000, so 5000 drops to 4000.
			Assert.Equal("Buy for 1000 $", Label("Mission 2"));
			Do("click Mission 2");
			Assert.Equal("Scene02", Application.loadedLevelName);
			Assert.Equal(4000, PlayerPrefs.GetInt("Points"));
		}
		finally { Select_Player_Helecopter._isproversion = false; }
	}

	[Fact]
	public void QualitySliderStepsMapToTheSixLevelsAndBack()
	{
		string[] names = { "Fastest Graphic", "Fast Graphic", "Simple Graphic", "Good Graphic", "Beautiful Graphic", "Fantastic Graphic" };
		Open("Start", Saved("int|QUALITYLEVEL|0"));
		for (int level = 5; level >= 0; level--)
		{
			// The slider value is level / 5, written with a dot whatever the culture, so the
			// command string always parses.
			Do("slide Quality Slider " + (level / 5f).ToString(System.Globalization.CultureInfo.InvariantCulture));
			Assert.Equal(level, PlayerPrefs.GetInt("QUALITYLEVEL"));
			Assert.Equal(names[level], Label("Quality Label"));
		}
		Open("Start", Saved("int|QUALITYLEVEL|4"));
		// A saved level of 4 places the slider at 4 / 5 = 0.8 when the menu opens.
		Assert.Equal(0.8f, Get<UISlider>("Quality Slider").sliderValue, 4);
	}

	[Fact]
	public void GunRoundsAreSpentOnlyOnEnemyHits()
	{
		Open("Scene01", Saved());
		Do("button Fire1 1", "move Bell UH-1 0 20 -40", "wait 2", "button Fire1 1");
		// Firing at nothing must leave the 300 rounds unspent and play no gun sound.
		Assert.Equal(300, PlayerPrefs.GetInt("Gun_Ammo"));
		Assert.DoesNotContain("Gun Emitter: sound plays", Output);
	}

	[Fact]
	public void RocketExplodesWhenItsTargetIsGoneAndEmptyRacksWarn()
	{
		Open("Scene01", Saved());
		Do("move Bell UH-1 0 20 80", "wait 1.5", "key LeftAlt");
		GameObject rocket = StandIn.Objects.Single(o => o.name.StartsWith("Rocketclone") && o.transform.parent == null);
		// The rocket's target is removed mid-flight, and the rocket must explode within 0.06 s,
		// leaving one explosion.
		Object.Destroy(Find("Enemy Turret"));
		Do("wait 0.06");
		Assert.True(rocket == null);
		Assert.Equal(1, StandIn.Objects.Count(o => o.name == "Explosion(Clone)"));

		// With Rocket_Ammo set equal to Rocket_Ammo_count, the next LeftAlt is expected to play
		// the no-ammo warning.
		PlayerPrefs.SetInt("Rocket_Ammo", PlayerPrefs.GetInt("Rocket_Ammo_count"));
		Do("move Bell UH-1 -70 20 90", "wait 1.1", "key LeftAlt");
		Assert.Contains("No Ammo English: sound plays", Output);
	}
}

using UnityEngine;

/// <summary>
/// Names the helicopter whose saved upgrades apply, and flags the player's gun and rocket fire.
/// </summary>
public class Player_AddExplosion : MonoBehaviour {
	public string playerName;
	public static bool gunfire;
	public static bool rocketfire;
}

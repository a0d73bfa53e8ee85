using UnityEngine;

/// <summary>
/// The attack range of networked targeting, which Rocket and MultiplayerRocket accept beside
/// Targetting's.
/// </summary>
public class NetworkTargetting : MonoBehaviour {
	public static float MaximumDistance;
}

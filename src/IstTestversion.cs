using UnityEngine;

/// <summary>
/// Set by Select_Player_Helecopter in a test build; FPS shows only then.
/// </summary>
public class IstTestversion : MonoBehaviour {
	public static bool _testversion;
}

using UnityEngine;

/// <summary>
/// The damage a weapon does to what it hits.
/// </summary>
public class Weapon_Demage : MonoBehaviour {
	public float demage;
}

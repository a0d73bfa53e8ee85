using UnityEngine;

/// <summary>
/// The radar's centre, scale and target, set by Select_Player_Helecopter and Targetting.
/// </summary>
public class Radar : MonoBehaviour {
	public Transform centerObject;
	public float mapScale;
	public GameObject target;
}

using UnityEngine;

/// <summary>
/// The enemy's damage script; Scriptenabled switches it on near the player.
/// </summary>
public class Enemy_AddExplosion : MonoBehaviour {
}

using UnityEngine;

/// <summary>
/// The enemy's AI script; Scriptenabled switches it on near the player.
/// </summary>
public class Enemy_AI : MonoBehaviour {
}

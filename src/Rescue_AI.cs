using UnityEngine;

/// <summary>
/// The rescue helicopter "Rescue_Mi171"; Targetting clears its target.
/// </summary>
public class Rescue_AI : MonoBehaviour {
	public Transform target;
}

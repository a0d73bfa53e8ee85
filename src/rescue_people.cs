using UnityEngine;

/// <summary>
/// The rescue count of Scene01; move_soldat counts each rescued soldier.
/// </summary>
public class rescue_people : MonoBehaviour {
	public int _maxRescuedPeople;
	public static int rescued_people = 0;

	void Start () {
		// The count is static and outlives scene loads, so it is reset for each level.
		rescued_people = 0;
	}
}

using UnityEngine;

/// <summary>
/// Registers this enemy in EnemyList.AllEnemies for targeting while it lives; Scriptenabled reads
/// minDistanceAI.
/// </summary>
public class SpawnOrActivateEnemy : MonoBehaviour {
	public float minDistanceAI;

	void Awake () {
		EnemyList.AllEnemies.Add(transform);
	}

	void OnDestroy () {
		EnemyList.AllEnemies.Remove(transform);
	}
}

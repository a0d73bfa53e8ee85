using UnityEngine;

/// <summary>
/// The networked player's rocket: it flies as Rocket_prefab does.
/// </summary>
public class MultiplayerRocket_prefap : Rocket_prefab {
}

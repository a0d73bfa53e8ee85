using UnityEngine;

/// <summary>
/// The engine value on "info_engine"; trucks drive while it is above 0.
/// </summary>
public class Engine : MonoBehaviour {
	public float engine;
}

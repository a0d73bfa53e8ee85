using UnityEngine;

/// <summary>
/// Switches the CodeProfiler calls of the scripts on.
/// </summary>
public class Activity : MonoBehaviour {
	public static bool z_profiler;
}

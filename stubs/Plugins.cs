// Stand-ins for the plug-ins the game's scripts call: CodeProfiler (sums the time between Begin and
// End per id), and UniRate and GoogleAnalytics, whose store rating prompt and analytics service are
// not rebuilt: they print the event or the screen name.
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public static class CodeProfiler
{
	static readonly Dictionary<string, long> started = new Dictionary<string, long>();
	internal static readonly Dictionary<string, long> ticks = new Dictionary<string, long>();

	public static void Begin(string id) => started[id] = Stopwatch.GetTimestamp();

	public static void End(string id)
	{
		if (!started.Remove(id, out long begin)) return;
		ticks.TryGetValue(id, out long sum);
		ticks[id] = sum + Stopwatch.GetTimestamp() - begin;
	}
}

public class UniRate
{
	public static UniRate Instance { get; } = new UniRate();
	public void LogEvent(bool canPromptRate) => MonoBehaviour.print("UniRate event (prompt " + canPromptRate + ")");
}

/// <summary>Its component sets instance when one is in the scene.</summary>
public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance;
	void Awake() { instance = this; }
	public void LogScreen(string title) => print("Analytics screen " + title);
}

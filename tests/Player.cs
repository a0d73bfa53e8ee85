using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example host's scenes as the player does: through the host's own input commands.</summary>
static class Player
{
	public static readonly List<string> Output = new List<string>();

	static Player()
	{
		Scenes.Register();
		StandIn.Output = Output.Add;
	}

	/// <summary>Starts at the menu on save data given as "type|key|value" lines, then opens the scene.</summary>
	public static void Open(string scene, params string[] prefs)
	{
		string file = Path.GetTempFileName();
		File.WriteAllLines(file, prefs.Select(p => p.Replace('|', '\t')));
		StandIn.SaveFile(file);
		Output.Clear();
		Load("Start");
		if (scene != "Start") Load(scene);
	}

	/// <summary>Loads a scene as a script does, and runs its first frame.</summary>
	public static void Load(string scene)
	{
		StandIn.LoadScene(scene);
		StandIn.Frame();
	}

	/// <summary>Save data as after a first start, with these entries added.</summary>
	public static string[] Saved(params string[] extra) => new[] { "int|firststart|1", "string|Sprache|ENGLISH", "string|playerName|Bell UH-1",
		"int|Points|5000", "int|Gun_Ammo|300", "int|Rocket_Ammo|16", "int|Effects|1", "int|MiniCam|1", "string|Difficulty|[FFFFFF]Normal" }.Concat(extra).ToArray();

	public static void Do(params string[] lines)
	{
		foreach (string line in lines) Program.Command(line);
	}

	public static string Label(string name) => GameObject.Find(name).GetComponent<UILabel>().text;
	public static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
	public static GameObject Find(string name) => GameObject.Find(name);
	public static bool Shown(string content) => StandIn.Drawn.Any(d => d.Contains(content));
}

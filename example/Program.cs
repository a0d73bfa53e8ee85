// The example host: does Unity's part for the game's scripts. It builds each scene (Scenes.cs), runs
// the frames on the engine stand-in, turns the player's input lines into the engine's input, and
// prints what the screen shows.
//   dotnet run --project example -- [SAVEFILE] [SCENE] [PLATFORM]
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		Scenes.Register();
		StandIn.SaveFile(args.Length > 0 ? args[0] : "playerprefs.txt");
		if (args.Length > 2 && args[2] == "Android") StandIn.Platform = RuntimePlatform.Android;
		// The game starts at its menu; the missions open as the player reaches them. Only the host's
		// own networked scene, which no script of the game loads, is opened by name.
		StandIn.LoadScene(args.Length > 1 && args[1] == "Multiplayer" ? "Multiplayer" : "Start");
		Console.WriteLine("scene " + Application.loadedLevelName);
		StandIn.Frame();
		string line;
		while (!StandIn.QuitRequested && (line = Console.ReadLine()) != null)
			if (!Command(line)) break;
		return 0;
	}

	/// <summary>One input line, then its frames; a scene it loads, or reloads, also runs its first frame.</summary>
	public static bool Command(string line)
	{
		int loads = StandIn.Loads;
		if (!Act(line)) return false;
		if (StandIn.Loads == loads) return true;
		Console.WriteLine("scene " + Application.loadedLevelName);
		StandIn.Frame();
		return true;
	}

	/// <summary>NAME may hold spaces: the words between the command and its last arguments.</summary>
	static bool Act(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return true;
		string Name(int arguments) => string.Join(" ", w.Skip(1).Take(w.Length - 1 - arguments));
		float F(Index i) => float.Parse(w[i], CultureInfo.InvariantCulture);
		switch (w[0])
		{
			case "quit": return false;
			case "click": Find(Name(0))?.SendMessage("OnClick"); break;
			case "slide": Widget<UISlider>(Name(1), s => s.sliderValue = F(^1)); break;
			case "pick":
				Widget<UIPopupList>(Name(1), p =>
				{
					if (p.items.Contains(w[^1])) p.selection = w[^1];
					else Console.WriteLine("popup " + p.name + " has no item " + w[^1]);
				});
				break;
			case "check": Widget<UICheckbox>(Name(1), c => c.isChecked = w[^1] == "on"); break;
			case "tap": StandIn.Touch(F(1), F(2)); break;
			case "hold": StandIn.Touch(F(1), F(2), F(3)); StandIn.Run(F(3)); return true;
			case "key": StandIn.PressKey(Enum.Parse<KeyCode>(w[1])); break;
			case "button": StandIn.HoldButton(Name(1), F(^1)); StandIn.Run(F(^1)); return true;
			case "axis": StandIn.SetAxis(Name(1), F(^1)); break;
			case "tilt": StandIn.Tilt(F(1)); break;
			case "move":
				GameObject go = Find(Name(3));
				if (go != null) go.transform.position = new Vector3(F(^3), F(^2), F(^1));
				break;
			case "wait": StandIn.Run(F(1)); return true;
			case "look": Look(); break;
			case "inspect": Inspect(Name(0)); break;
			default: Console.WriteLine("unknown command " + w[0]); return true;
		}
		StandIn.Frame();
		return true;
	}

	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) Console.WriteLine("no object " + name);
		return go;
	}

	static void Widget<T>(string name, Action<T> act) where T : Component
	{
		T widget = Find(name)?.GetComponent<T>();
		if (widget != null) act(widget);
		else Console.WriteLine("no " + typeof(T).Name + " on " + name);
	}

	static void Look()
	{
		foreach (GameObject go in StandIn.Objects.Where(g => g.activeInHierarchy))
		{
			if (go.GetComponent<UILabel>() is UILabel label) Console.WriteLine("label " + go.name + ": " + label.text.Replace("\n", "\\n"));
			if (go.GetComponent<UISlider>() is UISlider slider) Console.WriteLine("slider " + go.name + ": " + slider.sliderValue.ToString(CultureInfo.InvariantCulture));
			if (go.GetComponent<UICheckbox>() is UICheckbox box) Console.WriteLine("checkbox " + go.name + ": " + (box.isChecked ? "on" : "off"));
			if (go.GetComponent<UIPopupList>() is UIPopupList popup) Console.WriteLine("popup " + go.name + ": " + popup.selection);
			if (go.GetComponent<GUIText>() is GUIText text) Console.WriteLine("text " + go.name + ": " + text.text);
		}
		foreach (string drawn in StandIn.Drawn) Console.WriteLine("gui " + drawn);
	}

	/// <summary>As the editor's inspector: the object, then each component's public fields and its class's static fields.</summary>
	static void Inspect(string name)
	{
		GameObject go = StandIn.Objects.FirstOrDefault(g => g.name == name);
		if (go == null) { Console.WriteLine("no object " + name); return; }
		Transform t = go.transform;
		Console.WriteLine(go.name + ": active " + go.activeSelf + ", position " + t.position + ", euler " + t.eulerAngles + ", parent " + (t.parent != null ? t.parent.name : "none"));
		foreach (Component c in go.GetComponents<Component>().Where(c => !(c is Transform)))
		{
			Console.WriteLine("  " + c.GetType().Name);
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
				.Concat(c.GetType().GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly)))
				Console.WriteLine("    " + (f.IsStatic ? "static " : "") + f.Name + " = " + Show(f.GetValue(f.IsStatic ? null : c)));
		}
	}

	static string Show(object value) => value switch
	{
		null => "null",
		UnityEngine.Object o => o ? o.name : "null",
		string s => "\"" + s.Replace("\n", "\\n") + "\"",
		IList list => "[" + string.Join(", ", list.Cast<object>().Select(Show)) + "]",
		IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
		_ => value.ToString(),
	};
}

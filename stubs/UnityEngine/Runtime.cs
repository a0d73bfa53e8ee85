// Stand-in for the Unity engine's player loop and its static services (Time, Screen, Input,
// Application, QualitySettings, AudioListener, PlayerPrefs, coroutines). StandIn holds the few calls
// a host makes to do Unity's part: register and load scenes, run frames, give input, read what the
// frame drew, and name the save-data file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class StandIn
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly Dictionary<Object, float> destroyAt = new Dictionary<Object, float>();
		internal static bool loading;
		static bool inFrame;
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<(Type, string, int), MethodInfo> messages = new Dictionary<(Type, string, int), MethodInfo>();
		internal static readonly List<string> sceneOrder = new List<string>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static string pendingScene;
		internal static Vector2? touch;
		internal static bool touchBegan, touchUsed;
		static float touchUntil;

		/// <summary>Where everything the stand-ins show goes: sounds, plug-in calls, script exceptions.</summary>
		public static Action<string> Output = Console.WriteLine;
		/// <summary>What the last frame's OnGUI calls drew, one line each.</summary>
		public static readonly List<string> Drawn = new List<string>();
		public static bool QuitRequested { get; internal set; }
		/// <summary>How many scenes have loaded: a reload of the same scene counts too.</summary>
		public static int Loads { get; private set; }
		public static IReadOnlyList<GameObject> Objects => objects;

		internal static void Print(string line) => Output(line);

		public static void RegisterScene(string name, Action build)
		{
			if (!scenes.ContainsKey(name)) sceneOrder.Add(name);
			scenes[name] = build;
		}

		/// <summary>Loads at the end of the running frame, or at once between frames.</summary>
		public static void LoadScene(string name)
		{
			pendingScene = name;
			if (!inFrame) LoadPending();
		}

		public static void SaveFile(string path) => PlayerPrefs.Open(path);
		public static RuntimePlatform Platform { set => Application.platform = value; }

		/// <summary>An asset that Instantiate copies: outside the scene, it gets no messages and Find misses it.</summary>
		public static GameObject MakePrefab(GameObject go)
		{
			foreach (Transform t in go.transform.GetComponentsInChildren<Transform>()) objects.Remove(t.gameObject);
			return go;
		}

		public static void PressKey(KeyCode key) => Input.keysDown.Add(key);
		public static void HoldButton(string name, float seconds) => Input.buttonsUntil[name] = Time.time + seconds;
		public static void SetAxis(string name, float value) => Input.axes[name] = value;
		public static void Tilt(float y) => Input.acceleration = new Vector3(0, y, 0);
		/// <summary>A touch at a GUI point (top left 0, 0), held for that long or one frame.</summary>
		public static void Touch(float x, float y, float seconds = 0)
		{
			touch = new Vector2(x, y);
			touchBegan = true;
			touchUntil = Time.time + seconds;
		}

		public static void Run(float seconds)
		{
			for (int i = 0, n = Math.Max(1, (int)Math.Round(seconds / Time.deltaTime)); i < n && !QuitRequested; i++) Frame();
		}

		public static void Frame()
		{
			inFrame = true;
			RunStarts();
			Each("FixedUpdate");
			Physics.Step();
			Each("Update");
			foreach (Coroutine c in coroutines.ToList())
			{
				if (c.stopped || !Live(c.owner)) coroutines.Remove(c);
				else if (Time.time >= c.resumeAt && !Step(c)) coroutines.Remove(c);
			}
			Each("LateUpdate");
			Drawn.Clear();
			touchUsed = false;
			// OnGUI runs once a frame here; Unity calls it at least twice a frame, for layout and
			// repaint, and again for each input event.
			Each("OnGUI");
			Input.keysDown.Clear();
			touchBegan = false;
			if (Time.time >= touchUntil) touch = null;
			foreach (var pair in destroyAt.ToList())
				if (pair.Value <= Time.time)
				{
					destroyAt.Remove(pair.Key);
					DestroyNow(pair.Key);
				}
			Time.frame++;
			inFrame = false;
			if (pendingScene != null) LoadPending();
		}

		static void LoadPending()
		{
			string name = pendingScene;
			pendingScene = null;
			if (!scenes.TryGetValue(name, out Action build))
			{
				Print("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in objects.ToList()) DestroyNow(go);
			QuitRequested = false;
			Drawn.Clear();
			objects.Clear();
			destroyAt.Clear();
			coroutines.Clear();
			Application.loadedLevelName = name;
			Loads++;
			Application.loadedLevel = sceneOrder.IndexOf(name);
			loading = true;
			try { build(); }
			finally { loading = false; }
			foreach (GameObject go in objects.ToList()) Wake(go);
		}

		static bool Live(MonoBehaviour b) => !b.destroyed && b.gameObject.activeInHierarchy;

		/// <summary>The components of type T on the scene's active objects, in creation order.</summary>
		internal static IEnumerable<T> ActiveComponents<T>() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>());

		static List<MonoBehaviour> Behaviours() => ActiveComponents<MonoBehaviour>().ToList();

		static void Each(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (Live(b) && b.enabled && b.started) Call(b, message);
		}

		static void RunStarts()
		{
			for (bool any = true; any;)
			{
				any = false;
				foreach (MonoBehaviour b in Behaviours())
					if (Live(b) && b.awoken && b.enabled && !b.started)
					{
						b.started = any = true;
						MethodInfo m = FindMessage(b.GetType(), "Start", 0);
						if (m != null && m.ReturnType == typeof(IEnumerator)) StartCoroutine(b, (IEnumerator)m.Invoke(b, null), "Start");
						else Call(b, "Start");
					}
			}
		}

		/// <summary>Awake, once, for each component of an active object in the scene and of its children.</summary>
		internal static void Wake(GameObject go)
		{
			if (!go.activeInHierarchy || !objects.Contains(go)) return;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
				if (!b.awoken && !b.destroyed)
				{
					b.awoken = true;
					Call(b, "Awake");
					if (!go.activeInHierarchy) return;
				}
			foreach (Transform child in go.transform.children.ToList()) Wake(child.gameObject);
		}

		internal static MethodInfo FindMessage(Type type, string name, int parameters = -1)
		{
			if (messages.TryGetValue((type, name, parameters), out MethodInfo found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && (parameters < 0 || m.GetParameters().Length == parameters));
			return messages[(type, name, parameters)] = found;
		}

		/// <summary>Calls a message; an exception is printed with the script's name and the frame goes on.</summary>
		internal static void Call(MonoBehaviour b, string message, params object[] args)
		{
			MethodInfo m = FindMessage(b.GetType(), message, args.Length);
			if (m == null) return;
			try { m.Invoke(b, args.Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Report(b, message, e.InnerException); }
		}

		static void Report(MonoBehaviour b, string message, Exception e) =>
			Print(e.GetType().Name + ": " + e.Message + " (" + b.GetType().Name + "." + message + ")");

		internal static void Send(GameObject go, string message, object[] args)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
				if (!b.destroyed) Call(b, message, args);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			var c = new Coroutine { owner = owner, routine = routine, name = name };
			if (Step(c)) coroutines.Add(c);
			return c;
		}

		internal static void StopCoroutine(MonoBehaviour owner, string name)
		{
			foreach (Coroutine c in coroutines.Where(c => c.owner == owner && c.name == name)) c.stopped = true;
		}

		/// <summary>Runs a coroutine to its next yield; false once it has ended.</summary>
		static bool Step(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext() || c.stopped) return false;
			}
			catch (Exception e)
			{
				Report(c.owner, c.name ?? "coroutine", e);
				return false;
			}
			// Any yielded value other than WaitForSeconds, another Coroutine included, resumes on
			// the next frame here; Unity waits for a yielded Coroutine to finish.
			c.resumeAt = Time.time + (c.routine.Current is WaitForSeconds w ? w.seconds : Time.deltaTime / 2);
			return true;
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToList())
				{
					// Only OnDestroy is sent here; Unity sends OnDisable first to a script that is
					// enabled on an active object.
					if (c is MonoBehaviour b && b.awoken) Call(b, "OnDestroy");
					c.destroyed = true;
				}
				go.destroyed = true;
				go.transform.SetParentLocal(null);
				objects.Remove(go);
			}
			else if (o is Component c)
			{
				if (c is MonoBehaviour b && b.awoken) Call(b, "OnDestroy");
				c.destroyed = true;
				c.owner.components.Remove(c);
			}
		}
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator routine;
		internal float resumeAt;
		internal bool stopped;
	}

	/// <summary>A fixed step of 50 frames a second; Update and FixedUpdate both run once a frame.</summary>
	public static class Time
	{
		internal static int frame;
		public static float deltaTime => 0.02f;
		public static float time => frame * 0.02f;
		/// <summary>
		/// Setting this changes nothing here; in Unity it scales time and deltaTime, and at 0
		/// FixedUpdate stops.
		/// </summary>
		public static float timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed values here; Unity reports the current screen or window size.
		/// </summary>
		public static int width => 800;
		public static int height => 480;
	}

	public enum KeyCode { None, Tab, L, LeftAlt, LeftControl }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> buttonsUntil = new Dictionary<string, float>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 acceleration { get; internal set; }
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		public static bool GetButton(string buttonName) => buttonsUntil.TryGetValue(buttonName, out float until) && Time.time < until;
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName { get; internal set; } = "";
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel(string name) => StandIn.LoadScene(name);
		public static void LoadLevel(int index) => StandIn.LoadScene(StandIn.sceneOrder[index]);
		public static void Quit()
		{
			StandIn.Print("Application.Quit");
			StandIn.QuitRequested = true;
		}
		public static void OpenURL(string url) => StandIn.Print("OpenURL " + url);
	}

	/// <summary>Six levels, 0 (fastest) to 5 (fantastic), as in a new Unity project.</summary>
	public static class QualitySettings
	{
		static int level = 5;
		public static int GetQualityLevel() => level;
		public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) => level = Math.Clamp(index, 0, 5);
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	/// <summary>Kept in a plain text file, one entry a line: type (int, float or string), tab, key, tab, value.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		internal static void Open(string path)
		{
			file = path;
			values.Clear();
			if (!File.Exists(path)) return;
			foreach (string[] f in File.ReadAllLines(path).Select(l => l.Split('\t', 3)).Where(f => f.Length == 3))
				values[f[1]] = f[0] == "int" ? int.Parse(f[2], CultureInfo.InvariantCulture)
					: f[0] == "float" ? float.Parse(f[2], CultureInfo.InvariantCulture) : (object)f[2];
		}

		static void Set(string key, object value)
		{
			values[key] = value;
			if (file == null) return;
			// The whole file is rewritten on every set here; Unity keeps changes in memory until
			// PlayerPrefs.Save or the application quits.
			File.WriteAllLines(file, values.Select(p => (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" + p.Key + "\t"
				+ (p.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
		}

		public static bool HasKey(string key) => values.ContainsKey(key);
		public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static float GetFloat(string key) => values.TryGetValue(key, out object v) && v is float f ? f : 0;
		public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetFloat(string key, float value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value);
	}
}

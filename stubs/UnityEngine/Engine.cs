// Stand-in for the Unity engine's player loop and services: the frame loop, scenes loaded by index,
// coroutines, trigger contacts, Time, Input, Screen, PlayerPrefs, Application, WWW, Resources and Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	/// The engine's side of the frame loop, which the host calls.
	public static class EngineLoop
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> toDestroy = new List<Object>();
		static readonly HashSet<Component> started = new HashSet<Component>();
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; public object waitFor; }

		/// Scene builders by index, as Application.LoadLevel uses them; the host hands them in.
		public static Action[] scenes = new Action[0];
		public static bool quit;
		internal static int pendingLevel = -1;

		internal static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed); }

		/// Empties the scene and starts the given level: a new run of the game.
		public static void Start(int level)
		{
			toDestroy.Clear();
			quit = false; pendingLevel = -1;
			Time.Reset(); Input.Reset();
			Load(level);
		}

		static void Load(int level)
		{
			foreach (GameObject g in objects) Kill(g);
			objects.Clear(); routines.Clear(); touching.Clear(); started.Clear();
			Application.loadedLevel = level;
			Time.timeSinceLevelLoad = 0;
			scenes[level]();
		}

		static void Kill(GameObject g)
		{
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return Live().SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => !b.destroyed).ToList();
		}

		/// Calls a message by name on one component, as Unity's messages: any access, no error when absent.
		internal static void Send(Component c, string message, params object[] args)
		{
			MethodInfo m;
			if (!methods.TryGetValue((c.GetType(), message), out m))
				methods[(c.GetType(), message)] = m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
			if (m != null && !c.destroyed) m.Invoke(c, args);
		}

		public static void Frame()
		{
			Time.Advance();
			List<MonoBehaviour> fresh;
			while ((fresh = Behaviours().Where(b => !started.Contains(b)).ToList()).Count > 0)
				foreach (MonoBehaviour b in fresh) { started.Add(b); Send(b, "Start"); }
			Physics();
			foreach (MonoBehaviour b in Behaviours()) Send(b, "Update");
			StepRoutines();
			foreach (MonoBehaviour b in Behaviours()) Send(b, "LateUpdate");
			foreach (MonoBehaviour b in Behaviours().Where(b => b.GetComponent<Camera>() != null)) Send(b, "OnPreCull");
			if (GUI.HasInput()) { GUI.BeginPass(false); foreach (MonoBehaviour b in Behaviours()) Send(b, "OnGUI"); }
			GUI.BeginPass(true);
			foreach (MonoBehaviour b in Behaviours()) Send(b, "OnGUI");
			GUI.EndFrame();
			Input.EndFrame();
			foreach (Object o in toDestroy.ToList())
			{
				GameObject g = o as GameObject;
				if (g != null) { foreach (GameObject d in g.SelfAndDescendants().ToList()) Kill(d); }
				else { o.destroyed = true; Component c = o as Component; if (c != null) c.gameObject.components.Remove(c); }
			}
			toDestroy.Clear();
			objects.RemoveAll(g => g.destroyed);
			routines.RemoveAll(r => r.owner.destroyed);
			PlayerPrefs.Flush();
			if (pendingLevel >= 0) { int level = pendingLevel; pendingLevel = -1; Load(level); }
		}

		static void Physics()
		{
			foreach (Rigidbody r in Live().SelectMany(g => g.components).OfType<Rigidbody>().ToList())
				r.transform.position = r.transform.position + r.velocity * Time.deltaTime;
			List<Collider> all = Live().SelectMany(g => g.components).OfType<Collider>().ToList();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					bool overlap = a.bounds.Intersects(b.bounds) && a.gameObject != b.gameObject;
					if (!overlap) { touching.Remove((a, b)); continue; }
					if (!touching.Add((a, b)) || !(a.isTrigger || b.isTrigger)) continue;
					foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(m, "OnTriggerEnter", b);
					foreach (MonoBehaviour m in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(m, "OnTriggerEnter", a);
				}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			if (Step(r)) routines.Add(r);
		}

		static bool Step(Routine r)
		{
			r.frame = Time.frameCount;
			if (!r.body.MoveNext()) return false;
			r.waitFor = r.body.Current;
			return true;
		}

		/// A yielded WWW resumes once done, anything else in the next frame.
		static void StepRoutines()
		{
			foreach (Routine r in routines.ToList())
			{
				WWW w = r.waitFor as WWW;
				if (r.owner.destroyed || r.frame == Time.frameCount || (w != null && !w.isDone)) continue;
				if (!Step(r)) routines.Remove(r);
			}
		}
	}

	public static class Time
	{
		const float frame = 1f / 60;
		public static float timeScale = 1;
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }

		internal static void Reset() { time = timeSinceLevelLoad = realtimeSinceStartup = deltaTime = 0; frameCount = 0; timeScale = 1; }

		internal static void Advance()
		{
			frameCount++;
			deltaTime = frame * timeScale;
			time += deltaTime;
			timeSinceLevelLoad += deltaTime;
			realtimeSinceStartup += frame;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None, Escape }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// Set by the host between frames; keys count as pressed down for one frame.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static int touchCount { get { return touches.Length; } }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		internal static void EndFrame() { keysDown.Clear(); }
		internal static void Reset() { touches = new Touch[0]; acceleration = Vector3.zero; keysDown.Clear(); }
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 600;
		public static float dpi = 200;
	}

	/// Kept in a file, written at the end of a frame that changed them, so a second start sees the first
	/// one's values; its path is a setting.
	public static class PlayerPrefs
	{
		class Store { public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>(); public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>(); }

		static Store store;
		static string loadedFrom, written;
		public static string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.json";

		static Store Data
		{
			get
			{
				if (store == null || loadedFrom != path)
				{
					loadedFrom = path;
					written = File.Exists(path) ? File.ReadAllText(path) : null;
					store = written != null ? JsonSerializer.Deserialize<Store>(written) : new Store();
				}
				return store;
			}
		}

		internal static void Flush()
		{
			string text = JsonSerializer.Serialize(Data);
			if (text != written) File.WriteAllText(path, written = text);
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int v; return Data.ints.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { Data.ints[key] = value; }
		public static string GetString(string key) { return GetString(key, string.Empty); }
		public static string GetString(string key, string defaultValue) { string v; return Data.strings.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetString(string key, string value) { Data.strings[key] = value; }

		/// Every key and value, one a line: for the host's prefs command.
		public static IEnumerable<string> Dump()
		{
			return Data.ints.Select(p => p.Key + " = " + p.Value).Concat(Data.strings.Select(p => p.Key + " = \"" + p.Value + "\"")).OrderBy(s => s, StringComparer.Ordinal);
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static bool isLoadingLevel { get { return EngineLoop.pendingLevel >= 0; } }

		/// The scene loads at the end of the frame.
		public static void LoadLevel(int index) { EngineLoop.pendingLevel = index; }
		public static void LoadLevelAsync(int index) { LoadLevel(index); }
		public static void Quit() { EngineLoop.quit = true; }
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
	}

	/// A real HTTP GET through HttpClient, which honours the http_proxy setting. It blocks until the answer.
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		public bool isDone { get; private set; }
		public string error { get; private set; }
		public string text { get; private set; }

		public WWW(string url)
		{
			try
			{
				HttpResponseMessage answer = client.GetAsync(url).GetAwaiter().GetResult();
				text = answer.Content.ReadAsStringAsync().GetAwaiter().GetResult();
				if (!answer.IsSuccessStatusCode) error = (int)answer.StatusCode + " " + answer.ReasonPhrase;
			}
			catch (Exception e) { error = e.Message; text = string.Empty; }
			isDone = true;
		}

		public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
	}

	/// The game ships no resources here: Load finds nothing.
	public static class Resources
	{
		public static Object Load(string path) { return null; }
	}

	public static class Debug
	{
		/// Where Debug.Log and print write; the host points it at its output.
		public static TextWriter output = Console.Out;
		public static void Log(object message) { output.WriteLine(message); }
	}
}

// Stands in for the Unity engine: the frame loop and scene loading (the host's side), Application and PlayerPrefs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>The host's side: one call to Frame runs one frame of the game.</summary>
	public static class Engine
	{
		public const float FixedStep = 0.02f;

		/// <summary>Builds the named scene's objects; called on a level load, after the old scene is gone.</summary>
		public static Action<string> BuildScene;
		/// <summary>The file PlayerPrefs keeps its values in.</summary>
		public static string PrefsPath = "PlayerPrefs.txt";

		/// <summary>The touches and released keys of the next frame; both are cleared after it.</summary>
		public static readonly List<Touch> Touches = new List<Touch>();
		public static readonly HashSet<KeyCode> HeldKeys = new HashSet<KeyCode>();
		public static readonly HashSet<KeyCode> ReleasedKeys = new HashSet<KeyCode>();
		public static Vector3 Acceleration;

		public static bool QuitAsked;
		public static string OpenedURL;
		public static string LoadedLevelName;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>Every object of the run, inactive ones too, for the host to look at.</summary>
		public static IEnumerable<GameObject> Objects => objects;
		internal static readonly List<GameObject> pendingDestroy = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<string> levels = new List<string>();
		internal static string pendingLevel;
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static float fixedTime;
		static int frameCount;

		/// <summary>Forgets every object, the input, the loaded scenes and the time: a new run.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects)
				g.destroyed = true;
			objects.Clear(); pendingDestroy.Clear(); routines.Clear(); levels.Clear(); touching.Clear();
			Touches.Clear(); HeldKeys.Clear(); ReleasedKeys.Clear();
			Acceleration = new Vector3();
			pendingLevel = LoadedLevelName = OpenedURL = null;
			QuitAsked = false;
			fixedTime = Time.time = 0;
			frameCount = 0;
			Physics2D.gravity = new Vector2(0, -9.81f);
			PlayerPrefs.Forget();
		}

		public static void Frame(float deltaTime = FixedStep)
		{
			if (pendingLevel != null)
				Load();
			frameCount++;
			Time.time += deltaTime;
			Time.deltaTime = deltaTime;
			foreach (GameObject g in objects.ToArray())
				if (g.activeInHierarchy && !g.destroyed)
					Wake(g, false);
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && b.awake && b.enabled && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					b.Send("Start");
				}
			for (fixedTime += deltaTime; fixedTime >= FixedStep - 0.0001f; fixedTime -= FixedStep)
			{
				Time.deltaTime = FixedStep;
				Send("FixedUpdate");
				PhysicsStep();
				Time.deltaTime = deltaTime;
			}
			Send("Update");
			foreach (Routine r in routines.ToArray())
				if (r.owner.gameObject.destroyed || !r.owner.gameObject.activeInHierarchy)
					routines.Remove(r);
				else if (frameCount >= r.frame && Time.time >= r.until - 0.0001f)
					r.Advance();
			Touches.Clear();
			ReleasedKeys.Clear();
			foreach (GameObject g in pendingDestroy.ToArray())
				Remove(g);
			pendingDestroy.Clear();
		}

		public static void Run(int frames)
		{
			for (int i = 0; i < frames; i++)
				Frame();
		}

		/// <summary>Awake (and OnEnable) of what is not awake yet; with enable, OnEnable of the rest too; children follow when enabling.</summary>
		internal static void Wake(GameObject g, bool enable)
		{
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
				if (!b.awake)
				{
					b.awake = true;
					b.Send("Awake");
					b.Send("OnEnable");
				}
				else if (enable)
					b.Send("OnEnable");
			if (enable)
				foreach (Transform child in g.transform.children.ToArray())
					if (child.gameObject.activeSelf)
						Wake(child.gameObject, true);
		}

		static IEnumerable<MonoBehaviour> Behaviours() => objects.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray());

		static void Send(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.started)
					b.Send(message);
		}

		static void Load()
		{
			string name = levels.Find(l => string.Equals(l, pendingLevel, StringComparison.OrdinalIgnoreCase));
			if (name == null)
				levels.Add(name = pendingLevel);
			pendingLevel = null;
			foreach (GameObject g in objects.ToArray())
				if (!g.transform.root.gameObject.kept)
					Remove(g);
			LoadedLevelName = name;
			BuildScene?.Invoke(name);
		}

		static void Remove(GameObject g)
		{
			foreach (Transform child in g.transform.children.ToArray())
				Remove(child.gameObject);
			g.destroyed = true;
			objects.Remove(g);
			g.transform.parent?.children.Remove(g.transform);
		}

		/// <summary>Moves the bodies, then sends OnTriggerEnter2D once when boxes start to overlap and one is a trigger, else OnCollisionStay2D each step.</summary>
		static void PhysicsStep()
		{
			foreach (GameObject g in objects.ToArray())
				if (g.activeInHierarchy && g.rigidbody2D != null)
					g.rigidbody2D.Step(FixedStep);
			Collider2D[] colliders = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToArray();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					if (a.gameObject.destroyed || b.gameObject.destroyed || a.transform.root == b.transform.root || !Overlap(a.bounds, b.bounds))
						continue;
					now.Add((a, b));
					if (a.isTrigger || b.isTrigger)
					{
						if (touching.Contains((a, b)))
							continue;
						Message(a.gameObject, "OnTriggerEnter2D", b);
						Message(b.gameObject, "OnTriggerEnter2D", a);
					}
					else
					{
						Message(a.gameObject, "OnCollisionStay2D", new Collision2D { gameObject = b.gameObject });
						Message(b.gameObject, "OnCollisionStay2D", new Collision2D { gameObject = a.gameObject });
					}
				}
			touching = now;
		}

		static bool Overlap(Bounds a, Bounds b) =>
			MathF.Abs(a.center.x - b.center.x) < (a.size.x + b.size.x) / 2 && MathF.Abs(a.center.y - b.center.y) < (a.size.y + b.size.y) / 2;

		static void Message(GameObject g, string message, object argument)
		{
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
				if (b.awake)
					b.Send(message, argument);
		}

		internal class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator steps;
			internal int frame;
			internal float until;

			/// <summary>null waits a frame, WaitForSeconds that much game time.</summary>
			internal void Advance()
			{
				if (!steps.MoveNext())
				{
					routines.Remove(this);
					return;
				}
				frame = frameCount + 1;
				until = steps.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
			}
		}
	}

	public static class Application
	{
		/// <summary>Loads at the start of the next frame; names match whatever their case.</summary>
		public static void LoadLevel(string name) => Engine.pendingLevel = name;
		public static void LoadLevel(int index) => Engine.pendingLevel = Engine.levels[index];
		/// <summary>The scene's index in the order scenes were first loaded.</summary>
		public static int loadedLevel => Engine.levels.IndexOf(Engine.LoadedLevelName);
		public static void Quit() => Engine.QuitAsked = true;
		public static void OpenURL(string url) => Engine.OpenedURL = url;
	}

	/// <summary>Values persist in the file Engine.PrefsPath, read at first use and written on Save.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;
		static string loadedFrom;

		static Dictionary<string, int> Values
		{
			get
			{
				if (values != null && loadedFrom == Engine.PrefsPath)
					return values;
				loadedFrom = Engine.PrefsPath;
				values = new Dictionary<string, int>();
				if (File.Exists(loadedFrom))
					foreach (string line in File.ReadAllLines(loadedFrom))
					{
						int at = line.LastIndexOf('=');
						values[line.Substring(0, at)] = int.Parse(line.Substring(at + 1));
					}
				return values;
			}
		}

		internal static void Forget() => values = null;

		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out int v) ? v : defaultValue;
		public static void SetInt(string key, int value) => Values[key] = value;
		public static void Save() => File.WriteAllLines(Engine.PrefsPath, Values.Select(p => p.Key + "=" + p.Value));
	}
}

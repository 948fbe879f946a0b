// Stand-in for the Unity engine (UnityEngine): the frame loop, time, input, scenes, resources,
// saved preferences and the log. Engine is the host's part: the start program registers scenes
// and prefabs with it and steps the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Timer
		{
			public MonoBehaviour script;
			public string method;
			public float due;
			public float repeat;
		}

		internal class Routine
		{
			public MonoBehaviour script;
			public IEnumerator body;
			public float due;
		}

		public const float FrameTime = 1f / 30f;
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Timer> timers = new List<Timer>();
		internal static List<Routine> routines = new List<Routine>();
		private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal static string levelToLoad;

		public static bool QuitRequested { get; internal set; }

		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		// The object leaves the scene and is kept as a prefab that Resources.Load finds by its path.
		public static GameObject RegisterPrefab(string path, GameObject prefab)
		{
			scene.Remove(prefab);
			prefabs[path] = prefab;
			return prefab;
		}

		// Empties the scene and the clock, as at the start of the program.
		public static void Reset()
		{
			scene.Clear();
			destroyQueue.Clear();
			timers.Clear();
			routines.Clear();
			levelToLoad = null;
			QuitRequested = false;
			Time.time = 0f;
			Time.timeScale = 1f;
			Input.Set(new Touch[0], null, null);
		}

		public static void LoadLevel(string name)
		{
			foreach (GameObject go in scene.ToList())
				if (!go.keepOnLoad && (go.transform.parent == null || !go.transform.parent.gameObject.keepOnLoad))
					Kill(go);
			scene.RemoveAll(g => g.destroyed);
			scenes[name]();
		}

		// One frame: a requested level loads, then Start for scripts that have not started, Update,
		// due invokes and coroutines, physics, and what was destroyed goes.
		public static void Step(Touch[] touches = null, KeyCode? keyDown = null, KeyCode? keyUp = null)
		{
			if (levelToLoad != null)
			{
				string name = levelToLoad;
				levelToLoad = null;
				LoadLevel(name);
			}
			Input.Set(touches ?? new Touch[0], keyDown, keyUp);
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> scripts = scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour script in scripts)
				if (!script.started && Runs(script))
				{
					script.started = true;
					script.Call("Start");
				}
			foreach (MonoBehaviour script in scripts)
				if (script.started && Runs(script))
					script.Call("Update");
			foreach (Timer timer in timers.ToList())
				if (timer.due <= Time.time && timers.Contains(timer) && Live(timer.script))
				{
					if (timer.repeat > 0f)
						timer.due += timer.repeat;
					else
						timers.Remove(timer);
					timer.script.Call(timer.method);
				}
			// Switching an object off ends its coroutines for good.
			routines.RemoveAll(r => !r.script.gameObject.activeInHierarchy);
			foreach (Routine routine in routines.ToList())
				if (routine.due <= Time.time && Live(routine.script))
				{
					routines.Remove(routine);
					Resume(routine);
				}
			if (Time.deltaTime > 0f)
				Physics.Simulate(Time.deltaTime);
			foreach (Object obj in destroyQueue.ToList())
			{
				GameObject go = obj as GameObject;
				Component c = obj as Component;
				if (go != null)
					Kill(go);
				else if (c != null)
				{
					c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
			}
			destroyQueue.Clear();
			scene.RemoveAll(g => g.destroyed);
			timers.RemoveAll(t => t.script.destroyed);
			routines.RemoveAll(r => r.script.destroyed);
			Input.Set(new Touch[0], null, null);
		}

		private static bool Runs(MonoBehaviour script)
		{
			return script.enabled && !script.destroyed && !script.gameObject.destroyed && script.gameObject.activeInHierarchy;
		}

		// Invokes go on while their object is inactive or their script disabled.
		private static bool Live(MonoBehaviour script)
		{
			return !script.destroyed && !script.gameObject.destroyed;
		}

		private static void Kill(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components)
				c.destroyed = true;
			foreach (Transform child in go.transform.children.ToList())
				Kill(child.gameObject);
			go.transform.parent = null;
		}

		// Runs a coroutine up to its next yield; WaitForSeconds counts scaled time, anything else
		// waits a frame.
		internal static void Resume(Routine routine)
		{
			try
			{
				if (!routine.body.MoveNext())
					return;
			}
			catch (Exception e)
			{
				LogException(e, routine.script.GetType().Name + " coroutine");
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.due = Time.time + (wait != null ? wait.seconds : 0f);
			routines.Add(routine);
		}

		internal static void LogException(Exception e, string where)
		{
			Console.WriteLine("Exception in " + where + ": " + e.GetType().Name + ": " + e.Message);
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Application
	{
		public static bool isEditor
		{
			get { return false; }
		}

		// Happens at the start of the next frame.
		public static void LoadLevel(string name)
		{
			Engine.levelToLoad = name;
		}

		public static void Quit()
		{
			Engine.QuitRequested = true;
		}
	}

	public static class Screen
	{
		public const int width = 800;
		public const int height = 480;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}
	}

	public static class Resources
	{
		// A registered prefab, or its component of the asked type; any other path is a sound,
		// and the sounds are missing art: a blank clip named by its path.
		public static Object Load(string path, Type type = null)
		{
			GameObject prefab;
			if (Engine.prefabs.TryGetValue(path, out prefab))
			{
				if (type == null || type == typeof(GameObject))
					return prefab;
				return prefab.components.FirstOrDefault(type.IsInstanceOfType);
			}
			return new AudioClip { name = path };
		}
	}

	public static class PlayerPrefs
	{
		private static Dictionary<string, string> values;
		private static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "UnityStandIn", "PlayerPrefs.txt");

		// The file the values are kept in, one "key<TAB>value" a line; it is read on first use.
		public static string FilePath
		{
			get { return path; }
			set
			{
				path = value;
				values = null;
			}
		}

		private static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(path))
						foreach (string line in File.ReadAllLines(path))
						{
							string[] pair = line.Split('\t');
							if (pair.Length == 2)
								values[pair[0]] = pair[1];
						}
				}
				return values;
			}
		}

		public static int GetInt(string key)
		{
			int value;
			string text;
			return Values.TryGetValue(key, out text) && int.TryParse(text, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value.ToString();
		}

		public static string GetString(string key)
		{
			string text;
			return Values.TryGetValue(key, out text) ? text : "";
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}

		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			File.WriteAllLines(path, Values.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;

		public Touch(Vector2 position, TouchPhase phase)
		{
			this.position = position;
			this.phase = phase;
		}
	}

	public enum KeyCode
	{
		Space,
		Escape,
		Keypad1
	}

	// The host sets each frame's touches and keys through Engine.Step.
	public static class Input
	{
		private static KeyCode? down;
		private static KeyCode? up;

		public static Touch[] touches { get; private set; }

		public static int touchCount
		{
			get { return touches.Length; }
		}

		public static Vector3 mousePosition
		{
			get { return touches.Length > 0 ? (Vector3)touches[0].position : Vector3.zero; }
		}

		internal static void Set(Touch[] frameTouches, KeyCode? keyDown, KeyCode? keyUp)
		{
			touches = frameTouches;
			down = keyDown;
			up = keyUp;
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down == key;
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return up == key;
		}
	}
}

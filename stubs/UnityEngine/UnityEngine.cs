// Stand-in for the Unity engine, which can't run here: only what src/, the example and the tests
// call, doing the real work on a flat scene of GameObjects. Nothing is rendered, simulated,
// played or loaded; Host is the engine's own side, which the example and the tests drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
	}

	public class GameObject : Object {
		readonly List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type) {
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour)
				Host.behaviours.Add(behaviour);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		// There is no hierarchy here: an object has no children, so its own components are all there is.
		public T GetComponentInChildren<T>() => GetComponent<T>();

		public void SendMessage(string methodName, object value) {
			foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
				behaviour.Call(methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
	}

	public class Transform : Component {}

	public class Collider : Component {}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class AudioSource : Behaviour {
		public float volume = 1;
	}

	public class SkinnedMeshRenderer : Component {
		readonly Dictionary<int, float> weights = new Dictionary<int, float>();

		public float GetBlendShapeWeight(int index) => weights.GetValueOrDefault(index);

		public void SetBlendShapeWeight(int index, float value) { weights[index] = value; }
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine(IEnumerator routine) { Host.Run(routine); }

		// Messages are the scripts' own methods, private or not, found by name as the engine finds them.
		internal object Call(string methodName, object value = null) {
			var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			var arguments = method?.GetParameters().Length == 0 ? null : new[] { value };
			return method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arguments, null);
		}
	}

	public class WaitForSeconds {
		public readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode { None, Escape = 27 }

	public static class Input {
		internal static KeyCode keyDown;

		public static bool GetKeyDown(KeyCode key) => key == keyDown;
	}

	public static class Application {
		// Set by the host; LoadLevel only records what was asked, since no scene is built here.
		public static string loadedLevelName;
		public static string levelAsked;
		public static bool quit;

		public static void LoadLevel(string name) { levelAsked = name; }

		public static void LoadLevel(int index) { levelAsked = index.ToString(); }

		public static void LoadLevelAsync(string name) { levelAsked = name; }

		public static void Quit() { quit = true; }
	}

	public static class PlayerPrefs {
		// A line "key=value" each, in the working folder, so that values outlive the run.
		public const string file = "PlayerPrefs.txt";

		static Dictionary<string, string> Read() => File.Exists(file)
			? File.ReadAllLines(file).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
			: new Dictionary<string, string>();

		public static int GetInt(string key, int defaultValue) => Read().TryGetValue(key, out var value) ? int.Parse(value) : defaultValue;

		public static void SetInt(string key, int value) {
			var all = Read();
			all[key] = value.ToString();
			File.WriteAllLines(file, all.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	// Not Unity's API: the engine's own side, which runs the frames.
	public static class Host {
		class Coroutine {
			public IEnumerator routine;
			public float wait;
		}

		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();

		// A new scene: no behaviours, no coroutines, the time scale at 1, nothing asked or quit.
		public static void Reset() {
			behaviours.Clear();
			coroutines.Clear();
			Time.timeScale = 1;
			Application.levelAsked = null;
			Application.quit = false;
		}

		// One frame of the given seconds, in which the key, if any, goes down.
		public static void Frame(float seconds, KeyCode key = KeyCode.None) {
			Input.keyDown = key;
			Time.deltaTime = seconds * Time.timeScale;
			var waiting = coroutines.ToList();
			foreach (var behaviour in behaviours.ToList()) {
				if (!behaviour.enabled || !behaviour.gameObject.activeSelf)
					continue;
				if (!behaviour.started) {
					behaviour.started = true;
					behaviour.Call("Awake");
					if (behaviour.Call("Start") is IEnumerator routine)
						Run(routine);
				}
				behaviour.Call("Update");
			}
			foreach (var coroutine in waiting) {
				coroutine.wait -= Time.deltaTime;
				if (coroutine.wait <= 0) {
					coroutines.Remove(coroutine);
					Run(coroutine.routine);
				}
			}
			Input.keyDown = KeyCode.None;
		}

		// Runs a routine up to its next yield.
		internal static void Run(IEnumerator routine) {
			if (routine.MoveNext())
				coroutines.Add(new Coroutine { routine = routine, wait = (routine.Current as WaitForSeconds)?.seconds ?? 0 });
		}
	}
}

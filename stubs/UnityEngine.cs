// Stand-in for the Unity engine: the members cyneraLib calls, and Engine.Frame, which plays the engine's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// Keeps every GameObject in one static list that is never emptied, and reaches Awake, Update
	/// and messages by reflection, so objects made by one test stay for the next.
	/// </summary>
	public class Object {
		public virtual string name { get; set; }

		// one scene only: nothing is ever unloaded
		public static void DontDestroyOnLoad(Object target) {}

		internal static void Message(object target, string method, params object[] args) {
			target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine(IEnumerator routine) {
			Engine.Run(routine);
		}
	}

	public class Transform : Component, IEnumerable {
		private readonly List<Transform> children = new List<Transform>();

		public void SetParent(Transform parent) {
			parent.children.Add(this);
		}

		public IEnumerator GetEnumerator() {
			return children.GetEnumerator();
		}
	}

	public class GameObject : Object {
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject() {
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		// runs the behaviour's Awake at once, as Unity does
		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			Message(component, "Awake");
			return component;
		}

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public static GameObject Find(string name) {
			return all.Find(go => go.activeSelf && go.name == name);
		}

		/// <summary>
		/// Components without the method are skipped silently here, whereas Unity's SendMessage by
		/// default logs an error when nothing receives it.
		/// </summary>
		public void SendMessage(string methodName, object value) {
			foreach (Component component in components.ToArray())
				Message(component, methodName, value);
		}
	}

	public static class Engine {
		private static readonly List<KeyValuePair<IEnumerator, float>> waiting = new List<KeyValuePair<IEnumerator, float>>();

		// runs a coroutine to its next yield and keeps it until its WaitForSeconds has run out
		internal static void Run(IEnumerator routine) {
			if (routine.MoveNext())
				waiting.Add(new KeyValuePair<IEnumerator, float>(routine, Time.realtimeSinceStartup + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		// one frame: time moves on, each active behaviour's Update runs, then the coroutines that are due resume
		public static void Frame(float seconds) {
			Time.realtimeSinceStartup += seconds;
			foreach (GameObject go in GameObject.all.ToArray())
				if (go.activeSelf)
					foreach (Component component in go.components.ToArray())
						Object.Message(component, "Update");
			foreach (var routine in waiting.ToArray())
				if (routine.Value <= Time.realtimeSinceStartup) {
					waiting.Remove(routine);
					Run(routine.Key);
				}
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		public static float realtimeSinceStartup { get; internal set; }
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public static class PlayerPrefs {
		private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue) {
			return ints.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			ints[key] = value;
		}

		public static void DeleteAll() {
			ints.Clear();
		}
	}

	public static class Screen {
		/// <summary>
		/// The size is fixed here, whereas Unity gives the device's real screen size.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Random {
		private static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) {
			return random.Next(min, max);
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	// the touches on the device's screen, set by the caller
	public static class Input {
		public static readonly List<Touch> touches = new List<Touch>();

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int index) {
			return touches[index];
		}
	}
}

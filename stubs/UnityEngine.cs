// Stand-in for the Unity engine: what the scripts and the host call. It draws and sounds nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>
		/// Hands back the original itself, while Unity's Instantiate returns a new copy.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => original;

		public static void Destroy(Object obj) {
			// Removal takes effect at once here, while Unity delays the destruction until after
			// the current Update loop.
			GameObject.Scene.Remove((GameObject)obj);
			((GameObject)obj).SendMessage("OnDestroy");
		}

		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
	}

	public class GameObject : Object {
		public static List<GameObject> Scene = new();
		internal List<Component> components = new();
		internal bool kept;
		public Transform transform;
		public bool activeSelf = true;
		public bool activeInHierarchy => activeSelf && (transform.parent?.gameObject.activeInHierarchy ?? true);

		public GameObject(string name, Transform parent = null) {
			this.name = name;
			transform = AddComponent<Transform>();
			transform.parent = parent;
			Scene.Add(this);
		}

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this, name = name };
			components.Add(component);
			component.Call("Awake");
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// A message that no component handles is silently skipped here, while Unity's default logs
		/// an error for it.
		/// </summary>
		public void SendMessage(string methodName, object value = null) {
			foreach (var component in components.ToList()) component.Call(methodName, value);
		}

		public static GameObject Find(string name) => Scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public AudioSource audio => GetComponent<AudioSource>();
		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal void Call(string methodName, object value = null) {
			var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;
		public void Invoke(string methodName, float time) => Application.invokes.Add((this, methodName, Application.time + time));
	}

	public class Transform : Component {
		public Vector3 localScale = new(1, 1, 1);
		public Transform parent;
		public Transform root => parent?.root ?? this;
		public Transform FindChild(string name) => GameObject.Scene.FirstOrDefault(g => g.transform.parent == this && g.name == name)?.transform;
	}

	public record struct Vector3(float x, float y, float z) {
		public static Vector3 zero;
	}

	public struct Quaternion {
		public static Quaternion identity;
	}

	public class AudioClip : Object { }
	public class Collider : Component { }
	public class TextMesh : Component { public string text; }

	public class AudioSource : Component {
		public AudioClip clip;
		/// <summary>
		/// Prints the clip name instead of playing any sound.
		/// </summary>
		public void Play() => Console.WriteLine("music: " + clip.name);
		public void Stop() { }
	}

	public static class Application {
		public static List<(string name, Action build)> scenes = new();
		public static int loadedLevel;
		public static bool quitting;
		internal static float time;
		internal static List<(MonoBehaviour behaviour, string methodName, float due)> invokes = new();
		static int next = -1;

		public static void LoadLevel(string name) => LoadLevel(scenes.FindIndex(s => s.name == name));

		public static void LoadLevel(int index) {
			if (index < 0 || index >= scenes.Count) Debug.LogError("no level " + index);
			else next = index;
		}

		public static void Quit() => quitting = true;

		public static void Frame(float seconds) {
			if (next >= 0) {
				foreach (var gameObject in GameObject.Scene.Where(g => !g.kept).ToList()) Object.Destroy(gameObject);
				loadedLevel = next;
				next = -1;
				scenes[loadedLevel].build();
			}
			var live = GameObject.Scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (var behaviour in live.Where(b => !b.started)) {
				behaviour.started = true;
				behaviour.Call("Start");
			}
			foreach (var behaviour in live) behaviour.Call("Update");
			time += seconds;
			foreach (var invoke in invokes.Where(i => i.due <= time).ToList()) {
				invokes.Remove(invoke);
				if (GameObject.Scene.Contains(invoke.behaviour.gameObject)) invoke.behaviour.Call(invoke.methodName);
			}
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new();
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("error: " + message);
	}

	public static class Resources {
		public static Dictionary<string, Func<Object>> prefabs = new();
		/// <summary>
		/// An unknown path throws here, while Unity's Resources.Load returns null.
		/// </summary>
		public static Object Load(string path) => prefabs[path]();
	}
}

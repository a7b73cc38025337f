// Stands in for the Unity engine: a level of objects, a frame loop and the calls the scripts make.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
	}

	public class Object {
		public string name;

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			// Unlike Unity, which copies the original's components, children and inactive state,
			// this stub makes an active object with only the name plus (Clone), the tag, the
			// position and the rotation.
			var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Unity defers destruction to the end of the frame and also destroys components; this stub
		/// removes a GameObject at once and does nothing for a component.
		/// </summary>
		public static void Destroy(Object obj) => Engine.level.Remove(obj as GameObject);
	}

	public class GameObject : Object {
		public string tag;
		public Transform transform;
		internal List<Component> components = new();
		bool active = true;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.level.Add(this);
		}

		public void SetActive(bool value) => active = value;

		public void SetActiveRecursively(bool state) {
			active = state;
			foreach (var child in Engine.level.Where(o => o.transform.parent == transform)) child.SetActiveRecursively(state);
		}

		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public static GameObject Find(string name) => Engine.level.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.level.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();

		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;
	}

	public class AudioSource : Component {
		public bool isPlaying;
		public void Play() => isPlaying = true;
	}

	public class MonoBehaviour : Component {
		internal bool started;
		public static void print(object message) => Console.WriteLine(message);
	}

	public static class Time {
		public static float time;
		public static float deltaTime = 0.02f;
	}

	public static class Random {
		static System.Random random = new();
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Application {
		public static string loadedLevelName;

		public static void LoadLevel(string name) {
			Engine.level.Clear();
			loadedLevelName = name;
			Console.WriteLine("LoadLevel " + name);
		}
	}

	// The frame loop; it calls the scripts' private Start and Update by reflection.
	public static class Engine {
		public static List<GameObject> level = new();

		public static void Run(float seconds) {
			for (int frame = (int)Math.Round(seconds / Time.deltaTime); frame > 0; frame--) {
				Time.time += Time.deltaTime;
				// Every new behaviour's Start runs before this frame's Updates.
				foreach (var started in new[] { false, true })
					foreach (var behaviour in level.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
						if (behaviour.started == started && behaviour.gameObject.activeInHierarchy && level.Contains(behaviour.gameObject)) {
							behaviour.started = true;
							behaviour.GetType().GetMethod(started ? "Update" : "Start", BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(behaviour, null);
						}
			}
		}
	}
}

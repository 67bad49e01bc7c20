// A plain stand-in for the Unity engine, which can't run here: only the members that the scripts and
// the other stand-ins call. Engine.step plays the engine's part.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using static System.Math;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
		public void Set(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 back => new Vector3(0, 0, -1);
		public float magnitude => (float)Sqrt(x * x + y * y + z * z);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Quaternion {
		public float y, w;
		// Turns about y alone: forward is no turn, back is a half turn.
		public static Quaternion LookRotation(Vector3 forward) {
			double half = Atan2(forward.x, forward.z) / 2;
			return new Quaternion { y = (float)Sin(half), w = (float)Cos(half) };
		}
	}

	public class Transform {
		public Vector3 position;
		public Quaternion rotation;
		// Moves the position about the axis through the point; the scripts' axis lies along z.
		public void RotateAround(Vector3 point, Vector3 axis, float angle) {
			// Only axis.z counts, scaling the angle, and rotation is left unchanged; Unity's
			// RotateAround turns about any axis direction and also turns the rotation.
			double radians = axis.z * angle * PI / 180;
			float cos = (float)Cos(radians), sin = (float)Sin(radians), x = position.x - point.x, y = position.y - point.y;
			position = new Vector3(point.x + x * cos - y * sin, point.y + x * sin + y * cos, position.z);
		}
	}

	public class Object {
		// A destroyed object leaves the scene: no more Update or Invoke.
		public static void Destroy(Object obj) {
			// The object is removed at once; Unity destroys at the end of the frame.
			if (obj is Component component) {
				component.destroyed = true;
				component.gameObject.components.Remove(component);
			} else {
				GameObject gameObject = (GameObject)obj;
				Engine.scene.Remove(gameObject);
				gameObject.components.ForEach(each => each.destroyed = true);
			}
		}
	}

	public class GameObject : Object {
		public string name, tag;
		public Transform transform = new();
		internal List<Component> components = new();
		public GameObject(string name) { this.name = name; Engine.scene.Add(this); }
		public static GameObject Find(string name) => Engine.scene.Find(each => each.name == name);
		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public void SendMessage(string methodName, object value) => components.ToList().ForEach(each => Engine.call(each, methodName, value));
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool destroyed;
		public Transform transform => gameObject.transform;
		public bool CompareTag(string tag) => gameObject.tag == tag;
	}

	public class Collider : Component { }

	public class ParticleSystem : Component {
		public bool enableEmission;
	}

	public class MonoBehaviour : Component {
		internal bool started;
		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Held only in memory for the run; Unity keeps PlayerPrefs on disk between runs.
		/// </summary>
		static Dictionary<string, float> saved = new();
		public static float GetFloat(string key, float defaultValue) => saved.TryGetValue(key, out float value) ? value : defaultValue;
		public static void SetFloat(string key, float value) => saved[key] = value;
		public static void DeleteAll() => saved.Clear();
	}

	public static class Application {
		// Scenes are not written: the caller lays out the named level's objects.
		public static string loadedLevelName;
		public static void LoadLevel(string name) {
			// Every object goes at once, and nothing is built for the new level; Unity loads the
			// named scene's objects.
			Engine.scene.ToList().ForEach(Object.Destroy);
			loadedLevelName = name;
		}
	}

	public static class Random {
		static System.Random random = new();
		public static int Range(int min, int max) => random.Next(min, max);
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Time {
		public static float deltaTime, time, timeScale = 1;
	}

	public static class Engine {
		internal static List<GameObject> scene = new();
		internal static List<(MonoBehaviour behaviour, string method, float time)> invokes = new();

		// One frame: the clock advances by seconds times timeScale, new behaviours start, live ones
		// update, then due Invokes run.
		public static void step(float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> behaviours = scene.SelectMany(each => each.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour behaviour in behaviours.Where(each => !each.started)) {
				behaviour.started = true;
				call(behaviour, "Start");
			}
			behaviours.ForEach(each => call(each, "Update"));
			foreach (var due in invokes.Where(each => each.time <= Time.time).ToList()) {
				invokes.Remove(due);
				call(due.behaviour, due.method);
			}
		}

		internal static void call(Component component, string method, params object[] args) {
			if (!component.destroyed) {
				component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, args);
			}
		}
	}
}

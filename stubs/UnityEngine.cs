// A plain stand-in for the Unity engine, which can't be had here: only the members that the
// game's scripts call, and a player loop that the host (tests, example) uses to build a scene
// and play it frame by frame. It renders nothing.
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion {
		internal N.Quaternion q;
		public static Quaternion identity { get { return new Quaternion { q = N.Quaternion.Identity }; } }
		internal Vector3 Apply(Vector3 v) {
			N.Vector3 r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), q);
			return new Vector3(r.X, r.Y, r.Z);
		}
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F3}, {1:F3}, {2:F3}, {3:F3})", q.X, q.Y, q.Z, q.W); }
	}

	public class Object {
		public string name;
		/// <summary>
		/// Only the object's own components are copied, by a shallow member copy; Unity also clones
		/// child objects.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			GameObject clone = new GameObject(original.name + "(Clone)");
			clone.tag = original.tag;
			clone.transform.localScale = original.transform.localScale;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (Component c in original.components) {
				Component copy = (Component)c.MemberwiseClone();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			PlayerLoop.Add(clone);
			return clone;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
	}

	public class MonoBehaviour : Component {
		internal bool started;
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform = new Transform();
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene;
		public GameObject(string name = "GameObject") { this.name = name; }
		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			if (inScene) {
				PlayerLoop.Register(c);
			}
			return c;
		}
		public T GetComponent<T>() {
			foreach (Component c in components) {
				if (c is T t) {
					return t;
				}
			}
			return default(T);
		}
		public static GameObject FindGameObjectWithTag(string tag) {
			// A tag that matches nothing, or is not defined, gives null here; Unity throws for a
			// tag that is not defined and skips inactive objects.
			return PlayerLoop.objects.Find(o => o.tag == tag);
		}
	}

	// Position and rotation are kept local to the parent; the parent's scale is not applied.
	public class Transform {
		private Vector3 localPosition;
		private N.Quaternion localRotation = N.Quaternion.Identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent { get; private set; }
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation.Apply(localPosition); }
			set { localPosition = parent == null ? value : new Quaternion { q = N.Quaternion.Inverse(parent.rotation.q) }.Apply(value - parent.position); }
		}
		public Quaternion rotation {
			get { return new Quaternion { q = parent == null ? localRotation : parent.rotation.q * localRotation }; }
			set { localRotation = parent == null ? value.q : N.Quaternion.Inverse(parent.rotation.q) * value.q; }
		}
		public void SetParent(Transform parent, bool worldPositionStays) {
			Vector3 p = position;
			Quaternion r = rotation;
			this.parent = parent;
			if (worldPositionStays) {
				position = p;
				rotation = r;
			}
		}
		public void Translate(float x, float y, float z) {
			position += rotation.Apply(new Vector3(x, y, z));
		}
		public void Rotate(Vector3 axis, float angle) {
			N.Vector3 a = N.Vector3.Normalize(new N.Vector3(axis.x, axis.y, axis.z));
			localRotation *= N.Quaternion.CreateFromAxisAngle(a, angle * (float)System.Math.PI / 180);
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Random {
		internal static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
		/// <summary>
		/// Never returns max, since NextDouble stays below 1; Unity's float Range can return max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Mathf {
		public static float Abs(float f) { return System.Math.Abs(f); }
	}

	public static class Debug {
		/// <summary>
		/// Writes only the message, to standard output, where tests read it back; Unity writes to
		/// its own log.
		/// </summary>
		public static void Log(object message) { System.Console.WriteLine(message); }
	}

	public static class PlayerPrefs {
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		/// <summary>
		/// Values live only in memory and PlayerLoop.Reset clears them; Unity keeps them across
		/// runs.
		/// </summary>
		public static int GetInt(string key) { return ints.TryGetValue(key, out int v) ? v : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public enum TouchPhase { Began, Ended }

	public struct Touch {
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input {
		internal static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		// Host side: the touches of the next frame.
		public static void SetTouches(params Touch[] frameTouches) { touches = frameTouches; }
	}

	// Host side: the scene and the frames that the engine would run.
	public static class PlayerLoop {
		public const float FrameTime = 1f / 60;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		private static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		private static int frames;
		public static IReadOnlyList<GameObject> Objects { get { return objects; } }

		public static void Add(GameObject go) {
			go.inScene = true;
			objects.Add(go);
			foreach (Component c in go.components.ToArray()) {
				Register(c);
			}
		}

		internal static void Register(Component c) {
			if (c is MonoBehaviour script) {
				scripts.Add(script);
				Call(script, "Awake");
			}
		}

		public static void Frame() {
			frames++;
			// Every frame lasts exactly 1/60 s, so time after n frames is n/60; Unity measures
			// real elapsed time.
			Time.deltaTime = FrameTime;
			Time.time = frames * FrameTime;
			MonoBehaviour[] now = scripts.ToArray();
			foreach (MonoBehaviour s in now) {
				if (!s.started) {
					s.started = true;
					Call(s, "Start");
				}
			}
			foreach (MonoBehaviour s in now) {
				Call(s, "Update");
			}
			Input.touches = new Touch[0];
		}

		public static void Play(float seconds) {
			for (int i = (int)System.Math.Round(seconds / FrameTime); i > 0; i--) {
				Frame();
			}
		}

		public static void Reset() {
			objects.Clear();
			scripts.Clear();
			frames = 0;
			Time.time = 0;
			Time.deltaTime = 0;
			PlayerPrefs.ints.Clear();
			Input.touches = new Touch[0];
		}

		private static void Call(MonoBehaviour s, string method) {
			MethodInfo m = s.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) {
				m.Invoke(s, null);
			}
		}
	}
}

namespace UnityEngine.UI {
	// Only so that the scripts' using directive compiles.
	public class Graphic {
	}
}

namespace UnityEngine.SceneManagement {
	// Only so that the scripts' using directive compiles.
	public class SceneManager {
	}
}

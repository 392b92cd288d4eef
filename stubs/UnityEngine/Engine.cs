// A plain stand-in for the Unity engine, written from what the scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		/// <summary>
		/// Only GameObjects are removed, and at once; a component passed here is ignored in this
		/// stub, unlike Unity, which also destroys components and defers destruction to the end of
		/// the frame.
		/// </summary>
		public static void Destroy(Object obj) => Application.objects.Remove(obj as GameObject);
	}

	public class GameObject : Object {
		public string name, tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new();
		public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); Application.objects.Add(this); }
		public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public static GameObject Find(string name) => Application.objects.Find(o => o.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => Application.objects.Find(o => o.tag == tag);
		/// <summary>
		/// A missing receiver is silently skipped here, while Unity's default logs an error.
		/// </summary>
		public void SendMessage(string methodName, object value = null) {
			foreach (var c in components.OfType<MonoBehaviour>().ToArray()) c.call(methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() where T : Component => GetComponent<T>() ?? transform.children.Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		public Renderer renderer => GetComponent<Renderer>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public AudioSource audio => GetComponent<AudioSource>();
	}

	public class MonoBehaviour : Component {
		internal bool started;
		internal void call(string methodName, object value = null) {
			var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(this, m.GetParameters().Length > 0 ? new[] { value } : null);
		}
	}

	public class SerializeField : Attribute { }

	public class Transform : Component {
		/// <summary>
		/// Position is world space and does not follow the parent, unlike Unity, where children
		/// move with their parent.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;
		internal IEnumerable<Transform> children => Application.objects.Select(o => o.transform).Where(t => t.parent == this);
		public Transform GetChild(int index) => children.ElementAt(index);
		public Vector3 eulerAngles { set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 up => rotation * Vector3.up;
		public Vector3 right => rotation * Vector3.right;
		public void Rotate(Vector3 axis, float angle) => rotation *= Quaternion.AngleAxis(angle, axis);
		public void Rotate(float x, float y, float z) => rotation *= Quaternion.Euler(x, y, z);
		public void Translate(Vector3 translation) => position += rotation * translation;
	}

	public class Light : Component { public float intensity; }

	public class Animator : Component {
		Dictionary<string, bool> bools = new();
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.GetValueOrDefault(name);
	}

	public class Material { public Color color = Color.white; }
	public class Renderer : Component { public Material material = new(); }
	public class Rigidbody : Component { public Vector3 velocity; }
	public class Rigidbody2D : Component { }
	public class GUIStyle { }

	public class AudioSource : Component {
		public bool isPlaying;
		public void Play() => isPlaying = true;
	}

	public class NavMeshAgent : Component {
		public Vector3 destination;
		bool hasDestination;
		public bool SetDestination(Vector3 target) { destination = target; return hasDestination = true; }
		internal void step() {
			var way = destination - transform.position;
			if (!hasDestination || way.magnitude == 0) return;
			transform.rotation = Quaternion.LookRotation(way);
			// Moves straight at a fixed 3.5 units per second with no pathfinding, acceleration or
			// obstacle avoidance, unlike Unity's agent.
			transform.position = Vector3.MoveTowards(transform.position, destination, 3.5f * Time.deltaTime);
		}
	}

	public abstract class Shape : Component {
		public float radius = 0.5f;
		public bool isTrigger;
	}
	public class Collider : Shape { }
	public class Collider2D : Shape { }
	public class Collision { }
	public struct RaycastHit { public Collider collider; }

	public static class Application {
		public static List<(string name, Action build)> levels = new();
		public static List<GameObject> objects = new();
		public static int loadedLevel = -1;
		public static string loadedLevelName => levels[loadedLevel].name;
		public static bool quitRequested;
		static int nextLevel = -1;
		static HashSet<(Shape, Shape)> touching = new();

		public static void LoadLevel(int index) => nextLevel = index;
		public static void LoadLevel(string name) => nextLevel = levels.FindIndex(l => l.name == name);
		public static void Quit() => quitRequested = true;

		internal static List<T> all<T>() => objects.SelectMany(o => o.components.OfType<T>()).ToList();
		static void send(string message) { foreach (var o in objects.ToArray()) o.SendMessage(message); }

		public static void frame() {
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			foreach (var s in all<MonoBehaviour>().Where(s => !s.started)) {
				s.started = true;
				s.call("Start");
			}
			send("FixedUpdate");
			var shapes = all<Shape>();
			var now = new HashSet<(Shape, Shape)>();
			for (int i = 0; i < shapes.Count; i++)
				for (int j = i + 1; j < shapes.Count; j++) {
					Shape a = shapes[i], b = shapes[j];
					// Overlap is just a radius test between shapes of the same class; no Rigidbody
					// is needed, and there are no trigger Stay/Exit or collision Enter/Exit
					// messages, unlike Unity.
					if (a.GetType() != b.GetType() || a.gameObject == b.gameObject || Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius) continue;
					now.Add((a, b));
					if (a.isTrigger || b.isTrigger) {
						if (touching.Contains((a, b))) continue;
						string m = a is Collider2D ? "OnTriggerEnter2D" : "OnTriggerEnter";
						a.gameObject.SendMessage(m, b);
						b.gameObject.SendMessage(m, a);
					} else if (a is Collider) {
						a.gameObject.SendMessage("OnCollisionStay", new Collision());
						b.gameObject.SendMessage("OnCollisionStay", new Collision());
					}
				}
			touching = now;
			send("Update");
			foreach (var agent in all<NavMeshAgent>()) agent.step();
			GUI.boxes.Clear();
			send("OnGUI");
			Input.last = new(Input.held);
			Input.click = null;
			if (nextLevel < 0) return;
			loadedLevel = nextLevel;
			nextLevel = -1;
			objects.Clear();
			touching.Clear();
			Time.timeSinceLevelLoad = 0;
			levels[loadedLevel].build();
		}
	}

	public static class Physics {
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) {
			hit = default;
			float nearest = float.MaxValue;
			foreach (var c in Application.all<Collider>()) {
				var toCentre = (c.transform.position - origin).n;
				float along = System.Numerics.Vector3.Dot(toCentre, direction.normalized.n), half = MathF.Sqrt(c.radius * c.radius + along * along - toCentre.LengthSquared()), t = along - half < 0 ? along + half : along - half;
				if (t >= 0 && t < nearest) { nearest = t; hit.collider = c; }
			}
			return hit.collider != null;
		}
	}

	public static class Time {
		/// <summary>
		/// deltaTime stays 0.02 s per frame, where Unity varies it.
		/// </summary>
		public static float time, deltaTime = 0.02f, fixedDeltaTime = 0.02f, timeSinceLevelLoad;
	}

	public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow, A, D, E, K, S, W }

	public static class Input {
		public static HashSet<KeyCode> held = new(), last = new();
		public static Vector3? click;
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !last.Contains(key);
		public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && last.Contains(key);
	}

	public static class Screen {
		public static int width = 800, height = 600;
	}

	public static class GUI {
		public static List<string> boxes = new();
		public static bool Button(Rect r, string text, GUIStyle style = null) => Input.click is Vector3 c && c.x >= r.x && c.x < r.x + r.width && c.y >= r.y && c.y < r.y + r.height;
		public static void Box(Rect r, string text, GUIStyle style) => boxes.Add(text);
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Gizmos {
		public static void DrawWireCube(Vector3 center, Vector3 size) => Console.WriteLine($"gizmo: cube {center} size {size}");
		public static void DrawLine(Vector3 from, Vector3 to) => Console.WriteLine($"gizmo: line {from} {to}");
	}
}

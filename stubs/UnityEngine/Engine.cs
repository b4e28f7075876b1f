// Stand-in for the Unity engine, not the engine: its loop, time, keys and level loading, run one frame
// at a time by the host (Application.RunFrame) with the keys held in that frame.
using System.Reflection;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3(0f, 0f, 0f);
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public static class Mathf {
		public static float Round(float f) => MathF.Round(f);
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Time {
		public static float time;
		public static readonly float deltaTime = 0.02f;
	}

	public enum KeyCode { None, Space, Return, Escape, W, A, S, D, UpArrow, DownArrow, LeftArrow, RightArrow, JoystickButton19 }

	public static class Input {
		// Axis name -> the keys for -1 and +1, bound by the scene's host.
		public static readonly Dictionary<string, (KeyCode negative, KeyCode positive)> axes = new Dictionary<string, (KeyCode, KeyCode)>();
		internal static KeyCode[] held = { }, before = { };

		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
		public static float GetAxis(string axisName) =>
			(GetKey(axes[axisName].positive) ? 1f : 0f) - (GetKey(axes[axisName].negative) ? 1f : 0f);
	}

	public static class Application {
		// Level name -> the code that builds its objects, registered by the host.
		public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static string loadedLevelName;
		public static bool quitting;
		static string pending;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static void LoadLevel(string name) { pending = name; }
		public static void Quit() { quitting = true; }

		public static void RunFrame(params KeyCode[] keys) {
			Input.before = Input.held;
			Input.held = keys;
			foreach (MonoBehaviour script in Scripts().Where(s => !s.started).ToList()) {
				script.started = true;
				Send(script, "Start");
			}
			foreach (MonoBehaviour script in Scripts().ToList()) {
				if (script.gameObject.activeSelf)
					Send(script, "Update");
			}
			Contacts();
			Time.time += Time.deltaTime;
			if (pending != null) {
				loadedLevelName = pending;
				pending = null;
				GameObject.sceneObjects.Clear();
				touching.Clear();
				levels[loadedLevelName]();
			}
		}

		static IEnumerable<MonoBehaviour> Scripts() =>
			GameObject.sceneObjects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>());

		// Colliders begin to touch when their centres come closer than their radii added.
		static void Contacts() {
			List<Collider> colliders = GameObject.sceneObjects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<Collider>()).ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					Vector3 d = a.transform.position - b.transform.position;
					if (a.gameObject == b.gameObject || !a.gameObject.activeSelf || !b.gameObject.activeSelf
						|| MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z) >= a.radius + b.radius)
						continue;
					now.Add((a, b));
					if (touching.Contains((a, b)))
						continue;
					bool trigger = a.isTrigger || b.isTrigger;
					Touch(a, b, trigger);
					Touch(b, a, trigger);
				}
			}
			touching = now;
		}

		// Tells the scripts of one collider's object that the other has begun to touch it.
		static void Touch(Collider target, Collider other, bool trigger) {
			foreach (MonoBehaviour script in target.gameObject.components.OfType<MonoBehaviour>().ToList()) {
				if (trigger)
					Send(script, "OnTriggerEnter", other);
				else
					Send(script, "OnCollisionEnter", new Collision { gameObject = other.gameObject });
			}
		}

		// Messages are found by name, public or private, as the engine finds them.
		static void Send(MonoBehaviour script, string message, params object[] arguments) {
			script.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
				?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, arguments, null);
		}
	}
}

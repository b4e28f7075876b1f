// Stand-in for the Unity engine, not the engine: the scene objects and components that the game's
// scripts use, with only the members that they call.
namespace UnityEngine {

	public class GameObject {
		// The objects of the loaded scene; Application replaces them when a level loads.
		public static readonly List<GameObject> sceneObjects = new List<GameObject>();

		public string name;
		public string tag;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal readonly float firstFrame = Time.time;
		bool active = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			sceneObjects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public void SetActive(bool value) { active = value; }

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) =>
			sceneObjects.Where(o => o.active && o.tag == tag).ToArray();
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public AudioSource audio => GetComponent<AudioSource>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		// Nothing is parented, so the local position is the position.
		public Vector3 localPosition { get => position; set => position = value; }
		public void Translate(Vector3 translation) { position += translation; }
	}

	public class Sprite {
		public string name;
		public Sprite(string name) { this.name = name; }
	}

	public class AudioClip {
		public string name;
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class SpriteRenderer : Behaviour {
		public Sprite sprite;
		public int sortingOrder;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		// Plays once from its object's first frame.
		public bool isPlaying => enabled && clip != null && Time.time - gameObject.firstFrame < clip.length;
		// No speakers: the clip's name is printed instead.
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Console.WriteLine("Sound: " + clip.name); }
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	// A sphere around its object's position.
	public class Collider : Component {
		public bool isTrigger;
		public float radius = 0.5f;
	}

	public class Collision {
		public GameObject gameObject;
	}
}

namespace UnityEngine.UI {

	public class Text : MonoBehaviour {
		public string text;
	}
}

// Stand-in for the Unity engine (UnityEngine), not the engine itself: the objects and components
// that the game's scripts, the example host and the tests call, with plain behaviour. No rendering.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>
		/// Casts to GameObject, so a component passed in throws InvalidCastException, unlike Unity,
		/// which copies the component's GameObject and returns the copied component.
		/// </summary>
		public static Object Instantiate (Object original) {
			return ((GameObject)original).Copy(null);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = ((GameObject)original).Copy(null);
			copy.transform.position = position;
			copy.transform.localRotation = rotation;
			return copy;
		}

		// A GameObject leaves the scene at the end of the frame; a component is removed at once.
		public static void Destroy (Object obj) {
			// Unity removes a destroyed component only after the current Update loop, not at once
			// as here.
			if (obj is Component) {
				((Component)obj).gameObject.components.Remove((Component)obj);
			} else {
				Engine.destroyed.Add((GameObject)obj);
			}
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool active = true;
		public Transform transform;
		internal bool inScene = true;
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		// In the scene, active, and under active parents only.
		public bool live {
			get { return inScene && active && (transform.parent == null || transform.parent.gameObject.live); }
		}

		/// <summary>
		/// Awake waits for the next Engine.Frame here, unlike Unity, which calls Awake inside
		/// AddComponent when the object is active.
		/// </summary>
		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component component in components) {
				if (component is T) return (T)component;
			}
			return null;
		}

		public void SetActiveRecursively (bool state) {
			active = state;
			foreach (Transform child in transform.children) child.gameObject.SetActiveRecursively(state);
		}

		public void SendMessage (string methodName) {
			SendMessage(methodName, null);
		}

		public void SendMessage (string methodName, object value) {
			bool received = false;
			foreach (Component component in components.ToArray()) {
				received |= Engine.Call(component, methodName, value);
			}
			if (!received) Console.WriteLine("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find (string name) {
			return Engine.Live().Find(g => g.name == name);
		}

		public static GameObject FindWithTag (string tag) {
			return FindGameObjectWithTag(tag);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.Live().Find(g => g.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.Live().FindAll(g => g.tag == tag).ToArray();
		}

		// The copy is active and in the scene; its children keep their own flags.
		internal GameObject Copy (Transform parent) {
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.active = parent == null || active;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.localRotation = transform.localRotation;
			foreach (Component component in components) {
				if (!(component is Transform)) copy.components.Add(component.Clone(copy));
			}
			foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Camera camera { get { return gameObject.camera; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}

		internal virtual Component Clone (GameObject owner) {
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion localRotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		// World position: the parent's position plus its own.
		public Vector3 position {
			// Ignores the parent's rotation and scale, unlike Unity, whose world position applies
			// both.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Transform FindChild (string name) {
			return children.Find(t => t.gameObject.name == name);
		}

		public void Translate (Vector3 translation) {
			localPosition += translation;
		}
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;

		// Runs the routine to its first yield at once; the frame resumes it.
		public void StartCoroutine (IEnumerator routine) {
			Engine.Resume(this, routine);
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();

		internal override Component Clone (GameObject owner) {
			Renderer copy = (Renderer)base.Clone(owner);
			copy.material = new Material { name = material.name, mainTexture = material.mainTexture, color = material.color };
			return copy;
		}
	}

	public class Material : Object {
		public Texture mainTexture;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Texture : Object {
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public AudioClip clip;

		public void Play () {
			PlayOneShot(clip);
		}

		public void PlayOneShot (AudioClip clip) {
			Console.WriteLine("sound " + clip.name);
		}
	}

	// A box centred on its transform, its size the transform's localScale.
	public class Collider : Component {
		internal bool Overlaps (Collider other) {
			Vector3 a = transform.position, b = other.transform.position;
			Vector3 size = transform.localScale + other.transform.localScale;
			return Math.Abs(a.x - b.x) * 2 < size.x && Math.Abs(a.y - b.y) * 2 < size.y && Math.Abs(a.z - b.z) * 2 < size.z;
		}
	}

	// Orthographic only; rays run straight along +z.
	public class Camera : Component {
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 320;

		public static Camera main {
			get {
				GameObject found = Engine.Live().Find(g => g.tag == "MainCamera" && g.camera != null);
				return found == null ? null : found.camera;
			}
		}

		private float UnitsPerPixel () {
			return 2 * orthographicSize / (rect.height * Screen.height);
		}

		// The screen point at the middle of the viewport, which sees the camera's own position.
		private Vector3 Middle () {
			return new Vector3(Screen.width * (rect.x + rect.width / 2), Screen.height * (rect.y + rect.height / 2), 0);
		}

		public Vector3 ScreenToWorldPoint (Vector3 point) {
			Vector3 centre = transform.position, middle = Middle();
			return new Vector3(centre.x + (point.x - middle.x) * UnitsPerPixel(), centre.y + (point.y - middle.y) * UnitsPerPixel(), centre.z + point.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 point) {
			Vector3 centre = transform.position, middle = Middle();
			return new Vector3(middle.x + (point.x - centre.x) / UnitsPerPixel(), middle.y + (point.y - centre.y) / UnitsPerPixel(), point.z - centre.z);
		}

		public Ray ScreenPointToRay (Vector3 point) {
			return new Ray { origin = ScreenToWorldPoint(point) };
		}
	}

	/// <summary>
	/// The attribute does nothing here; Unity adds the required component when the script is added.
	/// </summary>
	public class RequireComponent : Attribute {
		public RequireComponent (Type type) {
		}
	}

	public class ExecuteInEditMode : Attribute {
	}

	public class AddComponentMenu : Attribute {
		public AddComponentMenu (string menuName) {
		}
	}
}

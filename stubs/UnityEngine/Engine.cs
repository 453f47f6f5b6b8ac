// Stand-in for the Unity engine's player loop (stand-in only, for the host and tests): runs one
// frame of the scene's scripts, their coroutines, box triggers, destroys and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		// The host builds the objects of a scene by its name.
		public static Action<string> build;
		public static bool quit;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> destroyed = new List<GameObject>();
		internal static string pendingLevel;
		private static double now;
		private static List<(MonoBehaviour owner, IEnumerator routine, double wake)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
		private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static List<GameObject> Live () {
			return objects.FindAll(g => g.live);
		}

		internal static List<T> Live<T> () where T : Component {
			List<T> found = new List<T>();
			foreach (GameObject g in Live()) {
				foreach (Component component in g.components) {
					if (component is T) found.Add((T)component);
				}
			}
			return found;
		}

		public static void Frame () {
			now += Time.deltaTime;
			bool woken = true;
			while (woken) {
				woken = false;
				foreach (MonoBehaviour script in Live<MonoBehaviour>()) {
					if (script.awoken) continue;
					script.awoken = woken = true;
					Call(script, "Awake");
				}
				foreach (MonoBehaviour script in Live<MonoBehaviour>()) {
					if (script.started) continue;
					script.started = woken = true;
					Call(script, "Start");
				}
			}
			// A script removed earlier in the frame (a stopped tween) gets no Update.
			foreach (MonoBehaviour script in Live<MonoBehaviour>()) {
				if (script.gameObject.components.Contains(script)) Call(script, "Update");
			}
			foreach (var waiting in routines.ToArray()) {
				if (waiting.wake > now) continue;
				routines.Remove(waiting);
				if (waiting.owner.gameObject.inScene) Resume(waiting.owner, waiting.routine);
			}
			foreach (MonoBehaviour script in Live<MonoBehaviour>()) Call(script, "LateUpdate");
			Triggers();
			foreach (GameObject g in destroyed) Remove(g);
			destroyed.Clear();
			if (pendingLevel != null) Load(pendingLevel);
			Input.mouseDown = Input.mouseUp = false;
			Input.key = KeyCode.None;
		}

		// Every object leaves, then the host builds the named scene.
		public static void Load (string level) {
			pendingLevel = null;
			foreach (GameObject g in objects) g.inScene = false;
			objects.Clear();
			routines.Clear();
			touching.Clear();
			build(level);
			Application.loadedLevelName = level;
			Console.WriteLine("scene " + level);
		}

		internal static void Resume (MonoBehaviour owner, IEnumerator routine) {
			if (!routine.MoveNext()) return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			// A plain yield waits for the next frame; the small margin absorbs float steps.
			routines.Add((owner, routine, now + (wait == null ? 0.001 : wait.seconds - 0.001)));
		}

		// Calls the named method, public or not, if the component has one.
		internal static bool Call (Component component, string methodName, params object[] args) {
			MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return false;
			try {
				method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
			} catch (Exception e) {
				// As in the engine, a script's exception is logged and the frame goes on.
				Console.WriteLine("exception " + e.Message);
			}
			return true;
		}

		private static void Triggers () {
			List<Collider> boxes = Live<Collider>();
			HashSet<(Collider, Collider)> overlapping = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < boxes.Count; i++) {
				for (int j = i + 1; j < boxes.Count; j++) {
					if (boxes[i].Overlaps(boxes[j])) overlapping.Add((boxes[i], boxes[j]));
				}
			}
			foreach (var pair in overlapping) {
				if (!touching.Contains(pair)) Touch(pair, "OnTriggerEnter");
			}
			foreach (var pair in touching) {
				if (!overlapping.Contains(pair)) Touch(pair, "OnTriggerExit");
			}
			touching = overlapping;
		}

		private static void Touch ((Collider a, Collider b) pair, string message) {
			foreach (Component component in pair.a.gameObject.components.ToArray()) {
				if (component is MonoBehaviour) Call(component, message, pair.b);
			}
			foreach (Component component in pair.b.gameObject.components.ToArray()) {
				if (component is MonoBehaviour) Call(component, message, pair.a);
			}
		}

		private static void Remove (GameObject g) {
			g.inScene = false;
			objects.Remove(g);
			foreach (Transform child in g.transform.children) Remove(child.gameObject);
		}
	}

	public static class Physics {
		// The nearest live box that the ray meets within the distance.
		public static bool Raycast (Ray ray, out RaycastHit hit, float distance) {
			hit = new RaycastHit();
			float nearest = distance;
			foreach (Collider box in Engine.Live<Collider>()) {
				Vector3 centre = box.transform.position, size = box.transform.localScale;
				float along = Math.Max(0, centre.z - size.z / 2 - ray.origin.z);
				if (Math.Abs(centre.x - ray.origin.x) * 2 <= size.x && Math.Abs(centre.y - ray.origin.y) * 2 <= size.y
				    && centre.z + size.z / 2 >= ray.origin.z && along <= nearest) {
					nearest = along;
					hit.collider = box;
					hit.transform = box.transform;
				}
			}
			return hit.collider != null;
		}
	}
}

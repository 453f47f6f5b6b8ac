// Stand-in for the Unity engine's platform services (UnityEngine): input set by the host, scene
// loads, assets read from Assets/Resources, saved prefs, and the Android plugin bridge,
// which only prints its calls (the ad and ranking services are not rebuilt) and, as in the engine,
// throws on any other platform.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public enum KeyCode { None, Escape, Menu, Home }

	public enum RuntimePlatform { Android, IPhonePlayer }

	// Set by the host before a frame; a press, release or key lasts that frame.
	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseDown, mouseHeld, mouseUp;
		public static KeyCode key;

		public static bool GetMouseButtonDown (int button) {
			return mouseDown;
		}

		public static bool GetMouseButton (int button) {
			return mouseHeld;
		}

		public static bool GetMouseButtonUp (int button) {
			return mouseUp;
		}

		public static bool GetKey (KeyCode code) {
			return code == key;
		}
	}

	public static class Application {
		public static string loadedLevelName;

		// The phone the host plays.
		public static RuntimePlatform platform = RuntimePlatform.Android;

		// Takes effect at the end of the frame.
		public static void LoadLevel (string name) {
			Engine.pendingLevel = name;
		}

		public static void Quit () {
			Console.WriteLine("quit");
			Engine.quit = true;
		}
	}

	// An asset is a file under Resources beside the build: .png a Texture, .mat a Material (each
	// named by its path), .prefab an inactive GameObject with a Renderer, outside the scene.
	public static class Resources {
		public static Object Load (string path) {
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (File.Exists(file + ".png")) return new Texture { name = path };
			if (File.Exists(file + ".mat")) return new Material { name = path };
			if (!File.Exists(file + ".prefab")) return null;
			GameObject prefab = new GameObject(Path.GetFileName(path));
			prefab.AddComponent<Renderer>();
			prefab.active = prefab.inScene = false;
			Engine.objects.Remove(prefab);
			return prefab;
		}
	}

	// Kept as key=value lines in PlayerPrefs.txt in the working folder.
	public static class PlayerPrefs {
		private const string file = "PlayerPrefs.txt";

		private static Dictionary<string, int> Read () {
			if (!File.Exists(file)) return new Dictionary<string, int>();
			return File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]));
		}

		public static int GetInt (string key, int defaultValue) {
			int value;
			return Read().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public class AndroidJavaObject : IDisposable {
		protected string name;

		public AndroidJavaObject (string name) {
			this.name = name;
		}

		// Holds no Java reference to release here.
		public void Dispose () {
		}

		public override string ToString () {
			return name;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base(className) {
			if (Application.platform != RuntimePlatform.Android) throw new Exception("AndroidJavaClass is only supported on Android");
		}

		public T GetStatic<T> (string fieldName) where T : AndroidJavaObject {
			return (T)new AndroidJavaObject(name + "." + fieldName);
		}

		public void CallStatic (string methodName, params object[] args) {
			Console.WriteLine("android " + name + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
	}
}

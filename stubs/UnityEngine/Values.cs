// Stand-in for the Unity engine's value types and maths (UnityEngine): the members the game calls.
namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public void Set (float x, float y, float z) {
			this = new Vector3(x, y, z);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		/// <summary>
		/// Prints full floats, unlike Unity, which rounds each part to a few decimals.
		/// </summary>
		public override string ToString () {
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	// No rotation maths: a rotation is only carried.
	public struct Quaternion {
		public static Quaternion identity = new Quaternion();

		public static Quaternion Euler (float x, float y, float z) {
			return identity;
		}

		public static Quaternion Euler (Vector3 euler) {
			return identity;
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public static bool operator == (Rect a, Rect b) {
			return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height;
		}

		public static bool operator != (Rect a, Rect b) {
			return !(a == b);
		}

		public override string ToString () {
			return "(" + x + ", " + y + ", " + width + ", " + height + ")";
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Ray {
		public Vector3 origin;
	}

	public struct RaycastHit {
		public Collider collider;
		public Transform transform;
	}

	public static class Mathf {
		public static float Pow (float f, float p) {
			return (float)System.Math.Pow(f, p);
		}

		public static float Floor (float f) {
			return (float)System.Math.Floor(f);
		}
	}

	public static class Random {
		private static System.Random generator = new System.Random(0);

		public static int seed {
			set { generator = new System.Random(value); }
		}

		public static int Range (int min, int max) {
			return generator.Next(min, max);
		}
	}

	public static class Time {
		/// <summary>
		/// A fixed 1/30 s for every frame, unlike Unity, which measures each frame's real duration.
		/// </summary>
		public static float deltaTime = 1f / 30;
	}

	public static class Screen {
		public static int width = 1136;
		public static int height = 640;
	}
}

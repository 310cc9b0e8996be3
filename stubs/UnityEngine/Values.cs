// Stand-in for the Unity engine, which can't be had here: the value types and maths that the
// game's scripts use.
namespace UnityEngine {

	public struct Vector2 {
		public float x;
		public float y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 Lerp(Vector2 a, Vector2 b, float t) {
			return new Vector2(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t));
		}

		public static implicit operator Vector2(Vector3 v) {
			return new Vector2(v.x, v.y);
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }

		public static Vector3 back { get { return new Vector3(0f, 0f, -1f); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 v, float d) {
			return new Vector3(v.x * d, v.y * d, v.z * d);
		}
	}

	// Holds its Euler angles, which is enough for the turns about one axis that a 2D game makes.
	public struct Quaternion {
		/// <summary>
		/// Angles are kept as summed, so they can leave the 0 to 360 range that Unity reports.
		/// </summary>
		public Vector3 eulerAngles;

		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }

		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1f); } }
	}

	public static class Mathf {
		public static float Lerp(float a, float b, float t) {
			return a + (b - a) * (t < 0f ? 0f : t > 1f ? 1f : t);
		}

		public static int Max(int a, int b) {
			return a > b ? a : b;
		}
	}

	public static class Random {
		static readonly System.Random generator = new System.Random();

		// max is excluded.
		public static int Range(int min, int max) {
			return generator.Next(min, max);
		}

		public static Vector3 insideUnitSphere {
			get {
				Vector3 point;
				do {
					point = new Vector3(Coordinate(), Coordinate(), Coordinate());
				} while (point.x * point.x + point.y * point.y + point.z * point.z > 1f);
				return point;
			}
		}

		static float Coordinate() {
			return (float)generator.NextDouble() * 2f - 1f;
		}
	}
}

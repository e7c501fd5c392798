// Stand-in of the Unity 4 engine (UnityEngine): vectors, rotations, rects, colours and maths,
// as Unity defines them.
using System;

namespace UnityEngine {

	/// <summary>
	/// With no ToString override, a Vector2 prints as its type name, UnityEngine.Vector2, unlike
	/// Unity, which prints its components.
	/// </summary>
	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero { get { return new Vector2 (0, 0); } }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Cross (Vector3 a, Vector3 b) {
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }

		public override string ToString () { return string.Format ("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	/// <summary>
	/// With no ToString override, a Quaternion prints as its type name, unlike Unity, which prints
	/// its four components.
	/// </summary>
	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		internal Quaternion normalized {
			get {
				float n = (float)Math.Sqrt (x * x + y * y + z * z + w * w);
				return new Quaternion (x / n, y / n, z / n, w / n);
			}
		}

		// Unity's order: z first, then x, then y.
		public static Quaternion Euler (Vector3 euler) {
			float r = Mathf.PI / 360f;
			Quaternion qx = new Quaternion ((float)Math.Sin (euler.x * r), 0, 0, (float)Math.Cos (euler.x * r));
			Quaternion qy = new Quaternion (0, (float)Math.Sin (euler.y * r), 0, (float)Math.Cos (euler.y * r));
			Quaternion qz = new Quaternion (0, 0, (float)Math.Sin (euler.z * r), (float)Math.Cos (euler.z * r));
			return qy * qx * qz;
		}

		public Vector3 eulerAngles {
			get {
				double sinX = Math.Max (-1, Math.Min (1, 2 * (w * x - y * z)));
				double ex = Math.Asin (sinX);
				double ey = Math.Atan2 (2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				double ez = Math.Atan2 (2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3 (Degrees (ex), Degrees (ey), Degrees (ez));
			}
		}
		static float Degrees (double radians) {
			float d = (float)(radians * 180 / Math.PI) % 360f;
			return d < 0 ? d + 360f : d;
		}

		public static Quaternion Inverse (Quaternion q) { return new Quaternion (-q.x, -q.y, -q.z, q.w); }

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = 2f * Vector3.Cross (u, v);
			return v + q.w * t + Vector3.Cross (u, t);
		}
	}

	// Only translation, rotation and scale, as TRS builds them.
	public struct Matrix4x4 {
		Vector3 translation;
		Quaternion turn;
		Vector3 scale;

		public static Matrix4x4 identity { get { return TRS (Vector3.zero, Quaternion.identity, Vector3.one); } }

		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s) {
			return new Matrix4x4 { translation = pos, turn = q, scale = s };
		}

		public Vector3 MultiplyPoint3x4 (Vector3 v) {
			return translation + turn * new Vector3 (v.x * scale.x, v.y * scale.y, v.z * scale.z);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x; this.y = y; this.width = width; this.height = height;
		}

		public bool Contains (Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		/// <summary>
		/// Prints "x y width height" separated by spaces, unlike Unity's "(x:…, y:…, width:…,
		/// height:…)" form.
		/// </summary>
		public override string ToString () { return x + " " + y + " " + width + " " + height; }
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color yellow { get { return new Color (1f, 0.92f, 0.016f, 1f); } }

		public override string ToString () { return string.Format ("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public static class Mathf {
		public const float PI = (float)Math.PI;

		// Halves go to the even number, as in Unity.
		public static float Round (float f) { return (float)Math.Round (f); }
		public static float Lerp (float a, float b, float t) {
			return a + (b - a) * Math.Max (0f, Math.Min (1f, t));
		}
	}

	public static class Random {
		static System.Random generator = new System.Random ();

		// The upper bound is left out.
		public static int Range (int min, int max) { return generator.Next (min, max); }
	}
}

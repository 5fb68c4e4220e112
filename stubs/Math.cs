// Stand-in for Unity's math types (Vector3, Quaternion, Mathf, Random, Color): the members the game calls.
using System;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 one => new Vector3 (1, 1, 1);
		public static Vector3 forward => new Vector3 (0, 0, 1);
		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 right => new Vector3 (1, 0, 0);
		public float magnitude => MathF.Sqrt (x * x + y * y + z * z);

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator - (Vector3 a) => new Vector3 (-a.x, -a.y, -a.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);

		public static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp (t, 0, 1);

		public override string ToString () => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion (0, 0, 0, 1);

		public static Quaternion AngleAxis (float angle, Vector3 axis) {
			float half = angle * Mathf.Deg2Rad / 2, s = MathF.Sin (half) / axis.magnitude;
			return new Quaternion (axis.x * s, axis.y * s, axis.z * s, MathF.Cos (half));
		}

		// Unity turns round Z, then X, then Y.
		public static Quaternion Euler (float x, float y, float z) => AngleAxis (y, Vector3.up) * AngleAxis (x, Vector3.right) * AngleAxis (z, Vector3.forward);
		public static Quaternion Euler (Vector3 angles) => Euler (angles.x, angles.y, angles.z);

		public Vector3 eulerAngles {
			get {
				float sinX = Mathf.Clamp (-2 * (y * z - w * x), -1, 1);
				float ex = MathF.Asin (sinX);
				float ey = MathF.Atan2 (2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				float ez = MathF.Atan2 (2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3 (Mathf.Repeat (ex * Mathf.Rad2Deg, 360), Mathf.Repeat (ey * Mathf.Rad2Deg, 360), Mathf.Repeat (ez * Mathf.Rad2Deg, 360));
			}
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0) * new Quaternion (-q.x, -q.y, -q.z, q.w);
			return new Vector3 (r.x, r.y, r.z);
		}
	}

	public static class Mathf {
		public const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;

		public static float Clamp (float value, float min, float max) => Math.Clamp (value, min, max);
		public static float Repeat (float t, float length) => t - MathF.Floor (t / length) * length;
		public static float Lerp (float a, float b, float t) => a + (b - a) * Clamp (t, 0, 1);

		public static float PingPong (float t, float length) {
			t = Repeat (t, length * 2);
			return length - MathF.Abs (t - length);
		}

		public static float LerpAngle (float a, float b, float t) {
			float delta = Repeat (b - a, 360);
			if (delta > 180) {
				delta -= 360;
			}
			return a + delta * Clamp (t, 0, 1);
		}
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static int Range (int min, int max) => random.Next (min, max);
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color clear => new Color (0, 0, 0, 0);
		public static Color black => new Color (0, 0, 0, 1);
		public static Color white => new Color (1, 1, 1, 1);
		public static Color green => new Color (0, 1, 0, 1);

		public static Color Lerp (Color a, Color b, float t) {
			t = Mathf.Clamp (t, 0, 1);
			return new Color (a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		public override string ToString () => $"RGBA({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})";
	}
}

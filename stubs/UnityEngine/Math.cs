// Stand-in for the Unity engine's math types (Vector3, Quaternion, Mathf, Color, Random), with
// Unity's conventions: left-handed, y up, Euler angles in degrees applied z, then x, then y.
using System;

namespace UnityEngine {

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3 (0f, 0f, 0f); } }
		public static Vector3 down { get { return new Vector3 (0f, -1f, 0f); } }
		public static Vector3 forward { get { return new Vector3 (0f, 0f, 1f); } }

		public float magnitude { get { return MathF.Sqrt (x * x + y * y + z * z); } }
		public Vector3 normalized { get { float M = magnitude; return M > 1e-5f ? this / M : zero; } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }

		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp (t, 0f, 1f); }

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 Way = target - current;
			float Length = Way.magnitude;
			return Length <= maxDistanceDelta || Length == 0f ? target : current + Way / Length * maxDistanceDelta;
		}

		public override string ToString () { return "(" + x.ToString ("F2") + ", " + y.ToString ("F2") + ", " + z.ToString ("F2") + ")"; }
	}

	public struct Quaternion {

		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion (0f, 0f, 0f, 1f); } }

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Quaternion R = q * new Quaternion (v.x, v.y, v.z, 0f) * Inverse (q);
			return new Vector3 (R.x, R.y, R.z);
		}

		public static Quaternion Inverse (Quaternion q) { return new Quaternion (-q.x, -q.y, -q.z, q.w); }

		static Quaternion Axis (float Degrees, float X, float Y, float Z)
		{
			float Half = Degrees * Mathf.Deg2Rad / 2f;
			float S = MathF.Sin (Half);
			return new Quaternion (X * S, Y * S, Z * S, MathF.Cos (Half));
		}

		public static Quaternion Euler (float x, float y, float z)
		{
			return Axis (y, 0f, 1f, 0f) * Axis (x, 1f, 0f, 0f) * Axis (z, 0f, 0f, 1f);
		}

		public static Quaternion Euler (Vector3 euler) { return Euler (euler.x, euler.y, euler.z); }

		public Vector3 eulerAngles {
			get {
				float Sin_X = Mathf.Clamp (-2f * (y * z - w * x), -1f, 1f);
				float X = MathF.Asin (Sin_X);
				float Y = MathF.Atan2 (2f * (x * z + w * y), 1f - 2f * (x * x + y * y));
				float Z = MathF.Atan2 (2f * (x * y + w * z), 1f - 2f * (x * x + z * z));
				return new Vector3 (Mathf.Repeat (X * Mathf.Rad2Deg, 360f), Mathf.Repeat (Y * Mathf.Rad2Deg, 360f), Mathf.Repeat (Z * Mathf.Rad2Deg, 360f));
			}
		}

		public static Quaternion Lerp (Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp (t, 0f, 1f);
			// The shorter way round: q and -q are the same rotation.
			float Sign = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0f ? -1f : 1f;
			Quaternion Q = new Quaternion (a.x + (Sign * b.x - a.x) * t, a.y + (Sign * b.y - a.y) * t, a.z + (Sign * b.z - a.z) * t, a.w + (Sign * b.w - a.w) * t);
			float Length = MathF.Sqrt (Q.x * Q.x + Q.y * Q.y + Q.z * Q.z + Q.w * Q.w);
			return new Quaternion (Q.x / Length, Q.y / Length, Q.z / Length, Q.w / Length);
		}

		/// <summary>
		/// Faces along forward with y up.
		/// </summary>
		public static Quaternion LookRotation (Vector3 forward)
		{
			// A zero forward gives identity silently here; Unity also logs that the look rotation
			// viewing vector is zero.
			if (forward.magnitude < 1e-5f) return identity;
			Vector3 F = forward.normalized;
			return Euler (-MathF.Asin (F.y) * Mathf.Rad2Deg, MathF.Atan2 (F.x, F.z) * Mathf.Rad2Deg, 0f);
		}
	}

	public struct Color {

		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white { get { return new Color (1f, 1f, 1f); } }

		public static Color Lerp (Color a, Color b, float t)
		{
			t = Mathf.Clamp (t, 0f, 1f);
			return new Color (a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	public static class Mathf {

		public const float Deg2Rad = MathF.PI / 180f;
		public const float Rad2Deg = 180f / MathF.PI;

		public static float Abs (float f) { return MathF.Abs (f); }
		public static float Clamp (float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp (t, 0f, 1f); }
		public static float Repeat (float t, float length) { return Clamp (t - MathF.Floor (t / length) * length, 0f, length); }

		public static float PingPong (float t, float length)
		{
			t = Repeat (t, length * 2f);
			return length - Abs (t - length);
		}

		public static float LerpAngle (float a, float b, float t)
		{
			float Delta = Repeat (b - a, 360f);
			if (Delta > 180f) Delta -= 360f;
			return a + Delta * Clamp (t, 0f, 1f);
		}

		public static float MoveTowards (float current, float target, float maxDelta)
		{
			return Abs (target - current) <= maxDelta ? target : current + MathF.Sign (target - current) * maxDelta;
		}
	}

	public static class Random {

		/// <summary>
		/// Seeded by System.Random's own default and private to this class, so nothing here can
		/// reseed it, where Unity's generator can be set with Random.InitState.
		/// </summary>
		static System.Random Source = new System.Random ();

		/// <summary>
		/// An int from min up to, not including, max.
		/// </summary>
		public static int Range (int min, int max) { return Source.Next (min, max); }
	}
}

// Stand-in for UnityEngine's value types and math (Vector2, Vector3, Quaternion, Color, Rect, Mathf, Random):
// only what the game's scripts and the example host call. Rotation math is handed on to System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public float magnitude => MathF.Sqrt(x * x + y * y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		// Positions count as equal within 1e-5, so points built by repeated float steps still match.
		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals(object o) => o is Vector3 v && this == v;
		/// <summary>
		/// Every vector hashes to 0 here, unlike Unity, which hashes the components; equal vectors
		/// still share a hash, but dictionary and set lookups slow down.
		/// </summary>
		public override int GetHashCode() => 0;
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
		internal N.Vector3 num => new N.Vector3(x, y, z);
		internal static Vector3 From(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		internal N.Quaternion num => new N.Quaternion(x, y, z, w);
		internal static Quaternion From(N.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		// Degrees; the rotation about Z is applied first, then X, then Y.
		public static Quaternion Euler(float x, float y, float z)
		{
			const float r = MathF.PI / 180;
			return From(N.Quaternion.CreateFromAxisAngle(N.Vector3.UnitY, y * r)
				* N.Quaternion.CreateFromAxisAngle(N.Vector3.UnitX, x * r)
				* N.Quaternion.CreateFromAxisAngle(N.Vector3.UnitZ, z * r));
		}
		public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);
		public static Quaternion operator *(Quaternion a, Quaternion b) => From(a.num * b.num);
		public static Vector3 operator *(Quaternion q, Vector3 v) => Vector3.From(N.Vector3.Transform(v.num, q.num));

		// Angles in 0..360 that Euler would turn back into this rotation.
		public Vector3 eulerAngles
		{
			get
			{
				Vector3 f = this * new Vector3(0, 0, 1), r = this * new Vector3(1, 0, 0), u = this * new Vector3(0, 1, 0);
				double ax = Math.Asin(Math.Clamp(-f.y, -1, 1)), ay, az = 0;
				if (Math.Cos(ax) > 1e-6) { ay = Math.Atan2(f.x, f.z); az = Math.Atan2(r.y, u.y); }
				else ay = Math.Atan2(-r.z, r.x);
				return new Vector3(Degrees(ax), Degrees(ay), Degrees(az));
			}
		}
		static float Degrees(double radians)
		{
			// Rounded to four decimal places before wrapping, which Unity does not do, so tiny
			// float errors read as whole degrees.
			double d = Math.Round(radians * 180 / Math.PI, 4) % 360;
			return (float)(d < 0 ? d + 360 : d);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1, 1);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector3 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
		public static float Round(float f) => MathF.Round(f);
	}

	public static class Random
	{
		/// <summary>
		/// A System.Random, so a seed gives different numbers here than in Unity, whose generator
		/// is its own.
		/// </summary>
		static System.Random generator = new System.Random(0);
		// Setting the seed makes a run repeatable.
		public static int seed { set => generator = new System.Random(value); }
		// The maximum is excluded.
		public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);
	}
}

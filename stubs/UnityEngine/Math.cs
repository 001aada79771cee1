// Stand-in for the Unity engine's maths types (not Unity itself): Vector3, Vector4, Quaternion,
// Mathf and Random, with only the members the game's scripts and the engine stand-in call.
// System.Numerics does the quaternion arithmetic.
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 toTarget = target - current;
			float distance = ((N.Vector3)toTarget).Length();
			return distance <= maxDistanceDelta || distance == 0 ? target : current + toTarget * (maxDistanceDelta / distance);
		}

		public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
		public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public struct Vector4
	{
		public float x, y, z, w;

		public Vector4(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Vector4 operator *(Vector4 a, float d) => new Vector4(a.x * d, a.y * d, a.z * d, a.w * d);
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		public static Quaternion operator *(Quaternion a, Quaternion b) => From((N.Quaternion)a * b);
		public static Vector3 operator *(Quaternion q, Vector3 v) => N.Vector3.Transform(v, q);

		//	Unity's order: z, then x, then y, in degrees...
		internal static Quaternion Euler(Vector3 e) => From(N.Quaternion.CreateFromYawPitchRoll(e.y * Mathf.Deg2Rad, e.x * Mathf.Deg2Rad, e.z * Mathf.Deg2Rad));
		internal static Quaternion AngleAxis(float angle, Vector3 axis) => From(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis), angle * Mathf.Deg2Rad));
		internal static Quaternion Inverse(Quaternion q) => From(N.Quaternion.Inverse(q));

		//	Turns +z toward forward, keeping +y up...
		internal static Quaternion LookRotation(Vector3 forward)
		{
			// Unlike Unity, which returns the identity for a zero vector, a zero forward gives NaN
			// components here, as does one straight up or down, whose cross product with +y is
			// zero.
			N.Vector3 f = N.Vector3.Normalize(forward);
			N.Vector3 r = N.Vector3.Normalize(N.Vector3.Cross(N.Vector3.UnitY, f));
			N.Vector3 u = N.Vector3.Cross(f, r);
			return From(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
		}

		public static implicit operator N.Quaternion(Quaternion q) => new N.Quaternion(q.x, q.y, q.z, q.w);
		static Quaternion From(N.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);
	}

	public static class Mathf
	{
		internal const float Deg2Rad = (float)(System.Math.PI / 180);
		internal static float Clamp01(float t) => t < 0 ? 0 : t > 1 ? 1 : t;
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
		public static float Repeat(float t, float length) => System.Math.Clamp(t - (float)System.Math.Floor(t / length) * length, 0, length);
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		//	The upper bound is excluded...
		public static int Range(int minInclusive, int maxExclusive) => generator.Next(minInclusive, maxExclusive);
	}
}

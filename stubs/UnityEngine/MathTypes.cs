// Stand-in for the Unity engine: vectors, quaternions, colours, rectangles, Mathf and Random.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero => new Vector2();
		public float magnitude => MathF.Sqrt(x * x + y * y);

		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
		public static bool operator ==(Vector2 a, Vector2 b) => (a - b).magnitude < 1e-5f;
		public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
		public override bool Equals(object other) => other is Vector2 v && x == v.x && y == v.y;
		public override int GetHashCode() => HashCode.Combine(x, y);
		public override string ToString() => FormattableString.Invariant($"({x:F1}, {y:F1})");
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3();
		public static Vector3 one => new Vector3(1, 1, 1);
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

		internal static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public override bool Equals(object other) => other is Vector3 v && x == v.x && y == v.y && z == v.z;
		public override int GetHashCode() => HashCode.Combine(x, y, z);
		public override string ToString() => FormattableString.Invariant($"({x:F1}, {y:F1}, {z:F1})");
	}

	/// <summary>
	/// This stub defines no ==, unlike Unity, which compares rotations by dot product within a
	/// small tolerance.
	/// </summary>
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

		internal static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			axis *= 1 / axis.magnitude;
			float half = angle * MathF.PI / 360, s = MathF.Sin(half);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, MathF.Cos(half));
		}

		// Unity's order: about z, then x, then y.
		public static Quaternion Euler(float x, float y, float z) =>
			AngleAxis(y, new Vector3(0, 1, 0)) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, new Vector3(0, 0, 1));

		internal static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		internal static Quaternion LookRotation(Vector3 forward)
		{
			forward *= 1 / forward.magnitude;
			return Euler(-MathF.Asin(forward.y) * 180 / MathF.PI, MathF.Atan2(forward.x, forward.z) * 180 / MathF.PI, 0);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			var q = rotation * new Quaternion(point.x, point.y, point.z, 0) * Inverse(rotation);
			return new Vector3(q.x, q.y, q.z);
		}

		public Vector3 eulerAngles => new Vector3(
			Degrees(MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
			Degrees(MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
			Degrees(MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));

		static float Degrees(float radians) => (radians * 180 / MathF.PI % 360 + 360) % 360;
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b) : this(r, g, b, 1) { }

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color(1, 1, 1);
		public static Color grey => new Color(0.5f, 0.5f, 0.5f);
		public static Color yellow => new Color(1, 0.92156863f, 0.015686275f);
		public static Color black => new Color(0, 0, 0);
		public static Color red => new Color(1, 0, 0);
		public static Color green => new Color(0, 1, 0);
		public static Color clear => new Color(0, 0, 0, 0);
	}

	public struct Rect
	{
		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public float x { get; set; }
		public float y { get; set; }
		public float width { get; set; }
		public float height { get; set; }

		public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;

		public static bool operator ==(Rect lhs, Rect rhs) => lhs.Equals(rhs);
		public static bool operator !=(Rect lhs, Rect rhs) => !lhs.Equals(rhs);
		public override bool Equals(object other) => other is Rect r && x == r.x && y == r.y && width == r.width && height == r.height;
		public override int GetHashCode() => HashCode.Combine(x, y, width, height);
	}

	public static class Mathf
	{
		public const float PI = MathF.PI;

		public static int Min(int a, int b) => Math.Min(a, b);
		public static float Min(float a, float b) => Math.Min(a, b);
		public static int Max(int a, int b) => Math.Max(a, b);
		public static float Max(float a, float b) => Math.Max(a, b);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
		public static float Abs(float f) => Math.Abs(f);
		public static int Abs(int value) => Math.Abs(value);
		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
		public static int Clamp(int value, int min, int max) => value < min ? min : value > max ? max : value;
		public static float Clamp01(float value) => Clamp(value, 0, 1);
		public static float Sin(float f) => MathF.Sin(f);
		public static float Cos(float f) => MathF.Cos(f);
		public static float Sqrt(float f) => MathF.Sqrt(f);
		public static float Round(float f) => MathF.Round(f);
		public static int RoundToInt(float f) => (int)MathF.Round(f);
		public static int FloorToInt(float f) => (int)MathF.Floor(f);
		public static int CeilToInt(float f) => (int)MathF.Ceiling(f);
		public static bool Approximately(float a, float b) => Math.Abs(b - a) < Math.Max(1e-6f * Math.Max(Math.Abs(a), Math.Abs(b)), float.Epsilon * 8);
	}

	public static class Random
	{
		static readonly System.Random s_Random = new System.Random();

		public static int Range(int min, int max) => s_Random.Next(min, max);
		/// <summary>
		/// Never returns max, since NextDouble stays below 1; Unity's float Range includes max.
		/// </summary>
		public static float Range(float min, float max) => min + (float)s_Random.NextDouble() * (max - min);
	}
}

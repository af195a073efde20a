// Stand-in for the Unity engine's value types and static helpers: Vector2, Vector3, Quaternion,
// Color, Color32, Rect, Mathf, Random, Time and Screen, with only what the scripts and the example use.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero => new Vector2 (0, 0);

		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);

		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);

		/// <summary>Equal when closer than 1e-5, as in Unity.</summary>
		public static bool operator == (Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return d.x * d.x + d.y * d.y + d.z * d.z < 9.99999944E-11f;
		}

		public static bool operator != (Vector3 a, Vector3 b) => !(a == b);

		public override bool Equals (object other) => other is Vector3 v && this == v;

		public override int GetHashCode () => (x, y, z).GetHashCode ();

		public override string ToString () => "(" + x + ", " + y + ", " + z + ")";
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion identity => new Quaternion ();

		/// <summary>
		/// This stub only stores the angles, unlike Unity, which builds a rotation from them and
		/// can read back other, equal angles.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z) => new Quaternion { eulerAngles = new Vector3 (x, y, z) };
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color (1, 1, 1, 1);

		public static Color black => new Color (0, 0, 0, 1);

		public static Color gray => new Color (0.5f, 0.5f, 0.5f, 1);

		public static implicit operator Color32 (Color c) => new Color32 (Byte (c.r), Byte (c.g), Byte (c.b), Byte (c.a));

		static byte Byte (float f) => (byte)Math.Round (Math.Clamp (f, 0, 1) * 255);

		/// <summary>
		/// This stub prints the four bytes as (r, g, b, a); Unity prints RGBA with floats for Color
		/// and adds an RGBA prefix for Color32.
		/// </summary>
		public override string ToString () => ((Color32)this).ToString ();
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32 (byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator Color (Color32 c) => new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);

		public override string ToString () => "(" + r + ", " + g + ", " + b + ", " + a + ")";
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public static class Mathf
	{
		public static float Abs (float f) => Math.Abs (f);
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		public static void InitState (int seed)
		{
			// Seeds System.Random, so a given seed draws other numbers here than Unity's own
			// generator would.
			random = new System.Random (seed);
		}

		/// <summary>A whole number from min up to, but not including, max.</summary>
		public static int Range (int min, int max) => random.Next (min, max);
	}

	public static class Time
	{
		/// <summary>The fixed frame time the example runs at, in seconds.</summary>
		public static float deltaTime = 0.05f;
	}

	public static class Screen
	{
		public static int width = 720;
		public static int height = 1280;
	}
}

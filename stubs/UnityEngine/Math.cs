// A plain stand-in for the Unity engine, not Unity itself: vectors, z rotations, rectangles.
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

		public static Vector2 zero
		{
			get { return new Vector2(0, 0); }
		}

		public static Vector2 operator -(Vector2 a, Vector2 b)
		{
			return new Vector2(a.x - b.x, a.y - b.y);
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}

		/// <summary>
		/// Rounded to two places, without a negative zero.
		/// </summary>
		public override string ToString()
		{
			return string.Format("({0:0.##}, {1:0.##})", Math.Round(x, 2) + 0, Math.Round(y, 2) + 0);
		}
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

		public static Vector3 up
		{
			get { return new Vector3(0, 1, 0); }
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			var d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 v, float f)
		{
			return new Vector3(v.x * f, v.y * f, v.z * f);
		}

		public static Vector3 operator *(float f, Vector3 v)
		{
			return v * f;
		}
	}

	/// <summary>
	/// A rotation about z only, in degrees from 0 to 360.
	/// </summary>
	public struct Quaternion
	{
		private float angle;

		/// <summary>
		/// Only z is kept, folded into 0 to 360, so -90 gives 270; Unity's Quaternion.Euler uses x
		/// and y as well.
		/// </summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion { angle = (z % 360 + 360) % 360 };
		}

		public static Quaternion Inverse(Quaternion rotation)
		{
			return Euler(0, 0, -rotation.angle);
		}

		public Vector3 eulerAngles
		{
			get { return new Vector3(0, 0, angle); }
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return Euler(0, 0, a.angle + b.angle);
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 v)
		{
			double radians = rotation.angle * Math.PI / 180, cos = Math.Cos(radians), sin = Math.Sin(radians);
			return new Vector3((float)(v.x * cos - v.y * sin), (float)(v.x * sin + v.y * cos), v.z);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0, 1);
		}

		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f);
		}
	}
}

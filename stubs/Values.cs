// Stand-in for UnityEngine's value types: vectors, rects, colours, Mathf and the enums the scripts
// name. Only the members that src/ and play/ call.
using System;

namespace UnityEngine {

	public struct Vector2 {
		public float x;
		public float y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 LerpUnclamped(Vector2 a, Vector2 b, float t) {
			return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
		}

		public static implicit operator Vector2(Vector3 v) {
			return new Vector2(v.x, v.y);
		}

		public static implicit operator Vector3(Vector2 v) {
			return new Vector3(v.x, v.y, 0);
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

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static float Distance(Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}
	}

	public struct Quaternion {
		/// <summary>
		/// Returns an all-zero quaternion, unlike Unity, whose identity is (0, 0, 0, 1).
		/// </summary>
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	/// <summary>Kept only so GUI.matrix can be saved and restored; the screen is 1280x720, scale 1.</summary>
	public struct Matrix4x4 {
		/// <summary>
		/// Ignores all three arguments and returns an empty matrix, unlike Unity, which builds the
		/// transform matrix.
		/// </summary>
		public static Matrix4x4 TRS(Vector3 position, Quaternion rotation, Vector3 scale) {
			return new Matrix4x4();
		}
	}

	public struct Rect {
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;

		public static Color black { get { return new Color { a = 1 }; } }
	}

	public static class Mathf {
		public static float Abs(float f) {
			return Math.Abs(f);
		}
	}

	public enum TextAnchor {
		UpperLeft,
		UpperCenter
	}

	public enum KeyCode {
		Space,
		Escape,
		F,
		S,
		W,
		UpArrow,
		DownArrow
	}
}

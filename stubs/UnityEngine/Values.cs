// Stands in for the Unity engine: its vector, rotation and colour values, with real arithmetic.
using System;

namespace UnityEngine {
	public record struct Vector3 (float x, float y, float z) {
		public static readonly Vector3 up = new Vector3 (0, 1, 0);
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static float Distance (Vector3 a, Vector3 b) {
			var d = a - b;
			return MathF.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}
	}

	public record struct Quaternion (float x, float y, float z, float w) {
		// A turn of angle degrees about a unit axis.
		public static Quaternion AngleAxis (float angle, Vector3 axis) {
			var half = angle * MathF.PI / 360;
			var s = MathF.Sin (half);
			return new Quaternion (axis.x * s, axis.y * s, axis.z * s, MathF.Cos (half));
		}

		// The turn b, then a.
		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
	}

	// == and != compare all four channels.
	public record struct Color (float r, float g, float b, float a);
}

// A plain stand-in for the Unity engine's math types: System.Numerics does the work.
using System;
using N = System.Numerics;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 zero = new(), one = new(1, 1, 1), forward = new(0, 0, 1), up = new(0, 1, 0), right = new(1, 0, 0);
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		internal N.Vector3 n => new(x, y, z);
		public static implicit operator Vector3(N.Vector3 v) => new(v.X, v.Y, v.Z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => a.n + b.n;
		public static Vector3 operator -(Vector3 a, Vector3 b) => a.n - b.n;
		public static Vector3 operator -(Vector3 a) => -a.n;
		public static Vector3 operator *(Vector3 a, float f) => a.n * f;
		public float magnitude => n.Length();
		public Vector3 normalized => magnitude > 1e-5f ? N.Vector3.Normalize(n) : zero;
		public static float Angle(Vector3 a, Vector3 b) => MathF.Acos(Math.Clamp(N.Vector3.Dot(a.normalized.n, b.normalized.n), -1, 1)) * Mathf.Rad2Deg;
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 MoveTowards(Vector3 a, Vector3 b, float d) => (b - a).magnitude <= d ? b : a + (b - a).normalized * d;
		public static Vector3 Slerp(Vector3 a, Vector3 b, float t) {
			t = Math.Clamp(t, 0, 1);
			var axis = N.Vector3.Cross(a.n, b.n);
			if (axis.Length() < 1e-5f) return a + (b - a) * t;
			return Quaternion.AngleAxis(Angle(a, b) * t, axis) * a.normalized * Mathf.Lerp(a.magnitude, b.magnitude, t);
		}
		public override string ToString() => FormattableString.Invariant($"({x:F1}, {y:F1}, {z:F1})");
	}

	public struct Quaternion {
		internal N.Quaternion q;
		public static implicit operator Quaternion(N.Quaternion q) => new() { q = q };
		public static Quaternion identity => N.Quaternion.Identity;
		public static Quaternion operator *(Quaternion a, Quaternion b) => a.q * b.q;
		public static Vector3 operator *(Quaternion a, Vector3 v) => N.Vector3.Transform(v.n, a.q);
		public static Quaternion AngleAxis(float angle, Vector3 axis) => N.Quaternion.CreateFromAxisAngle(axis.normalized.n, angle / Mathf.Rad2Deg);
		public static Quaternion Euler(float x, float y, float z) => N.Quaternion.CreateFromYawPitchRoll(y / Mathf.Rad2Deg, x / Mathf.Rad2Deg, z / Mathf.Rad2Deg);
		public static Quaternion LookRotation(Vector3 forward) => forward.magnitude < 1e-5f ? identity : N.Quaternion.CreateFromRotationMatrix(N.Matrix4x4.CreateWorld(default, -forward.n, Vector3.up.n));
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => N.Quaternion.Lerp(a.q, b.q, Math.Clamp(t, 0, 1));
	}

	public static class Mathf {
		public const float Rad2Deg = 180 / MathF.PI;
		public static float Abs(float f) => MathF.Abs(f);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
		public static float Atan2(float y, float x) => MathF.Atan2(y, x);
		public static float SmoothDamp(float current, float target, ref float velocity, float smoothTime) {
			// Unlike Unity, this has no maxSpeed limit and no check that stops the result
			// overshooting the target.
			float w = 2 / smoothTime, change = current - target, k = (velocity + w * change) * Time.deltaTime, e = MathF.Exp(-w * Time.deltaTime);
			velocity = (velocity - w * k) * e;
			return target + (change + k) * e;
		}
	}

	public struct Color {
		public float r, g, b, a;
		public static Color white => new() { r = 1, g = 1, b = 1, a = 1 };
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public class Random {
		static System.Random random = new();
		public static int Range(int min, int max) => random.Next(min, max);
	}
}

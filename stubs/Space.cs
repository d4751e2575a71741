// Stand-in for the engine's transforms and maths (UnityEngine): Transform with parents, Vector2,
// Vector3, Quaternion, Mathf and Random, the members that the game calls, with real maths.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		// Setting the parent keeps the world position and rotation.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				SetParentLocal(value);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		internal void SetParentLocal(Transform value)
		{
			parentTransform?.children.Remove(this);
			parentTransform = value;
			value?.children.Add(this);
		}

		public Vector3 position
		{
			// A parent's localScale is not applied here, unlike Unity, where the parent's scale
			// also stretches the child's local position. The position and rotation setters leave
			// it out too.
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		// Along the object's own axes.
		public void Translate(Vector3 translation) => position += rotation * translation;
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
		public void Rotate(Vector3 axis, float angle) => localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
		/// <summary>
		/// Only direct children whose name matches exactly are found, unlike Unity, where a name
		/// with slashes is followed as a path down the hierarchy.
		/// </summary>
		public Transform Find(string name) => children.FirstOrDefault(child => child.gameObject.name == name);
		public int childCount => children.Count;
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public float magnitude => MathF.Sqrt(x * x + y * y);
		public void Normalize() { float m = magnitude; if (m > 1e-5f) { x /= m; y /= m; } else x = y = 0; }
		public static float Dot(Vector2 a, Vector2 b) => a.x * b.x + a.y * b.y;
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Math.Clamp(t, 0, 1); return a + (b - a) * t; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			float half = angle * Mathf.Deg2Rad / 2, length = axis.magnitude, s = MathF.Sin(half) / length;
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, MathF.Cos(half));
		}

		public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public static class Mathf
	{
		public const float Rad2Deg = 180 / MathF.PI, Deg2Rad = MathF.PI / 180;
		public static float Pow(float f, float p) => MathF.Pow(f, p);
		public static float Acos(float f) => MathF.Acos(f);
	}

	public static class Random
	{
		static System.Random generator = new System.Random();
		/// <summary>
		/// A seed gives System.Random's sequence, not the one Unity gives for the same seed.
		/// </summary>
		public static void InitState(int seed) => generator = new System.Random(seed);
		// The int form leaves out max, as the engine's does.
		public static int Range(int min, int max) => max > min ? generator.Next(min, max) : min;
		/// <summary>
		/// The result never reaches max, unlike Unity's float form, which includes max.
		/// </summary>
		public static float Range(float min, float max) => min + (float) generator.NextDouble() * (max - min);
		public static float value => (float) generator.NextDouble();
	}
}

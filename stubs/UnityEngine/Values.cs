// Stands in for the Unity engine: its value types, math, time, screen and input.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 one => new Vector2(1, 1);
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static Vector2 operator *(Vector2 a, float f) => new Vector2(a.x * f, a.y * f);
		public static Vector2 operator /(Vector2 a, float f) => new Vector2(a.x / f, a.y / f);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y) : this(x, y, 0) { }
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 back => new Vector3(0, 0, -1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
	}

	/// <summary>A rotation about z alone, kept as an angle in degrees from 0 to 360.</summary>
	public struct Quaternion
	{
		internal readonly float angle;
		internal Quaternion(float degrees) { angle = ((degrees % 360f) + 360f) % 360f; }
		public static Quaternion identity => new Quaternion(0);
		/// <summary>
		/// Only z is kept and the x and y angles are dropped, whereas Unity's Euler builds the
		/// rotation from all three.
		/// </summary>
		public static Quaternion Euler(Vector3 euler) => new Quaternion(euler.z);
		public Vector3 eulerAngles => new Vector3(0, 0, angle);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color grey => new Color(0.5f, 0.5f, 0.5f);
		public static Color black => new Color(0, 0, 0);
		public static Color white => new Color(1, 1, 1);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
	}

	public static class Mathf
	{
		public const float Rad2Deg = 180f / MathF.PI;
		public const float Deg2Rad = MathF.PI / 180f;
		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
		public static float Pow(float f, float p) => MathF.Pow(f, p);
		public static float Sqrt(float f) => MathF.Sqrt(f);
		public static float Round(float f) => MathF.Round(f);
		public static float Min(float a, float b) => MathF.Min(a, b);
		public static float Atan2(float y, float x) => MathF.Atan2(y, x);
		public static float Cos(float f) => MathF.Cos(f);
		public static float Sin(float f) => MathF.Sin(f);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		/// <summary>The upper bound is excluded.</summary>
		public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute
	{
		/// <summary>
		/// Both bounds are discarded here; Unity's RangeAttribute keeps them in its min and max
		/// fields.
		/// </summary>
		public RangeAttribute(float min, float max) { }
	}

	public static class Time
	{
		/// <summary>The frame's time, or the physics step inside FixedUpdate.</summary>
		public static float deltaTime { get; internal set; } = Engine.FixedStep;
		public static float time { get; internal set; }
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
	}

	/// <summary>Set by the host.</summary>
	public static class Screen
	{
		/// <summary>
		/// Plain writable fields fixed at 720 by 1280 until set; in Unity these are read-only
		/// properties giving the real screen size.
		/// </summary>
		public static int width = 720;
		public static int height = 1280;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape }

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public float deltaTime;
		public TouchPhase phase;
	}

	/// <summary>Reads what the host gave the current frame (Engine.Touches, Engine.HeldKeys, ...).</summary>
	public static class Input
	{
		public static int touchCount => Engine.Touches.Count;
		public static Touch GetTouch(int index) => Engine.Touches[index];
		public static bool GetKey(KeyCode key) => Engine.HeldKeys.Contains(key);
		public static bool GetKeyUp(KeyCode key) => Engine.ReleasedKeys.Contains(key);
		public static Vector3 acceleration => Engine.Acceleration;
	}
}

// Stands in for the Unity engine: value types, the screen, time, maths and the log.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public float this[int index]
		{
			get { return index == 0 ? x : y; }
			set { if (index == 0) x = value; else y = value; }
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	// Holds the euler angles it stands for; nothing here turns them into a real quaternion.
	public struct Quaternion
	{
		internal Vector3 euler;
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	// Every ray here runs along +z, as Camera.ScreenPointToRay casts it.
	public struct Ray
	{
		public Vector3 origin;

		public Ray(Vector3 origin) { this.origin = origin; }
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public struct Touch { }

	public enum KeyCode { Escape }

	public enum RuntimePlatform { Android }

	public enum ScaleMode { StretchToFill }

	public class AsyncOperation { }

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// The phone's screen the game is laid out for. As in Unity, a component's constructor and field
	// initializers may not ask for it; Awake and Start may.
	public static class Screen
	{
		internal static bool constructing;

		public static int width { get { return Size(800); } }
		public static int height { get { return Size(480); } }

		static int Size(int size)
		{
			if (constructing) throw new InvalidOperationException("Screen is not allowed in a constructor or field initializer; ask for it in Awake or Start");
			return size;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }

		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Mathf
	{
		public static float Round(float f) { return (float)Math.Round(f); }

		public static int RoundToInt(float f) { return (int)Math.Round(f); }

		public static float MoveTowards(float current, float target, float maxDelta)
		{
			return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
		}

		public static float SmoothStep(float from, float to, float t)
		{
			t = Math.Clamp(t, 0, 1);
			t = -2 * t * t * t + 3 * t * t;
			return to * t + from * (1 - t);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}
}

// Stand-in for Unity 4's UnityEngine values, built-in components and static services: only the
// members the scripts call, keeping the state they set so that the example can show it.
using System;
using System.Collections.Generic;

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

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		/// <summary>Interpolates between the two points (linearly: the scripts only use t = 0).</summary>
		public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
		{
			// Unity's Slerp interpolates spherically and clamps t to 0..1; this one does neither.
			return a + (b - a) * t;
		}
	}

	public struct Quaternion
	{
		Vector3 euler;

		public Vector3 eulerAngles
		{
			get { return new Vector3(Wrap(euler.x), Wrap(euler.y), Wrap(euler.z)); }
			set { euler = value; }
		}

		static float Wrap(float angle)
		{
			return (angle % 360 + 360) % 360;
		}
	}

	public struct Color
	{
	}

	public class Material
	{
		public Color color;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		FreezePositionX = 2,
		FreezePositionZ = 8,
		FreezeRotationX = 16,
		FreezeRotationY = 32,
		FreezeRotationZ = 64
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public RigidbodyConstraints constraints;
		/// <summary>The sum of the forces added, which the example shows.</summary>
		public Vector3 force;

		/// <summary>
		/// Only sums into force and nothing moves, unlike Unity, where forces change the velocity
		/// in the physics step.
		/// </summary>
		public void AddForce(Vector3 f) { force = force + f; }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public class Animation : Component
	{
		/// <summary>The clip now playing.</summary>
		public string clip;

		public void Play(string name) { clip = name; }
		public void CrossFade(string name) { clip = name; }
	}

	public class AudioSource : Component
	{
		public float volume = 1;
		public bool isPlaying;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Camera : Component
	{
		public float orthographicSize = 5;
		public float pixelHeight = 480;

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			var c = transform.position;
			float scale = pixelHeight / 2 / orthographicSize;
			// Assumes an unrotated orthographic camera and a screen centred at x 320; Unity
			// projects through the camera's real settings and screen size.
			return new Vector3((p.x - c.x) * scale + 320, (p.y - c.y) * scale + pixelHeight / 2, p.z - c.z);
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name)
		{
			if (string.IsNullOrEmpty(name))
			{
				Console.WriteLine("[error] LoadLevel: no scene name");
				return;
			}
			Player.levelToLoad = name;
		}

		public static void ExternalCall(string functionName, params object[] args)
		{
			Console.WriteLine("[page] " + functionName + " " + string.Join(" ", args));
		}
	}

	public static class Screen
	{
		public static bool fullScreen;

		public static void SetResolution(int width, int height, bool full)
		{
			// Width and height are ignored; Unity applies them.
			fullScreen = full;
		}
	}

	public static class Time
	{
		internal static double now;
		public static float time { get { return (float)now; } }
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public enum KeyCode
	{
		/// <summary>
		/// These members are numbered 0 to 4 in this order, unlike Unity's KeyCode values.
		/// </summary>
		Space,
		UpArrow,
		DownArrow,
		RightArrow,
		LeftArrow
	}

	public static class Input
	{
		public static bool anyKey { get { return Player.keysHeld.Count > 0; } }
		public static bool anyKeyDown { get { return Player.keysDown.Count > 0; } }
		public static bool GetKey(KeyCode key) { return Player.keysHeld.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return Player.keysDown.Contains(key); }
	}

	public static class Mathf
	{
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static float Round(float f) { return (float)Math.Round(f); }
		public static float Abs(float f) { return Math.Abs(f); }
	}

	public static class Random
	{
		internal static System.Random generator = new System.Random(1);

		/// <summary>An int from min to max, max left out.</summary>
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }

		/// <summary>A float from min to max, both ends in.</summary>
		public static float Range(float min, float max) { return min + (max - min) * generator.Next(0, 1000001) / 1000000f; }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class PlayerPrefs
	{
		public static Dictionary<string, int> values = new Dictionary<string, int>();

		public static void SetInt(string key, int value)
		{
			// Kept in memory only; Unity's PlayerPrefs persist between runs.
			values[key] = value;
		}
	}
}

// Stand-in for the Unity engine: Application, Time, Input, Random, Debug, Resources and JsonUtility.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.Hosting;

namespace UnityEngine
{
	public enum ThreadPriority { Low = 0 }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get { return false; } }
		public static ThreadPriority backgroundLoadingPriority { get; set; }

		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path))
				{
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "CardGame");
				}
				Directory.CreateDirectory(path);
				return path;
			}
		}

		// Takes effect at the end of the frame; a scene the host has no builder for stays unloaded.
		public static void LoadLevel(string name)
		{
			Engine.RequestScene(name);
		}
	}

	public static class Time
	{
		internal const float FrameTime = 1f / 60f;
		internal static int frames;

		public static float timeScale { get; set; } = 1f;
		public static float deltaTime { get { return FrameTime * timeScale; } }
		public static float realtimeSinceStartup { get { return frames * FrameTime; } }
	}

	public enum KeyCode
	{
		Return = 13, Escape = 27, Space = 32, Z = 122, LeftControl = 306
	}

	// Input is fed by the host; presses and releases take effect at the start of the next frame.
	public static class Input
	{
		internal static Vector3 mouse;
		internal static readonly bool[] held = new bool[3];
		internal static readonly bool[] down = new bool[3];
		internal static readonly bool[] up = new bool[3];
		internal static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static string typed = string.Empty;
		internal static float scroll;

		public static Vector3 mousePosition { get { return mouse; } }
		public static string inputString { get { return typed; } }

		public static bool GetMouseButton(int button) { return held[button]; }
		public static bool GetMouseButtonDown(int button) { return down[button]; }
		public static bool GetMouseButtonUp(int button) { return up[button]; }
		public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

		public static float GetAxis(string axisName)
		{
			return axisName == "Mouse ScrollWheel" ? scroll : 0f;
		}
	}

	public static class Random
	{
		private static System.Random generator = new System.Random(0);

		public static int Range(int min, int max)
		{
			return max <= min ? min : generator.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)generator.NextDouble() * (max - min);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	// The host registers no resources, so there is nothing to load.
	public static class Resources
	{
		public static Object Load(string path)
		{
			return null;
		}
	}
}

namespace UnityEngine.UI
{
	// Ten conversation files import this namespace and use nothing from it.
	internal static class NamespaceMarker
	{
	}
}

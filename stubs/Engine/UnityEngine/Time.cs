// Stands in for Unity's UnityEngine API: Time (advanced by Engine.Tick), Screen (a fixed logical size),
// SystemInfo and Input (no device: no keys, no touches).
using System;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		static float unscaledTime;
		public static int frameCount { get; private set; }
		public static float timeScale { get; set; } = 1f;

		/// <summary>Real time since start, and never less than the frames' time (so fast-driven frames see it pass).</summary>
		public static float realtimeSinceStartup
		{
			get { return Math.Max((float)Engine.s_clock.Elapsed.TotalSeconds, unscaledTime); }
		}

		internal static void Advance(float delta)
		{
			frameCount++;
			unscaledTime += delta;
			deltaTime = delta * timeScale;
			time += deltaTime;
		}

		internal static void Reset()
		{
			time = 0f;
			deltaTime = 0f;
			unscaledTime = 0f;
			frameCount = 0;
			timeScale = 1f;
			Engine.s_clock.Restart();
		}
	}

	public static class Screen
	{
		public static int width
		{
			get { return 1280; }
		}

		public static int height
		{
			get { return 720; }
		}
	}

	public static class SystemInfo
	{
		static string s_deviceId;

		public static string deviceUniqueIdentifier
		{
			get
			{
				if (s_deviceId == null)
				{
					s_deviceId = Guid.NewGuid().ToString("N");
				}
				return s_deviceId;
			}
		}

		public static string deviceModel
		{
			get { return "Stand-in device"; }
		}

		public static string operatingSystem
		{
			get { return Environment.OSVersion.ToString(); }
		}
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27,
	}

	public static class Input
	{
		public static int touchCount
		{
			get { return 0; }
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return false;
		}
	}
}

// Stands in for Unity's UnityEngine API: Debug (to the console and to Application.RegisterLogCallback), LogType,
// and Application (data paths under the host's data directory, targetFrameRate, LoadLevel, Quit).
using System;

namespace UnityEngine
{
	public enum LogType
	{
		Error = 0,
		Assert = 1,
		Warning = 2,
		Log = 3,
		Exception = 4,
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Write(LogType.Log, message, null);
		}

		/// <summary>
		/// The context object is dropped in this stub; Unity uses it to highlight that object in
		/// the editor when the log entry is selected.
		/// </summary>
		public static void Log(object message, Object context)
		{
			Write(LogType.Log, message, null);
		}

		public static void LogWarning(object message)
		{
			Write(LogType.Warning, message, null);
		}

		public static void LogWarning(object message, Object context)
		{
			Write(LogType.Warning, message, null);
		}

		public static void LogError(object message)
		{
			Write(LogType.Error, message, null);
		}

		public static void LogError(object message, Object context)
		{
			Write(LogType.Error, message, null);
		}

		public static void LogException(Exception exception)
		{
			Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace);
		}

		static void Write(LogType type, object message, string stackTrace)
		{
			string text = message != null ? message.ToString() : "Null";
			if (type == LogType.Log)
			{
				Console.WriteLine(text);
			}
			else
			{
				Console.WriteLine(type + ": " + text + (stackTrace != null ? Environment.NewLine + stackTrace : string.Empty));
			}
			Application.RaiseLog(text, stackTrace ?? string.Empty, type);
		}
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		static LogCallback s_logCallback;
		static bool s_inCallback;

		public static int targetFrameRate { get; set; } = -1;


		/// <summary>
		/// Unlike Unity's platform locations, each of these paths is a folder under
		/// Engine.DataDirectory, created when it is first read.
		/// </summary>
		public static string persistentDataPath
		{
			get { return Engine.DataFolder("persistent").Replace('\\', '/'); }
		}

		public static string streamingAssetsPath
		{
			get { return Engine.DataFolder("StreamingAssets").Replace('\\', '/'); }
		}

		public static string dataPath
		{
			get { return Engine.DataFolder("Data").Replace('\\', '/'); }
		}

		public static string temporaryCachePath
		{
			get { return Engine.DataFolder("Cache").Replace('\\', '/'); }
		}

		public static void RegisterLogCallback(LogCallback handler)
		{
			s_logCallback = handler;
		}

		/// <summary>Objects not kept by DontDestroyOnLoad are destroyed at the end of this frame; the level adds nothing.</summary>
		public static void LoadLevel(string name)
		{
			Engine.LoadLevel(name);
		}

		/// <summary>Sets the flag the host reads (Engine.IsQuitting).</summary>
		public static void Quit()
		{
			Engine.RequestQuit();
		}

		internal static void RaiseLog(string condition, string stackTrace, LogType type)
		{
			LogCallback callback = s_logCallback;
			if (callback == null || s_inCallback)
			{
				return;
			}
			s_inCallback = true;
			try
			{
				callback(condition, stackTrace, type);
			}
			catch (Exception e)
			{
				Console.WriteLine("Exception in log callback: " + e);
			}
			finally
			{
				s_inCallback = false;
			}
		}

		internal static void ResetState()
		{
			s_logCallback = null;
			targetFrameRate = -1;
		}
	}
}

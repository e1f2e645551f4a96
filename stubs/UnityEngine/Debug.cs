// Stand-in for the Unity engine: Debug, the log (printed to the console; errors are also kept
// in EngineLoop.LoggedErrors). Drawing calls draw nothing.
using System;

namespace UnityEngine
{
	public class UnityException : Exception
	{
		public UnityException() { }
		public UnityException(string message) : base(message) { }
		public UnityException(string message, Exception innerException) : base(message, innerException) { }
	}

	public sealed class Debug
	{
		/// <summary>
		/// This is always true in this stub; the engine gives false in a player build that is not a
		/// development build.
		/// </summary>
		public static bool isDebugBuild { get { return true; } }

		public static void Log(object message) { Console.WriteLine(message); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
			EngineLoop.LoggedErrors.Add(message == null ? "null" : message.ToString());
		}
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
		public static void LogException(Exception exception)
		{
			Console.WriteLine("Exception: " + exception);
			EngineLoop.LoggedErrors.Add(exception.ToString());
		}
		public static void LogException(Exception exception, Object context) { LogException(exception); }

		/// <summary>
		/// These drawing calls and Break do nothing in this stub; the engine draws the lines in the
		/// Scene view, and Break pauses the Editor.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
		public static void Break() { }
	}
}

// Stand-in for the Unity engine's Debug: Log / LogWarning / LogError / LogException and their
// Format forms write to the console with a "[Log] " / "[Warning] " / "[Error] " / "[Exception] "
// prefix and raise Application.logMessageReceived. Debug.unityLogger.logEnabled turns the console
// output off.
using System;

namespace UnityEngine
{
	public enum LogType
	{
		Error = 0,
		Assert = 1,
		Warning = 2,
		Log = 3,
		Exception = 4
	}

	public class Logger
	{
		public bool logEnabled { get; set; }

		public LogType filterLogType { get; set; }

		internal Logger()
		{
			logEnabled = true;
			filterLogType = LogType.Log;
		}
	}

	public sealed class Debug
	{
		static readonly Logger s_Logger = new Logger();
		static readonly object s_Lock = new object();

		public static Logger unityLogger { get { return s_Logger; } }

		public static bool isDebugBuild { get { return true; } }

		internal static void Write(LogType type, string message, string stackTrace)
		{
			string prefix;
			switch (type)
			{
				case LogType.Warning: prefix = "[Warning] "; break;
				case LogType.Error: prefix = "[Error] "; break;
				case LogType.Assert: prefix = "[Assert] "; break;
				case LogType.Exception: prefix = "[Exception] "; break;
				default: prefix = "[Log] "; break;
			}
			bool show = s_Logger.logEnabled && (type == LogType.Exception || (int)type <= (int)s_Logger.filterLogType);
			if (show)
			{
				lock (s_Lock)
				{
					Console.WriteLine(prefix + message);
				}
			}
			Application.RaiseLog(message, stackTrace ?? string.Empty, type);
		}

		static string Text(object message)
		{
			return message == null ? "Null" : message.ToString();
		}

		public static void Log(object message) { Write(LogType.Log, Text(message), null); }

		public static void Log(object message, Object context) { Write(LogType.Log, Text(message), null); }

		public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args), null); }

		public static void LogFormat(Object context, string format, params object[] args) { Write(LogType.Log, string.Format(format, args), null); }

		public static void LogWarning(object message) { Write(LogType.Warning, Text(message), null); }

		public static void LogWarning(object message, Object context) { Write(LogType.Warning, Text(message), null); }

		public static void LogWarningFormat(string format, params object[] args) { Write(LogType.Warning, string.Format(format, args), null); }

		public static void LogWarningFormat(Object context, string format, params object[] args) { Write(LogType.Warning, string.Format(format, args), null); }

		public static void LogError(object message) { Write(LogType.Error, Text(message), null); }

		public static void LogError(object message, Object context) { Write(LogType.Error, Text(message), null); }

		public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args), null); }

		public static void LogErrorFormat(Object context, string format, params object[] args) { Write(LogType.Error, string.Format(format, args), null); }

		public static void LogException(Exception exception)
		{
			Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message + Environment.NewLine + exception.StackTrace, exception.StackTrace);
		}

		public static void LogException(Exception exception, Object context) { LogException(exception); }

		public static void LogAssertion(object message) { Write(LogType.Assert, Text(message), null); }

		public static void Assert(bool condition)
		{
			if (!condition) Write(LogType.Assert, "Assertion failed", null);
		}

		public static void Assert(bool condition, object message)
		{
			if (!condition) Write(LogType.Assert, Text(message), null);
		}

		public static void DrawLine(Vector3 start, Vector3 end) { }

		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }

		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }

		public static void DrawRay(Vector3 start, Vector3 dir) { }

		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }

		public static void Break() { }
	}
}

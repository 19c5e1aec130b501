// Stand-in for the Unity engine's Debug: Log / LogWarning / LogError / LogException write to the
// console with a "[Log] " / "[Warning] " / "[Error] " / "[Exception] " prefix and raise
// Application.logMessageReceived.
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
					// Output goes to the process console with a type prefix, not to Unity's
					// Console window or player log.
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

		public static void LogWarning(object message) { Write(LogType.Warning, Text(message), null); }

		public static void LogError(object message) { Write(LogType.Error, Text(message), null); }

		public static void LogException(Exception exception)
		{
			Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message + Environment.NewLine + exception.StackTrace, exception.StackTrace);
		}
	}
}

// Stand-in for the Unity engine's Application, Screen and SystemInfo: a desktop player
// (RuntimePlatform.WindowsPlayer, not the editor), paths under Engine.DataPath, Quit() sets
// Engine.QuitRequested, LoadLevel / LoadLevelAsync go through SceneManager, log messages are
// raised on logMessageReceived. Screen and device values are fixed desktop ones.
using System;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0,
		WindowsPlayer = 2,
		WindowsEditor = 7,
		Android = 11
	}

	public enum SystemLanguage
	{
		Afrikaans = 0, Arabic = 1, Basque = 2, Belarusian = 3, Bulgarian = 4, Catalan = 5, Chinese = 6,
		Czech = 7, Danish = 8, Dutch = 9, English = 10, Estonian = 11, Faroese = 12, Finnish = 13,
		French = 14, German = 15, Greek = 16, Hebrew = 17, Icelandic = 19, Indonesian = 20,
		Italian = 21, Japanese = 22, Korean = 23, Latvian = 24, Lithuanian = 25, Norwegian = 26,
		Polish = 27, Portuguese = 28, Romanian = 29, Russian = 30, SerboCroatian = 31, Slovak = 32,
		Slovenian = 33, Spanish = 34, Swedish = 35, Thai = 36, Turkish = 37, Ukrainian = 38,
		Vietnamese = 39, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42,
		Hungarian = 18
	}

	public sealed class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		public static event LogCallback logMessageReceived;

		public static event LogCallback logMessageReceivedThreaded;

		internal static void RaiseLog(string condition, string stackTrace, LogType type)
		{
			// Both events fire on the caller's thread, logMessageReceived first; Unity raises
			// logMessageReceived only on the main thread and leaves other threads to
			// logMessageReceivedThreaded.
			LogCallback main = logMessageReceived;
			if (main != null) main(condition, stackTrace, type);
			LogCallback threaded = logMessageReceivedThreaded;
			if (threaded != null) threaded(condition, stackTrace, type);
		}

		public static RuntimePlatform platform { get { return RuntimePlatform.WindowsPlayer; } }

		public static string identifier { get { return Engine.Identifier; } }

		public static SystemLanguage systemLanguage { get { return Engine.Language; } }

		public static int targetFrameRate { get; set; }

		public static bool runInBackground { get; set; }

		public static string dataPath { get { return Engine.DataPath.TrimEnd('/', '\\'); } }

		public static string persistentDataPath
		{
			get
			{
				string path = Path.Combine(dataPath, "PersistentData");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static void Quit()
		{
			Engine.QuitRequested = true;
		}

		[Obsolete("Use SceneManager.LoadScene")]
		public static void LoadLevel(string name)
		{
			SceneManager.LoadScene(name);
		}

		[Obsolete("Use SceneManager.LoadSceneAsync")]
		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			return SceneManager.LoadSceneAsync(levelName);
		}
	}

	public sealed class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public sealed class Screen
	{
		static int s_Width = 1280;
		static int s_Height = 720;

		public static int width { get { return s_Width; } }

		public static int height { get { return s_Height; } }

		public static int sleepTimeout { get; set; }
	}

	public sealed class SystemInfo
	{
		static string s_DeviceId;

		// A stable id for this machine, as Unity's is.
		public static string deviceUniqueIdentifier
		{
			get
			{
				if (s_DeviceId == null)
				{
					using (System.Security.Cryptography.SHA1 sha = System.Security.Cryptography.SHA1.Create())
					{
						// The id is a hash of the machine name and the user name, so each user
						// account on one machine gets its own id and renaming the machine changes
						// it; Unity derives its Windows id from the hardware.
						byte[] hash = sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
						s_DeviceId = BitConverter.ToString(hash).Replace("-", string.Empty).ToLowerInvariant();
					}
				}
				return s_DeviceId;
			}
		}

		public static string deviceName { get { return Environment.MachineName; } }

		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }

		public static int systemMemorySize { get { return 8192; } }
	}
}

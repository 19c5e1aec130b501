// Stand-in for the Unity engine's PlayerPrefs: the keys live in memory, loaded on first use from
// <Application.persistentDataPath>/PlayerPrefs.txt and written back there on every change. One
// line a key: type (i/f/s), key and value, tab-separated, with \t \n \\ escaped.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class PlayerPrefs
	{
		static Dictionary<string, object> s_Values;
		static readonly object s_Lock = new object();

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		internal static void ClearCache()
		{
			lock (s_Lock) s_Values = null;
		}

		static Dictionary<string, object> Values
		{
			get
			{
				if (s_Values == null)
				{
					s_Values = new Dictionary<string, object>();
					string file = FilePath;
					if (File.Exists(file))
					{
						foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
						{
							string[] parts = line.Split('\t');
							if (parts.Length != 3) continue;
							string key = Unescape(parts[1]);
							string value = Unescape(parts[2]);
							if (parts[0] == "i") s_Values[key] = int.Parse(value, CultureInfo.InvariantCulture);
							else if (parts[0] == "f") s_Values[key] = float.Parse(value, CultureInfo.InvariantCulture);
							else s_Values[key] = value;
						}
					}
				}
				return s_Values;
			}
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					char n = s[++i];
					sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
				}
				else
				{
					sb.Append(c);
				}
			}
			return sb.ToString();
		}

		static void Set(string key, object value)
		{
			if (key == null) throw new ArgumentNullException("key");
			lock (s_Lock)
			{
				Values[key] = value;
				// Every change rewrites the whole file at once in this stub, while Unity keeps
				// changes in memory until Save or quit.
				Write();
			}
		}

		static T Get<T>(string key, T defaultValue)
		{
			if (key == null) return defaultValue;
			lock (s_Lock)
			{
				object v;
				if (Values.TryGetValue(key, out v) && v is T) return (T)v;
				return defaultValue;
			}
		}

		static void Write()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> pair in Values)
			{
				string type = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
				string value = pair.Value is float
					? ((float)pair.Value).ToString("R", CultureInfo.InvariantCulture)
					: Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
				sb.Append(type).Append('\t').Append(Escape(pair.Key)).Append('\t').Append(Escape(value)).Append('\n');
			}
			File.WriteAllText(FilePath, sb.ToString(), new UTF8Encoding(false));
		}

		public static void SetInt(string key, int value) { Set(key, value); }

		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }

		public static int GetInt(string key) { return Get(key, 0); }

		public static void SetString(string key, string value) { Set(key, value ?? string.Empty); }

		public static string GetString(string key) { return Get(key, string.Empty); }

		public static bool HasKey(string key)
		{
			if (key == null) return false;
			lock (s_Lock) return Values.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			if (key == null) return;
			lock (s_Lock)
			{
				if (Values.Remove(key)) Write();
			}
		}
	}
}

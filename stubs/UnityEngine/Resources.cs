// Stand-in for the Unity engine's Resources, TextAsset, ResourceRequest and AssetBundle.
// Resources.Load(path) reads <Engine.DataPath>/Resources/<path>.<ext>: .txt/.bytes/.json/.xml/
// .csv/.html/.htm/.yaml/.fnt give a TextAsset, .png/.jpg/.jpeg a Texture2D, .mp3/.ogg/.wav an
// AudioClip. An asset with no file (prefab, texture, atlas, clip...: the project has none) is a
// blank placeholder: a prefab is an out-of-scene placeholder GameObject named after the path's last
// part carrying the project's MonoBehaviour of that name, or of the name Engine.PrefabScripts gives
// for the path (see Placeholders.cs); a component type
// gives that component on such a prefab; other asset types a blank object of the type. A missing
// TextAsset is null. Load without a type guesses the kind from the folders of the path (under
// Prefabs/: a prefab; music / sound / audio: AudioClip; texture / icon / image: Texture2D;
// otherwise a prefab). The same path
// and type give the same asset until UnloadAsset.
// An AssetBundle file is read as a bundle whose main asset is a TextAsset holding the file's
// bytes; its other assets are placeholders as above.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		byte[] m_Bytes;
		string m_Text;

		public TextAsset() : this(string.Empty) { }

		public TextAsset(string text)
		{
			m_Text = text ?? string.Empty;
		}

		internal TextAsset(byte[] bytes, string name)
		{
			m_Bytes = bytes;
			this.name = name;
		}

		public string text
		{
			get
			{
				if (m_Text == null)
				{
					using (StreamReader reader = new StreamReader(new MemoryStream(m_Bytes), System.Text.Encoding.UTF8, true))
						m_Text = reader.ReadToEnd();
				}
				return m_Text;
			}
		}

		public byte[] bytes
		{
			get
			{
				if (m_Bytes == null) m_Bytes = System.Text.Encoding.UTF8.GetBytes(m_Text);
				return m_Bytes;
			}
		}

		public override string ToString() { return text; }
	}

	public class ResourceRequest : AsyncOperation
	{
		internal Object m_Asset;

		public Object asset { get { return m_Asset; } }
	}

	public sealed class Resources
	{
		static readonly string[] s_TextExtensions = { ".txt", ".bytes", ".json", ".xml", ".csv", ".html", ".htm", ".yaml", ".fnt" };
		static readonly string[] s_ImageExtensions = { ".png", ".jpg", ".jpeg" };
		static readonly string[] s_AudioExtensions = { ".mp3", ".ogg", ".wav" };

		static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

		internal static void ClearCache()
		{
			s_Cache.Clear();
		}

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (string.IsNullOrEmpty(path)) return null;
			if (systemTypeInstance == null) systemTypeInstance = typeof(Object);
			path = path.Replace('\\', '/').TrimStart('/');
			string file = FindFile(path);
			if (file != null)
				return Cached(path + "|file", systemTypeInstance, () => FromFile(file, LastPart(path)));
			Type kind = systemTypeInstance == typeof(Object) ? GuessKind(path) : systemTypeInstance;
			if (kind == typeof(GameObject) || typeof(Component).IsAssignableFrom(kind))
			{
				// One prefab for the path; a component type gives that component on it.
				GameObject prefab = Cached(path + "|prefab", typeof(GameObject), () => NewPrefab(path)) as GameObject;
				if (kind == typeof(GameObject)) return prefab;
				return prefab.GetOrAddComponent(kind);
			}
			if (kind == typeof(Texture)) kind = typeof(Texture2D);
			return Cached(path + "|" + kind.FullName, systemTypeInstance, () => Placeholder(path, kind));
		}

		static Object Cached(string key, Type type, Func<Object> make)
		{
			Object asset;
			if (!s_Cache.TryGetValue(key, out asset) || asset.m_Destroyed)
			{
				asset = make();
				if ((object)asset == null) return null;
				s_Cache[key] = asset;
			}
			return type.IsInstanceOfType(asset) ? asset : null;
		}

		static Object FromFile(string file, string name)
		{
			string ext = Path.GetExtension(file).ToLowerInvariant();
			if (Array.IndexOf(s_TextExtensions, ext) >= 0)
				return new TextAsset(File.ReadAllBytes(file), name);
			if (Array.IndexOf(s_ImageExtensions, ext) >= 0)
			{
				Texture2D tex = new Texture2D(2, 2);
				tex.LoadImage(File.ReadAllBytes(file));
				tex.name = name;
				return tex;
			}
			AudioClip clip = new AudioClip();
			clip.name = name;
			return clip;
		}

		// A blank asset standing for one the project doesn't have.
		internal static Object Placeholder(string path, Type type)
		{
			string name = LastPart(path);
			if (type == typeof(Object)) type = GuessKind(path);
			if (type == typeof(TextAsset)) return null;
			if (type == typeof(GameObject))
				return NewPrefab(path);
			if (typeof(Component).IsAssignableFrom(type))
			{
				GameObject prefab = NewPrefab(path);
				return prefab.GetOrAddComponent(type);
			}
			if (type == typeof(Texture)) type = typeof(Texture2D);
			if (typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract)
			{
				ScriptableObject so = ScriptableObject.CreateInstance(type);
				so.name = name;
				return so;
			}
			if (!typeof(Object).IsAssignableFrom(type) || type.IsAbstract) return null;
			Object blank;
			try
			{
				blank = (Object)Activator.CreateInstance(type, true);
			}
			catch (Exception)
			{
				return null;
			}
			blank.name = name;
			return blank;
		}

		static Type GuessKind(string path)
		{
			int slash = path.LastIndexOf('/');
			string folders = slash < 0 ? string.Empty : path.Substring(0, slash).ToLowerInvariant();
			// Under Prefabs/ everything is a prefab (Prefabs/MusicVolumeControl/..., Prefabs/HeadImageUI/...).
			if (folders == "prefabs" || folders.StartsWith("prefabs/"))
				return typeof(GameObject);
			if (folders.Contains("music") || folders.Contains("sound") || folders.Contains("audio"))
				return typeof(AudioClip);
			if (folders.Contains("texture") || folders.Contains("icon") || folders.Contains("image"))
				return typeof(Texture2D);
			return typeof(GameObject);
		}

		static string FindFile(string path)
		{
			string root = Path.Combine(Application.dataPath, "Resources");
			string basePath = Path.Combine(root, path.Replace('/', Path.DirectorySeparatorChar));
			foreach (string[] group in new string[][] { s_TextExtensions, s_ImageExtensions, s_AudioExtensions })
			{
				foreach (string ext in group)
				{
					if (File.Exists(basePath + ext)) return basePath + ext;
				}
			}
			return null;
		}

		// A placeholder prefab for path, with the content the host says it holds (Engine.PrefabSetups).
		static GameObject NewPrefab(string path)
		{
			GameObject prefab = Placeholders.NewObject(LastPart(path), true, ScriptFor(path));
			Action<GameObject> setup;
			if (Engine.PrefabSetups.TryGetValue(path, out setup)) setup(prefab);
			return prefab;
		}

		// The script the host says the prefab at path carries (Engine.PrefabScripts), or null.
		static string ScriptFor(string path)
		{
			string script;
			return Engine.PrefabScripts.TryGetValue(path, out script) ? script : null;
		}

		static string LastPart(string path)
		{
			int slash = path.LastIndexOf('/');
			return slash < 0 ? path : path.Substring(slash + 1);
		}

		public static ResourceRequest LoadAsync(string path)
		{
			return LoadAsync(path, typeof(Object));
		}

		public static ResourceRequest LoadAsync(string path, Type type)
		{
			ResourceRequest request = new ResourceRequest();
			request.m_Asset = Load(path, type);
			request.Complete();
			return request;
		}

		public static void UnloadAsset(Object assetToUnload)
		{
			List<string> keys = new List<string>();
			foreach (KeyValuePair<string, Object> pair in s_Cache)
			{
				if (ReferenceEquals(pair.Value, assetToUnload)) keys.Add(pair.Key);
			}
			foreach (string k in keys) s_Cache.Remove(k);
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation op = new AsyncOperation();
			op.Complete();
			return op;
		}
	}

	public class AssetBundleCreateRequest : AsyncOperation
	{
		internal AssetBundle m_Bundle;

		public AssetBundle assetBundle { get { return m_Bundle; } }
	}

	public sealed class AssetBundle : Object
	{
		TextAsset m_Main;

		internal AssetBundle(byte[] bytes, string name)
		{
			this.name = name;
			m_Main = new TextAsset(bytes, name);
		}

		public Object mainAsset { get { return m_Main; } }

		public static AssetBundle LoadFromFile(string path)
		{
			if (!File.Exists(path)) return null;
			return new AssetBundle(File.ReadAllBytes(path), Path.GetFileNameWithoutExtension(path));
		}

		public static AssetBundleCreateRequest LoadFromFileAsync(string path)
		{
			AssetBundleCreateRequest request = new AssetBundleCreateRequest();
			request.m_Bundle = LoadFromFile(path);
			request.Complete();
			return request;
		}

		public Object LoadAsset(string name)
		{
			return LoadAsset(name, typeof(Object));
		}

		public Object LoadAsset(string name, Type type)
		{
			if (m_Destroyed || string.IsNullOrEmpty(name)) return null;
			if (type == null) type = typeof(Object);
			string n = name.Replace('\\', '/');
			int dot = n.LastIndexOf('.');
			if (dot > n.LastIndexOf('/')) n = n.Substring(0, dot);
			if (type.IsInstanceOfType(m_Main) && (n == this.name || n.EndsWith("/" + this.name)))
				return m_Main;
			return Resources.Placeholder(n, type);
		}

		public void Unload(bool unloadAllLoadedObjects)
		{
			m_Destroyed = true;
		}
	}
}

// Stand-in for the Unity engine's asset types: Texture / Texture2D (size and the image bytes they
// were loaded from; no pixels are decoded beyond the PNG/JPEG header), AudioClip, Material, Shader
// and ScriptableObject. They hold their values; nothing is rendered or played.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextureFormat
	{
		RGBA32 = 4
	}

	public class Texture : Object
	{
		internal int m_Width;
		internal int m_Height;

		public virtual int width { get { return m_Width; } set { m_Width = value; } }

		public virtual int height { get { return m_Height; } set { m_Height = value; } }
	}

	public sealed class Texture2D : Texture
	{
		byte[] m_Image;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
		{
			m_Width = width;
			m_Height = height;
			format = textureFormat;
		}

		internal Texture2D() : this(4, 4) { }

		public TextureFormat format { get; private set; }

		// Keeps the bytes and reads the image size from a PNG or JPEG header.
		public bool LoadImage(byte[] data)
		{
			return LoadImage(data, false);
		}

		public bool LoadImage(byte[] data, bool markNonReadable)
		{
			if (data == null || data.Length == 0) return false;
			int w, h;
			if (!ReadSize(data, out w, out h))
			{
				// Unity shows an 8x8 error texture for data it can't read.
				m_Width = 8;
				m_Height = 8;
				m_Image = null;
				return false;
			}
			m_Width = w;
			m_Height = h;
			m_Image = (byte[])data.Clone();
			return true;
		}

		public byte[] EncodeToPNG()
		{
			// This gives back the very bytes LoadImage kept, so an image loaded from a JPEG comes
			// back as JPEG, and a texture built only from a size gives an empty array; Unity
			// encodes the texture's pixels as a new PNG.
			return m_Image == null ? new byte[0] : (byte[])m_Image.Clone();
		}

		static bool ReadSize(byte[] d, out int w, out int h)
		{
			w = h = 0;
			if (d.Length >= 24 && d[0] == 0x89 && d[1] == 0x50 && d[2] == 0x4E && d[3] == 0x47)
			{
				w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
				h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
				return true;
			}
			if (d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8)
			{
				int i = 2;
				while (i + 9 < d.Length)
				{
					if (d[i] != 0xFF)
					{
						i++;
						continue;
					}
					byte marker = d[i + 1];
					int len = (d[i + 2] << 8) | d[i + 3];
					if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
					{
						h = (d[i + 5] << 8) | d[i + 6];
						w = (d[i + 7] << 8) | d[i + 8];
						return true;
					}
					i += 2 + len;
				}
			}
			return false;
		}
	}

	public sealed class AudioClip : Object
	{
	}

	public sealed class Shader : Object
	{
		public static Shader Find(string name)
		{
			// Every name gives a new Shader, even a name no shader has; Unity's Shader.Find gives
			// null when it finds no shader of that name.
			Shader s = new Shader();
			s.name = name;
			return s;
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> m_Properties = new Dictionary<string, object>();

		public Material(Shader shader)
		{
			this.shader = shader;
		}

		public Material(Material source)
		{
			if ((object)source == null) return;
			shader = source.shader;
			renderQueue = source.renderQueue;
			foreach (KeyValuePair<string, object> pair in source.m_Properties)
				m_Properties[pair.Key] = pair.Value;
			name = source.name;
		}

		internal Material() { }

		public Shader shader { get; set; }

		public int renderQueue { get; set; }

		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public Texture mainTexture
		{
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}

		T Get<T>(string name, T fallback)
		{
			object v;
			return m_Properties.TryGetValue(name, out v) && v is T ? (T)v : fallback;
		}

		public void SetColor(string name, Color value) { m_Properties[name] = value; }

		public Color GetColor(string name) { return Get(name, Color.white); }

		public void SetTexture(string name, Texture value) { m_Properties[name] = value; }

		public Texture GetTexture(string name) { return Get<Texture>(name, null); }
	}

	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(Type type)
		{
			ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
			Messages.CallOn(so, "Awake");
			Messages.CallOn(so, "OnEnable");
			return so;
		}
	}
}

namespace UnityEngine
{
	// Stand-in for Unity's AudioType: the encodings an AudioClip can be read from.
	public enum AudioType
	{
		UNKNOWN = 0,
		MPEG = 13
	}
}

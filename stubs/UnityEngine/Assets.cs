// Stand-in for the Unity engine's asset types: Texture / Texture2D (size and the image bytes they
// were loaded from; no pixels are decoded beyond the PNG/JPEG header), AudioClip, Material, Shader,
// Font, Sprite, Mesh and ScriptableObject. They hold their values; nothing is rendered or played.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextureFormat
	{
		Alpha8 = 1,
		ARGB4444 = 2,
		RGB24 = 3,
		RGBA32 = 4,
		ARGB32 = 5,
		RGB565 = 7,
		DXT1 = 10,
		DXT5 = 12,
		BGRA32 = 14,
		ETC_RGB4 = 34,
		ETC2_RGBA8 = 47
	}

	public enum FilterMode
	{
		Point = 0,
		Bilinear = 1,
		Trilinear = 2
	}

	public enum TextureWrapMode
	{
		Repeat = 0,
		Clamp = 1
	}

	public class Texture : Object
	{
		internal int m_Width;
		internal int m_Height;

		public virtual int width { get { return m_Width; } set { m_Width = value; } }

		public virtual int height { get { return m_Height; } set { m_Height = value; } }

		public FilterMode filterMode { get; set; }

		public TextureWrapMode wrapMode { get; set; }

		public int anisoLevel { get; set; }

		public float mipMapBias { get; set; }
	}

	public sealed class Texture2D : Texture
	{
		byte[] m_Image;
		Color[] m_Pixels;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
		{
			m_Width = width;
			m_Height = height;
			format = textureFormat;
		}

		internal Texture2D() : this(4, 4) { }

		public TextureFormat format { get; private set; }

		public static Texture2D whiteTexture { get { return new Texture2D(4, 4); } }

		public static Texture2D blackTexture { get { return new Texture2D(4, 4); } }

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
			m_Pixels = null;
			return true;
		}

		public bool LoadRawTextureData(byte[] data)
		{
			m_Image = data;
			return true;
		}

		public byte[] EncodeToPNG()
		{
			return m_Image == null ? new byte[0] : (byte[])m_Image.Clone();
		}

		public byte[] EncodeToJPG()
		{
			return EncodeToPNG();
		}

		public byte[] EncodeToJPG(int quality)
		{
			return EncodeToPNG();
		}

		public byte[] GetRawTextureData()
		{
			return EncodeToPNG();
		}

		public void Apply() { }

		public void Apply(bool updateMipmaps) { }

		public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }

		public bool Resize(int width, int height)
		{
			m_Width = width;
			m_Height = height;
			m_Pixels = null;
			return true;
		}

		Color[] Pixels()
		{
			if (m_Pixels == null)
			{
				m_Pixels = new Color[Math.Max(0, m_Width * m_Height)];
				for (int i = 0; i < m_Pixels.Length; i++) m_Pixels[i] = Color.white;
			}
			return m_Pixels;
		}

		public Color GetPixel(int x, int y)
		{
			Color[] p = Pixels();
			if (p.Length == 0) return Color.clear;
			x = Mathf.Clamp(x, 0, m_Width - 1);
			y = Mathf.Clamp(y, 0, m_Height - 1);
			return p[y * m_Width + x];
		}

		public void SetPixel(int x, int y, Color color)
		{
			Color[] p = Pixels();
			if (x < 0 || y < 0 || x >= m_Width || y >= m_Height) return;
			p[y * m_Width + x] = color;
		}

		public Color[] GetPixels()
		{
			return (Color[])Pixels().Clone();
		}

		public void SetPixels(Color[] colors)
		{
			Color[] p = Pixels();
			Array.Copy(colors, p, Math.Min(colors.Length, p.Length));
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

	public sealed class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth)
		{
			m_Width = width;
			m_Height = height;
		}

		public static RenderTexture active { get; set; }

		public bool Create() { return true; }

		public void Release() { }
	}

	public sealed class AudioClip : Object
	{
		public float length { get; internal set; }

		public int samples { get; internal set; }

		public int channels { get; internal set; }

		public int frequency { get; internal set; }
	}

	public sealed class Shader : Object
	{
		public static Shader Find(string name)
		{
			Shader s = new Shader();
			s.name = name;
			return s;
		}

		public static int PropertyToID(string name)
		{
			return name == null ? 0 : name.GetHashCode();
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

		public Vector2 mainTextureOffset
		{
			get { return Get("_MainTex_ST_Offset", Vector2.zero); }
			set { m_Properties["_MainTex_ST_Offset"] = value; }
		}

		public Vector2 mainTextureScale
		{
			get { return Get("_MainTex_ST_Scale", Vector2.one); }
			set { m_Properties["_MainTex_ST_Scale"] = value; }
		}

		T Get<T>(string name, T fallback)
		{
			object v;
			return m_Properties.TryGetValue(name, out v) && v is T ? (T)v : fallback;
		}

		public bool HasProperty(string name) { return m_Properties.ContainsKey(name); }

		public void SetColor(string name, Color value) { m_Properties[name] = value; }

		public Color GetColor(string name) { return Get(name, Color.white); }

		public void SetFloat(string name, float value) { m_Properties[name] = value; }

		public float GetFloat(string name) { return Get(name, 0f); }

		public void SetInt(string name, int value) { m_Properties[name] = (float)value; }

		public int GetInt(string name) { return (int)Get(name, 0f); }

		public void SetVector(string name, Vector4 value) { m_Properties[name] = value; }

		public Vector4 GetVector(string name) { return Get(name, Vector4.zero); }

		public void SetTexture(string name, Texture value) { m_Properties[name] = value; }

		public Texture GetTexture(string name) { return Get<Texture>(name, null); }

		public void EnableKeyword(string keyword) { m_Properties["keyword:" + keyword] = true; }

		public void DisableKeyword(string keyword) { m_Properties.Remove("keyword:" + keyword); }

		public bool IsKeywordEnabled(string keyword) { return m_Properties.ContainsKey("keyword:" + keyword); }

		public void CopyPropertiesFromMaterial(Material mat)
		{
			foreach (KeyValuePair<string, object> pair in mat.m_Properties)
				m_Properties[pair.Key] = pair.Value;
		}
	}

	public enum FontStyle
	{
		Normal = 0,
		Bold = 1,
		Italic = 2,
		BoldAndItalic = 3
	}

	public sealed class Font : Object
	{
		public Font() { }

		public Font(string name) { this.name = name; }

		public Material material { get; set; }

		public int fontSize { get { return 16; } }

		public bool dynamic { get { return true; } }

		public void RequestCharactersInTexture(string characters) { }

		public void RequestCharactersInTexture(string characters, int size) { }

		public void RequestCharactersInTexture(string characters, int size, FontStyle style) { }
	}

	public sealed class Sprite : Object
	{
		public Texture2D texture { get; internal set; }

		public Rect rect { get; internal set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			Sprite s = new Sprite();
			s.texture = texture;
			s.rect = rect;
			return s;
		}
	}

	public sealed class Mesh : Object
	{
		public Vector3[] vertices { get; set; }

		public Vector2[] uv { get; set; }

		public Color[] colors { get; set; }

		public Color32[] colors32 { get; set; }

		public int[] triangles { get; set; }

		public Bounds bounds { get; set; }

		public void Clear() { vertices = null; uv = null; colors = null; colors32 = null; triangles = null; }

		public void RecalculateBounds() { }

		public void MarkDynamic() { }
	}

	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(string className)
		{
			Type t = Placeholders.FindType(className, typeof(ScriptableObject));
			return t == null ? null : CreateInstance(t);
		}

		public static ScriptableObject CreateInstance(Type type)
		{
			ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
			Messages.CallOn(so, "Awake");
			Messages.CallOn(so, "OnEnable");
			return so;
		}

		public static T CreateInstance<T>() where T : ScriptableObject
		{
			return (T)CreateInstance(typeof(T));
		}
	}
}

namespace UnityEngine
{
	// Stand-in for Unity's AudioType: the encodings an AudioClip can be read from.
	public enum AudioType
	{
		UNKNOWN = 0,
		ACC = 1,
		AIFF = 2,
		IT = 10,
		MOD = 12,
		MPEG = 13,
		OGGVORBIS = 14,
		S3M = 17,
		WAV = 20,
		XM = 21,
		XMA = 22,
		VAG = 23,
		AUDIOQUEUE = 24
	}
}

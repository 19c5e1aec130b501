// Stand-in for the Unity engine's WWW and WWWForm: file:// URLs (and plain paths) are read at
// once; http:// and https:// URLs are fetched for real with HttpClient on a background task (GET,
// or POST when there is form data / a body). isDone, text, bytes, error, texture (a Texture2D made
// from the bytes), assetBundle and Dispose as in Unity; a coroutine yielding a WWW waits for
// isDone. Other schemes (jar:...) end with an error, as on a desktop player.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient s_Client = new HttpClient();

		readonly string m_Url;
		readonly CancellationTokenSource m_Cancel = new CancellationTokenSource();
		volatile bool m_Done;
		byte[] m_Bytes;
		string m_Error;
		string m_Text;
		Texture2D m_Texture;
		bool m_TextureLoaded;
		AssetBundle m_Bundle;

		public WWW(string url) : this(url, null, null, false) { }

		public WWW(string url, WWWForm form) : this(url, form == null ? null : form.data, form == null ? null : form.headers, true) { }

		public WWW(string url, byte[] postData) : this(url, postData, null, true) { }

		public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url, postData, headers, true) { }

		WWW(string url, byte[] postData, Dictionary<string, string> headers, bool post)
		{
			m_Url = url ?? string.Empty;
			string lower = m_Url.ToLowerInvariant();
			if (lower.StartsWith("http://") || lower.StartsWith("https://"))
			{
				Task.Run(() => Fetch(postData, headers, post));
			}
			else if (lower.StartsWith("file://"))
			{
				ReadFile(FilePath(m_Url));
			}
			else if (lower.Contains("://") || lower.StartsWith("jar:"))
			{
				Finish(null, "unsupported URL");
			}
			else
			{
				ReadFile(m_Url);
			}
		}

		static string FilePath(string url)
		{
			string path = Uri.UnescapeDataString(url.Substring("file://".Length));
			// file:///C:/x -> C:/x on Windows; file:///tmp/x -> /tmp/x elsewhere.
			if (path.Length > 3 && path[0] == '/' && path[2] == ':') path = path.Substring(1);
			return path;
		}

		void ReadFile(string path)
		{
			try
			{
				Finish(File.ReadAllBytes(path), null);
			}
			catch (Exception e)
			{
				Finish(null, e is FileNotFoundException || e is DirectoryNotFoundException
					? "Couldn't open file " + path
					: e.Message);
			}
		}

		async Task Fetch(byte[] postData, Dictionary<string, string> headers, bool post)
		{
			try
			{
				using (HttpRequestMessage request = new HttpRequestMessage(post ? HttpMethod.Post : HttpMethod.Get, m_Url))
				{
					string contentType = "application/x-www-form-urlencoded";
					if (headers != null)
					{
						foreach (KeyValuePair<string, string> h in headers)
						{
							if (string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase)) contentType = h.Value;
							else request.Headers.TryAddWithoutValidation(h.Key, h.Value);
						}
					}
					if (post)
					{
						request.Content = new ByteArrayContent(postData ?? new byte[0]);
						request.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
					}
					using (HttpResponseMessage response = await s_Client.SendAsync(request, m_Cancel.Token).ConfigureAwait(false))
					{
						byte[] body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
						string error = response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase;
						Finish(body, error);
					}
				}
			}
			catch (OperationCanceledException)
			{
				Finish(null, "aborted");
			}
			catch (Exception e)
			{
				Finish(null, e.InnerException != null ? e.InnerException.Message : e.Message);
			}
		}

		void Finish(byte[] bytes, string error)
		{
			m_Bytes = bytes ?? new byte[0];
			m_Error = error;
			m_Done = true;
		}

		public override bool keepWaiting { get { return !m_Done; } }

		public bool isDone { get { return m_Done; } }

		/// <summary>
		/// Progress here jumps straight from 0 to 1, while Unity reports values in between during a
		/// download.
		/// </summary>
		public float progress { get { return m_Done ? 1f : 0f; } }

		public string error { get { return m_Done ? m_Error : null; } }

		public byte[] bytes { get { return m_Done ? m_Bytes : new byte[0]; } }

		public string text
		{
			get
			{
				if (!m_Done) return string.Empty;
				if (m_Text == null)
				{
					using (StreamReader reader = new StreamReader(new MemoryStream(m_Bytes), Encoding.UTF8, true))
						m_Text = reader.ReadToEnd();
				}
				return m_Text;
			}
		}

		public Texture2D texture
		{
			get
			{
				// The texture is cached and returned again once the download is done, while Unity
				// makes a new Texture2D on each read of texture.
				if ((object)m_Texture == null || (!m_TextureLoaded && m_Done))
				{
					m_Texture = new Texture2D(2, 2);
					m_TextureLoaded = m_Done;
					if (m_Done) m_Texture.LoadImage(m_Bytes);
				}
				return m_Texture;
			}
		}

		public AssetBundle assetBundle
		{
			get
			{
				if ((object)m_Bundle == null && m_Done && m_Error == null)
				{
					string name = Path.GetFileNameWithoutExtension(m_Url.Split('?')[0]);
					m_Bundle = new AssetBundle(m_Bytes, name);
				}
				return m_Bundle;
			}
		}

		public AudioClip GetAudioClip()
		{
			// The clip only gets a name taken from the URL, and the downloaded bytes are not used,
			// unlike Unity, which decodes the audio data into the clip.
			AudioClip clip = new AudioClip();
			clip.name = Path.GetFileNameWithoutExtension(m_Url.Split('?')[0]);
			return clip;
		}

		/// <summary>
		/// The 3D, streaming and audio type arguments are ignored here.
		/// </summary>
		public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType) { return GetAudioClip(); }

		public void Dispose()
		{
			if (!m_Done) m_Cancel.Cancel();
		}
	}

	public class WWWForm
	{
		readonly List<KeyValuePair<string, byte[]>> m_Fields = new List<KeyValuePair<string, byte[]>>();
		readonly List<string[]> m_Files = new List<string[]>();
		readonly List<byte[]> m_FileData = new List<byte[]>();
		readonly string m_Boundary = "----StandInFormBoundary" + Guid.NewGuid().ToString("N");

		public void AddField(string fieldName, string value)
		{
			AddField(fieldName, value, Encoding.UTF8);
		}

		public void AddField(string fieldName, string value, Encoding e)
		{
			m_Fields.Add(new KeyValuePair<string, byte[]>(fieldName, e.GetBytes(value ?? string.Empty)));
		}

		public Dictionary<string, string> headers
		{
			get
			{
				Dictionary<string, string> h = new Dictionary<string, string>();
				// Nothing in this stub fills m_Files, so headers and data are always
				// form-urlencoded. Unity's WWWForm switches to multipart once binary data is added
				// with AddBinaryData.
				h["Content-Type"] = m_Files.Count > 0
					? "multipart/form-data; boundary=\"" + m_Boundary + "\""
					: "application/x-www-form-urlencoded";
				return h;
			}
		}

		public byte[] data
		{
			get
			{
				MemoryStream ms = new MemoryStream();
				if (m_Files.Count == 0)
				{
					for (int i = 0; i < m_Fields.Count; i++)
					{
						if (i > 0) ms.WriteByte((byte)'&');
						Write(ms, Uri.EscapeDataString(m_Fields[i].Key) + "=" + Uri.EscapeDataString(Encoding.UTF8.GetString(m_Fields[i].Value)));
					}
					return ms.ToArray();
				}
				foreach (KeyValuePair<string, byte[]> f in m_Fields)
				{
					Write(ms, "--" + m_Boundary + "\r\nContent-Type: text/plain; charset=\"utf-8\"\r\nContent-disposition: form-data; name=\"" + f.Key + "\"\r\n\r\n");
					ms.Write(f.Value, 0, f.Value.Length);
					Write(ms, "\r\n");
				}
				for (int i = 0; i < m_Files.Count; i++)
				{
					Write(ms, "--" + m_Boundary + "\r\nContent-Type: " + m_Files[i][2] + "\r\nContent-disposition: form-data; name=\"" + m_Files[i][0] + "\"; filename=\"" + m_Files[i][1] + "\"\r\n\r\n");
					ms.Write(m_FileData[i], 0, m_FileData[i].Length);
					Write(ms, "\r\n");
				}
				Write(ms, "--" + m_Boundary + "--\r\n");
				return ms.ToArray();
			}
		}

		static void Write(MemoryStream ms, string s)
		{
			byte[] b = Encoding.UTF8.GetBytes(s);
			ms.Write(b, 0, b.Length);
		}
	}
}

// Stand-in for the Unity engine's built-in components that only matter on a device: Camera,
// colliders, renderers, ParticleSystem, AudioSource, TextMesh, Animation.
// They hold their values and render, play or collide nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public Camera()
		{
			fieldOfView = 60f;
			orthographicSize = 5f;
			nearClipPlane = 0.3f;
			farClipPlane = 1000f;
			cullingMask = -1;
			rect = new Rect(0f, 0f, 1f, 1f);
			// Aspect is fixed at creation; Unity follows the screen ratio until a script sets it.
			aspect = (float)Screen.width / Screen.height;
		}

		// The enabled camera tagged "MainCamera", as in Unity.
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.LiveGameObjects())
				{
					if (go.tag != "MainCamera") continue;
					Camera c = go.FindComponent(typeof(Camera)) as Camera;
					if ((object)c != null && c.m_Enabled) return c;
				}
				return null;
			}
		}

		public static Camera[] allCameras
		{
			get
			{
				List<Camera> list = new List<Camera>();
				foreach (GameObject go in Engine.LiveGameObjects())
				{
					Camera c = go.FindComponent(typeof(Camera)) as Camera;
					if ((object)c != null && c.m_Enabled) list.Add(c);
				}
				return list.ToArray();
			}
		}

		public float fieldOfView { get; set; }
		public float orthographicSize { get; set; }
		public float nearClipPlane { get; set; }
		public float farClipPlane { get; set; }
		public float aspect { get; set; }
		public int cullingMask { get; set; }
		public Rect rect { get; set; }

		public Rect pixelRect
		{
			get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); }
			set { rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); }
		}

		// Orthographic-style mapping: the view spans orthographicSize up and down from the camera.
		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			Rect p = pixelRect;
			return new Vector3((position.x - p.x) / p.width, (position.y - p.y) / p.height, position.z);
		}

		public Vector3 ViewportToScreenPoint(Vector3 position)
		{
			Rect p = pixelRect;
			return new Vector3(position.x * p.width + p.x, position.y * p.height + p.y, position.z);
		}

		/// <summary>
		/// fieldOfView is never read; Unity projects a perspective camera, its default, through it.
		/// </summary>
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float h = orthographicSize;
			float w = h * aspect;
			Vector3 local = new Vector3((position.x * 2f - 1f) * w, (position.y * 2f - 1f) * h, position.z);
			return transform.TransformPoint(local);
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = transform.InverseTransformPoint(position);
			float h = orthographicSize;
			float w = h * aspect;
			return new Vector3((local.x / w + 1f) / 2f, (local.y / h + 1f) / 2f, local.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(ScreenToViewportPoint(position));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			return ViewportToScreenPoint(WorldToViewportPoint(position));
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 origin = ScreenToWorldPoint(new Vector3(position.x, position.y, 0f));
			return new Ray(origin, transform.forward);
		}
	}

	public class Collider : Component
	{
		bool m_Enabled = true;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
	}

	public sealed class BoxCollider : Collider
	{
		public BoxCollider()
		{
			size = Vector3.one;
		}

		public Vector3 center { get; set; }

		public Vector3 size { get; set; }
	}

	public class Renderer : Component
	{
		bool m_Enabled = true;
		Material[] m_Materials = new Material[0];

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

		// Unity gives the renderer its own copy of the shared material on first access.
		public Material material
		{
			get
			{
				// Returns the stored first material, not Unity's per-renderer copy; only an empty
				// slot gets a new one.
				if (m_Materials.Length == 0 || (object)m_Materials[0] == null)
				{
					Material m = new Material((Shader)null);
					m.name = "Default-Material (Instance)";
					m_Materials = new Material[] { m };
				}
				return m_Materials[0];
			}
			set { m_Materials = new Material[] { value }; }
		}

		public Material[] materials
		{
			get { return (Material[])m_Materials.Clone(); }
			set { m_Materials = value ?? new Material[0]; }
		}
	}

	public sealed class MeshRenderer : Renderer
	{
	}

	public sealed class SkinnedMeshRenderer : Renderer
	{
	}

	public sealed class ParticleSystem : Component
	{
		public void Play() { Play(true); }

		/// <summary>
		/// Nothing is emitted: the call only reaches child systems, while Unity starts emission.
		/// </summary>
		public void Play(bool withChildren)
		{
			if (withChildren) ForChildren(p => p.Play(false));
		}

		public void Stop() { Stop(true); }

		public void Stop(bool withChildren)
		{
			if (withChildren) ForChildren(p => p.Stop(false));
		}

		public void Clear(bool withChildren) { }

		void ForChildren(Action<ParticleSystem> action)
		{
			foreach (ParticleSystem p in gameObject.GetComponentsInChildren<ParticleSystem>(true))
			{
				if ((object)p != this) action(p);
			}
		}
	}

	public sealed class AudioSource : Behaviour
	{
		bool m_Playing;

		public AudioSource()
		{
			volume = 1f;
			pitch = 1f;
		}

		public AudioClip clip { get; set; }
		public float volume { get; set; }
		public float pitch { get; set; }
		public bool loop { get; set; }
		public float time { get; set; }

		/// <summary>
		/// Stays true until Stop, as time never advances; in Unity a clip that does not loop ends
		/// on its own.
		/// </summary>
		public bool isPlaying { get { return m_Playing && (object)clip != null; } }

		public void Play() { m_Playing = true; time = 0f; }

		public void PlayOneShot(AudioClip clip) { }

		public void Stop() { m_Playing = false; }
	}

	public sealed class TextMesh : Component
	{
		public TextMesh()
		{
			text = string.Empty;
			color = Color.white;
			characterSize = 1f;
		}

		public string text { get; set; }
		public Color color { get; set; }
		public float characterSize { get; set; }
	}

	public sealed class Animation : Behaviour
	{
		string m_Playing;

		/// <summary>
		/// Always true, while Unity returns false when there is no clip to play.
		/// </summary>
		public bool Play() { m_Playing = string.Empty; return true; }

		public bool Play(string animation) { m_Playing = animation; return true; }
	}
}

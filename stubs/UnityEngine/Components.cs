// Stand-in for the Unity engine's built-in components that only matter on a device: Camera,
// colliders, renderers, ParticleSystem, AudioSource / AudioListener, TextMesh, Animation, Light.
// They hold their values and render, play or collide nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum CameraClearFlags
	{
		Skybox = 1,
		Color = 2,
		SolidColor = 2,
		Depth = 3,
		Nothing = 4
	}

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

		public static Camera current { get { return main; } }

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

		public static int allCamerasCount { get { return allCameras.Length; } }

		public float fieldOfView { get; set; }
		public float orthographicSize { get; set; }
		public bool orthographic { get; set; }
		public float nearClipPlane { get; set; }
		public float farClipPlane { get; set; }
		public float depth { get; set; }
		public float aspect { get; set; }
		public int cullingMask { get; set; }
		public int eventMask { get; set; }
		public Color backgroundColor { get; set; }
		public CameraClearFlags clearFlags { get; set; }
		public Rect rect { get; set; }
		public RenderTexture targetTexture { get; set; }
		public bool useOcclusionCulling { get; set; }

		public Rect pixelRect
		{
			get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); }
			set { rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); }
		}

		public int pixelWidth { get { return (int)pixelRect.width; } }
		public int pixelHeight { get { return (int)pixelRect.height; } }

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

		public Ray ViewportPointToRay(Vector3 position)
		{
			return new Ray(ViewportToWorldPoint(new Vector3(position.x, position.y, 0f)), transform.forward);
		}

		public void Render() { }
	}

	public class Collider : Component
	{
		bool m_Enabled = true;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

		public bool isTrigger { get; set; }

		public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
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

	public sealed class SphereCollider : Collider
	{
		public Vector3 center { get; set; }

		public float radius { get; set; }
	}

	public class Renderer : Component
	{
		bool m_Enabled = true;
		Material[] m_Materials = new Material[0];

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

		public bool isVisible { get { return m_Enabled && gameObject.activeInHierarchy; } }

		public int sortingOrder { get; set; }

		public string sortingLayerName { get; set; }

		public int sortingLayerID { get; set; }

		public bool receiveShadows { get; set; }

		public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

		// Unity gives the renderer its own copy of the shared material on first access.
		public Material material
		{
			get
			{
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

		public Material sharedMaterial
		{
			get { return m_Materials.Length == 0 ? null : m_Materials[0]; }
			set { m_Materials = new Material[] { value }; }
		}

		public Material[] materials
		{
			get { return (Material[])m_Materials.Clone(); }
			set { m_Materials = value ?? new Material[0]; }
		}

		public Material[] sharedMaterials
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
		public Mesh sharedMesh { get; set; }
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }

		public Color color { get; set; }
	}

	public sealed class MeshFilter : Component
	{
		public Mesh mesh { get; set; }

		public Mesh sharedMesh { get; set; }
	}

	public sealed class ParticleSystem : Component
	{
		bool m_Playing;
		bool m_Paused;

		public bool isPlaying { get { return m_Playing && !m_Paused; } }

		public bool isPaused { get { return m_Paused; } }

		public bool isStopped { get { return !m_Playing; } }

		public bool playOnAwake { get; set; }

		public bool loop { get; set; }

		public float duration { get; set; }

		public float time { get; set; }

		public float startDelay { get; set; }

		public float startLifetime { get; set; }

		public float startSpeed { get; set; }

		public float startSize { get; set; }

		public Color startColor { get; set; }

		public float playbackSpeed { get; set; }

		public int particleCount { get { return 0; } }

		public void Play() { Play(true); }

		public void Play(bool withChildren)
		{
			m_Playing = true;
			m_Paused = false;
			if (withChildren) ForChildren(p => p.Play(false));
		}

		public void Stop() { Stop(true); }

		public void Stop(bool withChildren)
		{
			m_Playing = false;
			m_Paused = false;
			if (withChildren) ForChildren(p => p.Stop(false));
		}

		public void Pause() { Pause(true); }

		public void Pause(bool withChildren)
		{
			m_Paused = true;
			if (withChildren) ForChildren(p => p.Pause(false));
		}

		public void Clear() { }

		public void Clear(bool withChildren) { }

		public void Simulate(float t) { time = t; }

		public void Emit(int count) { }

		public bool IsAlive() { return m_Playing; }

		public bool IsAlive(bool withChildren) { return m_Playing; }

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
		public bool mute { get; set; }
		public bool playOnAwake { get; set; }
		public float time { get; set; }
		public float priority { get; set; }
		public float spatialBlend { get; set; }

		public bool isPlaying { get { return m_Playing && (object)clip != null; } }

		public void Play() { m_Playing = true; time = 0f; }

		public void Play(ulong delay) { Play(); }

		public void PlayDelayed(float delay) { Play(); }

		public void PlayOneShot(AudioClip clip) { }

		public void PlayOneShot(AudioClip clip, float volumeScale) { }

		public void Stop() { m_Playing = false; }

		public void Pause() { m_Playing = false; }

		public void UnPause() { m_Playing = true; }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
	}

	public sealed class AudioListener : Behaviour
	{
		public static float volume { get; set; }

		public static bool pause { get; set; }
	}

	public enum TextAnchor
	{
		UpperLeft = 0, UpperCenter = 1, UpperRight = 2,
		MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5,
		LowerLeft = 6, LowerCenter = 7, LowerRight = 8
	}

	public enum TextAlignment
	{
		Left = 0,
		Center = 1,
		Right = 2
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
		public Font font { get; set; }
		public int fontSize { get; set; }
		public FontStyle fontStyle { get; set; }
		public float characterSize { get; set; }
		public float lineSpacing { get; set; }
		public float offsetZ { get; set; }
		public TextAnchor anchor { get; set; }
		public TextAlignment alignment { get; set; }
		public bool richText { get; set; }
	}

	public enum PlayMode
	{
		StopSameLayer = 0,
		StopAll = 4
	}

	public sealed class AnimationState
	{
		public string name { get; internal set; }
		public float time { get; set; }
		public float speed { get; set; }
		public float normalizedTime { get; set; }
		public float length { get; internal set; }
		public WrapMode wrapMode { get; set; }
		public bool enabled { get; set; }
		public float weight { get; set; }
	}

	public sealed class Animation : Behaviour, System.Collections.IEnumerable
	{
		readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
		string m_Playing;

		public bool playAutomatically { get; set; }

		public WrapMode wrapMode { get; set; }

		public bool isPlaying { get { return m_Playing != null; } }

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!m_States.TryGetValue(name, out s))
				{
					s = new AnimationState();
					s.name = name;
					s.speed = 1f;
					m_States[name] = s;
				}
				return s;
			}
		}

		public bool Play() { m_Playing = string.Empty; return true; }

		public bool Play(string animation) { m_Playing = animation; return true; }

		public bool Play(string animation, PlayMode mode) { m_Playing = animation; return true; }

		public void CrossFade(string animation) { m_Playing = animation; }

		public void CrossFade(string animation, float fadeLength) { m_Playing = animation; }

		public void Stop() { m_Playing = null; }

		public void Stop(string name) { if (m_Playing == name) m_Playing = null; }

		public bool IsPlaying(string name) { return m_Playing == name; }

		public void Sample() { }

		public System.Collections.IEnumerator GetEnumerator() { return new List<AnimationState>(m_States.Values).GetEnumerator(); }
	}

	public enum LightType
	{
		Spot = 0,
		Directional = 1,
		Point = 2
	}

	public sealed class Light : Behaviour
	{
		public LightType type { get; set; }
		public Color color { get; set; }
		public float intensity { get; set; }
		public float range { get; set; }
	}
}

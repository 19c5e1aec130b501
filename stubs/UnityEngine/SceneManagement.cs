// Stand-in for the Unity engine's UnityEngine.SceneManagement: LoadScene / LoadSceneAsync hand the
// load to the frame loop (Engine.cs), which destroys the objects not marked DontDestroyOnLoad and
// asks the host's Engine.SceneLoader to build the new scene.
using System;
using UnityEngine;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		/// <summary>
		/// Only Single exists here; Unity also has Additive.
		/// </summary>
		Single = 0
	}

	public struct Scene
	{
		internal string m_Name;

		public string name { get { return m_Name; } }

		public bool IsValid() { return m_Name != null; }

		/// <summary>
		/// Scenes here compare by name, while Unity compares scene handles.
		/// </summary>
		public static bool operator ==(Scene lhs, Scene rhs) { return lhs.m_Name == rhs.m_Name; }

		public static bool operator !=(Scene lhs, Scene rhs) { return lhs.m_Name != rhs.m_Name; }

		public override bool Equals(object other) { return other is Scene && (Scene)other == this; }

		public override int GetHashCode() { return m_Name == null ? 0 : m_Name.GetHashCode(); }
	}

	public class SceneManager
	{
		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		public static event Action<Scene> sceneUnloaded;

		public static event Action<Scene, Scene> activeSceneChanged;

		public static Scene GetActiveScene()
		{
			Scene s;
			s.m_Name = Engine.s_ActiveScene;
			return s;
		}

		public static void LoadScene(string sceneName)
		{
			Engine.RequestScene(sceneName);
		}

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			return Engine.RequestSceneAsync(sceneName);
		}

		internal static void OnSceneLoaded(Scene previous)
		{
			Scene current = GetActiveScene();
			if (previous.IsValid())
			{
				Action<Scene> unloaded = sceneUnloaded;
				if (unloaded != null) unloaded(previous);
			}
			Action<Scene, LoadSceneMode> loaded = sceneLoaded;
			if (loaded != null) loaded(current, LoadSceneMode.Single);
			Action<Scene, Scene> changed = activeSceneChanged;
			if (changed != null) changed(previous, current);
		}
	}
}

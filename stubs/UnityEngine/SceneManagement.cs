// Stand-in for the Unity engine's UnityEngine.SceneManagement: LoadScene / LoadSceneAsync hand the
// load to the frame loop (Engine.cs), which destroys the objects not marked DontDestroyOnLoad and
// asks the host's Engine.SceneLoader to build the new scene. Scene indexes are given to scene
// names in the order they are first loaded or asked for.
using System;
using UnityEngine;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single = 0,
		Additive = 1
	}

	public struct Scene
	{
		internal string m_Name;
		internal int m_Index;

		public string name { get { return m_Name; } }

		public int buildIndex { get { return m_Index; } }

		public bool isLoaded { get { return m_Name != null && m_Name == Engine.s_ActiveScene; } }

		public bool IsValid() { return m_Name != null; }

		public GameObject[] GetRootGameObjects()
		{
			return Engine.SceneRoots().ToArray();
		}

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

		public static int sceneCount { get { return string.IsNullOrEmpty(Engine.s_ActiveScene) ? 0 : 1; } }

		public static Scene GetActiveScene()
		{
			Scene s;
			s.m_Name = Engine.s_ActiveScene;
			s.m_Index = Engine.s_ActiveSceneIndex;
			return s;
		}

		public static void LoadScene(string sceneName)
		{
			Engine.RequestScene(sceneName);
		}

		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			Engine.RequestScene(sceneName);
		}

		public static void LoadScene(int sceneBuildIndex)
		{
			Engine.RequestScene(Engine.SceneName(sceneBuildIndex));
		}

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			return Engine.RequestSceneAsync(sceneName);
		}

		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			return Engine.RequestSceneAsync(sceneName);
		}

		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
		{
			return Engine.RequestSceneAsync(Engine.SceneName(sceneBuildIndex));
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

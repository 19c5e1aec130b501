// Stand-in for the Unity engine's player loop and scene loading, and the one entry point the host
// (the Player, the tests) uses to drive it. Not a Unity API.
//
// Engine API (namespace UnityEngine):
//   public static float FrameTime = 1f / 30f
//       Length of one frame. RunFrame advances Time.time / deltaTime, Time.unscaledTime,
//       Time.realtimeSinceStartup and Time.frameCount by it.
//   public static void RunFrame()
//       Runs one frame: pending scene load -> Start (for live, enabled scripts not started yet)
//       -> Update -> due Invoke -> coroutines (null, WaitForSeconds, WWW, AsyncOperation, nested
//       Coroutine/IEnumerator) -> LateUpdate -> pending Destroy -> WaitForEndOfFrame coroutines
//       -> pending Destroy. Exceptions thrown by scripts are logged
//       (Debug.LogException) and added to Engine.Exceptions; the frame goes on, as in Unity.
//   public static void RunFrames(int count)
//       RunFrame() count times.
//   Outside SceneLoader, AddComponent on an active object runs Awake/OnEnable at once, as in
//   Unity; Start runs at the next frame.
//   public static Action<string> SceneLoader
//       Registered by the host. SceneManager.LoadScene / Application.LoadLevel (next frame) and
//       LoadSceneAsync / LoadLevelAsync (a later frame; the AsyncOperation completes then) destroy
//       every root object not marked DontDestroyOnLoad, then call SceneLoader(sceneName): the host
//       builds that scene's root objects there. Awake/OnEnable of the objects made inside
//       SceneLoader run when it returns (after the host has set them up), as for a loaded scene.
//   public static string DataPath = AppContext.BaseDirectory
//       Root folder: Application.dataPath = DataPath, persistentDataPath = DataPath/PersistentData
//       (PlayerPrefs file inside it); Resources.Load reads DataPath/Resources/<path>.<ext>.
//   public static bool QuitRequested
//       Set by Application.Quit().
//   public static string Identifier = "com.Company.ProductName"      Application.identifier
//   public static SystemLanguage Language = SystemLanguage.English   Application.systemLanguage
//   public static List<Exception> Exceptions
//       Exceptions thrown by script code that the engine called (messages, Invoke, coroutines,
//       SendMessage) since the last Reset.
//   public static void PressKey(KeyCode key)
//       Input.GetKeyDown(key) is true during the next frame (e.g. Escape = back).
//   public static readonly Dictionary<string, string> PrefabScripts
//       Set by the host: prefab path (as given to Resources.Load) -> name of the project's
//       MonoBehaviour that prefab carries, for the prefabs whose file name is not their script's
//       name (e.g. PrefabScripts["Prefabs/Miracle/MiracleRewardUI"] = "MiracleReward"). A path
//       not listed carries the script named after its last part. Reset keeps it.
//   public static readonly Dictionary<string, Action<GameObject>> PrefabSetups
//       Set by the host: prefab path -> what that prefab holds beyond its placeholder (filled
//       arrays, wired buttons and fields), applied to the placeholder prefab when Resources.Load
//       makes it. Reset keeps it.
//   public static GameObject CreatePlaceholder(string name)
//       A scene object standing for one the project's scene file would hold: named `name`, carrying
//       the project's MonoBehaviour of that name if one exists, placeholder rules on (see below).
//   public static void Reset()
//       Destroys every object (scene, DontDestroyOnLoad and loaded assets), clears pending
//       invokes, coroutines, destroys and scene loads, resets Time, Input, the Resources cache,
//       the PlayerPrefs cache (reloaded from its file), QuitRequested and Exceptions.
// Useful Unity API beside it: Application.logMessageReceived (every Debug.Log*),
// SceneManager.GetActiveScene().
//
// Placeholders: Resources.Load of an asset with no file returns a placeholder (see Resources.cs).
// On a placeholder object, its placeholder children and their Instantiate copies, Transform.Find
// creates missing children and GetComponent<T> / GetComponentInChildren<T> add a missing concrete
// T; a component added to one gets its null serialized Component/GameObject fields filled with
// placeholder children named after the fields (project scripts only; not [HideInInspector] or
// [NonSerialized]; arrays and lists stay empty). Objects made with new GameObject() act as in Unity.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		public static float FrameTime = 1f / 30f;
		public static Action<string> SceneLoader;
		public static string DataPath = AppContext.BaseDirectory;
		public static bool QuitRequested;
		public static string Identifier = "com.Company.ProductName";
		public static SystemLanguage Language = SystemLanguage.English;
		public static readonly List<Exception> Exceptions = new List<Exception>();
		public static readonly Dictionary<string, string> PrefabScripts = new Dictionary<string, string>();
		public static readonly Dictionary<string, Action<GameObject>> PrefabSetups = new Dictionary<string, Action<GameObject>>();

		static readonly List<GameObject> s_GameObjects = new List<GameObject>();
		static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();

		sealed class PendingDestroy
		{
			public Object Target;
			public float Time;
		}

		sealed class PendingScene
		{
			public string Name;
			public AsyncOperation Operation;
			public int Frame;
		}

		static readonly List<PendingDestroy> s_PendingDestroys = new List<PendingDestroy>();
		static readonly List<PendingScene> s_PendingScenes = new List<PendingScene>();
		static int s_Loading;
		internal static bool s_InFrame;
		internal static bool s_InEndOfFrame;
		internal static string s_ActiveScene = string.Empty;

		// ---- public entry points ----

		public static void RunFrame()
		{
			if (s_InFrame)
				throw new InvalidOperationException("Engine.RunFrame called from inside a frame");
			s_InFrame = true;
			try
			{
				Time.Advance(FrameTime);
				Input.BeginFrame();
				ProcessScenes();
				RunStarts();
				RunMessage("Update");
				Scheduler.RunInvokes();
				Scheduler.RunCoroutines(false);
				RunMessage("LateUpdate");
				ApplyPendingDestroys();
				s_InEndOfFrame = true;
				Scheduler.RunCoroutines(true);
				ApplyPendingDestroys();
				s_GameObjects.RemoveAll(g => g.m_Destroyed);
				s_Behaviours.RemoveAll(b => b.m_Destroyed);
			}
			finally
			{
				s_InFrame = false;
				s_InEndOfFrame = false;
				Input.EndFrame();
			}
		}

		public static void RunFrames(int count)
		{
			for (int i = 0; i < count; i++)
				RunFrame();
		}

		public static void PressKey(KeyCode key)
		{
			Input.Press(key);
		}

		public static GameObject CreatePlaceholder(string name)
		{
			GameObject go = Placeholders.NewObject(name, false);
			SyncTree(go);
			return go;
		}

		public static void Reset()
		{
			foreach (GameObject go in s_GameObjects.ToArray())
			{
				if (!go.m_Destroyed && (object)go.m_Transform.m_Parent == null)
					DestroyNow(go);
			}
			s_GameObjects.Clear();
			s_Behaviours.Clear();
			s_PendingDestroys.Clear();
			s_PendingScenes.Clear();
			Scheduler.Clear();
			Time.Reset();
			Input.Reset();
			Resources.ClearCache();
			PlayerPrefs.ClearCache();
			s_Loading = 0;
			s_ActiveScene = string.Empty;
			QuitRequested = false;
			Exceptions.Clear();
		}

		// ---- registry ----

		internal static void Register(GameObject go)
		{
			s_GameObjects.Add(go);
		}

		internal static void Register(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb != null) s_Behaviours.Add(mb);
		}

		internal static List<GameObject> LiveGameObjects()
		{
			List<GameObject> result = new List<GameObject>();
			foreach (GameObject go in s_GameObjects)
			{
				if (go.IsLive) result.Add(go);
			}
			return result;
		}

		internal static List<GameObject> SceneRoots()
		{
			List<GameObject> result = new List<GameObject>();
			foreach (GameObject go in s_GameObjects)
			{
				if (!go.m_Destroyed && !go.m_IsAsset && (object)go.m_Transform.m_Parent == null)
					result.Add(go);
			}
			return result;
		}

		internal static Component CreateComponent(Type type)
		{
			try
			{
				return (Component)Activator.CreateInstance(type, true);
			}
			catch (MissingMethodException)
			{
				return (Component)RuntimeHelpers.GetUninitializedObject(type);
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException ?? e);
				return (Component)RuntimeHelpers.GetUninitializedObject(type);
			}
		}

		internal static void LogException(Exception e)
		{
			Exceptions.Add(e);
			Debug.LogException(e);
		}

		// Awake/OnEnable wait while a placeholder is being built; SyncTree afterwards sends them.
		internal static void BeginDefer()
		{
			s_Loading++;
		}

		internal static void EndDefer()
		{
			s_Loading--;
		}

		// ---- messages: Awake / OnEnable / OnDisable as objects become live or not ----

		internal static void SyncTree(GameObject go)
		{
			if (s_Loading > 0 || (object)go == null) return;
			List<GameObject> list = new List<GameObject>();
			Collect(go, list);
			foreach (GameObject g in list)
			{
				if (g.m_Destroyed) continue;
				foreach (Component c in g.m_Components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if ((object)mb != null) SyncBehaviour(mb);
				}
			}
		}

		internal static void SyncComponent(Component c)
		{
			if (s_Loading > 0) return;
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb != null) SyncBehaviour(mb);
		}

		static void SyncBehaviour(MonoBehaviour mb)
		{
			if (mb.m_Destroyed || (object)mb.m_GameObject == null) return;
			GameObject go = mb.m_GameObject;
			if (go.IsLive)
			{
				if (!mb.m_Awoken)
				{
					mb.m_Awoken = true;
					Messages.Call(mb, "Awake");
					if (mb.m_Destroyed) return;
				}
				bool shouldEnable = mb.m_Enabled && go.IsLive;
				if (shouldEnable && !mb.m_EnableCalled)
				{
					mb.m_EnableCalled = true;
					Messages.Call(mb, "OnEnable");
				}
				else if (!shouldEnable && mb.m_EnableCalled)
				{
					mb.m_EnableCalled = false;
					Messages.Call(mb, "OnDisable");
				}
			}
			else
			{
				if (mb.m_EnableCalled)
				{
					mb.m_EnableCalled = false;
					Messages.Call(mb, "OnDisable");
				}
				Scheduler.StopAll(mb);
			}
		}

		static void Collect(GameObject go, List<GameObject> list)
		{
			list.Add(go);
			foreach (Transform child in go.m_Transform.m_Children.ToArray())
				Collect(child.m_GameObject, list);
		}

		// ---- frame phases ----

		static void RunStarts()
		{
			for (int pass = 0; pass < 10; pass++)
			{
				bool any = false;
				foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				{
					if (mb.m_Started || mb.m_Destroyed || !mb.m_EnableCalled) continue;
					mb.m_Started = true;
					any = true;
					Messages.Call(mb, "Start");
				}
				if (!any) break;
			}
		}

		static void RunMessage(string message)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
			{
				if (!mb.m_Started || mb.m_Destroyed || !mb.m_EnableCalled) continue;
				Messages.Call(mb, message);
			}
		}

		// ---- destruction ----

		internal static void ScheduleDestroy(Object obj, float t)
		{
			PendingDestroy p = new PendingDestroy();
			p.Target = obj;
			p.Time = Time.time + (t > 0f ? t : 0f);
			s_PendingDestroys.Add(p);
		}

		static void ApplyPendingDestroys()
		{
			PendingDestroy[] pending = s_PendingDestroys.ToArray();
			foreach (PendingDestroy p in pending)
			{
				if (Time.time < p.Time && !p.Target.m_Destroyed) continue;
				s_PendingDestroys.Remove(p);
				if (!p.Target.m_Destroyed) DestroyNow(p.Target);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.m_Destroyed) return;
			GameObject go = obj as GameObject;
			if ((object)go != null)
			{
				DestroyGameObject(go);
				return;
			}
			if (obj is Transform)
			{
				Debug.LogError("Can't destroy Transform component of '" + obj.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
				return;
			}
			Component c = obj as Component;
			if ((object)c != null)
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if ((object)mb != null && mb.m_EnableCalled)
				{
					mb.m_EnableCalled = false;
					Messages.Call(mb, "OnDisable");
				}
				DestroyComponent(c);
				if ((object)c.m_GameObject != null)
					c.m_GameObject.m_Components.Remove(c);
				return;
			}
			obj.m_Destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c.m_Destroyed) return;
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb != null)
			{
				if (mb.m_Awoken)
					Messages.Call(mb, "OnDestroy");
				Scheduler.OnDestroyed(mb);
			}
			c.m_Destroyed = true;
		}

		static void DestroyGameObject(GameObject go)
		{
			List<GameObject> list = new List<GameObject>();
			Collect(go, list);
			foreach (GameObject g in list)
			{
				foreach (Component c in g.m_Components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if ((object)mb != null && mb.m_EnableCalled && !mb.m_Destroyed)
					{
						mb.m_EnableCalled = false;
						Messages.Call(mb, "OnDisable");
					}
				}
			}
			foreach (GameObject g in list)
			{
				foreach (Component c in g.m_Components.ToArray())
					DestroyComponent(c);
			}
			foreach (GameObject g in list)
				g.m_Destroyed = true;
			Transform parent = go.m_Transform.m_Parent;
			if ((object)parent != null)
				parent.m_Children.Remove(go.m_Transform);
		}

		// ---- scenes ----

		internal static void RequestScene(string name)
		{
			PendingScene p = new PendingScene();
			p.Name = name;
			p.Frame = Time.frameCount;
			s_PendingScenes.Add(p);
		}

		internal static AsyncOperation RequestSceneAsync(string name)
		{
			PendingScene p = new PendingScene();
			p.Name = name;
			p.Frame = Time.frameCount;
			p.Operation = new AsyncOperation();
			s_PendingScenes.Add(p);
			return p.Operation;
		}

		static void ProcessScenes()
		{
			foreach (PendingScene p in s_PendingScenes.ToArray())
			{
				if (p.Operation == null)
				{
					s_PendingScenes.Remove(p);
					LoadSceneNow(p.Name);
				}
				else if (Time.frameCount > p.Frame + 1)
				{
					if (p.Operation.allowSceneActivation)
					{
						s_PendingScenes.Remove(p);
						LoadSceneNow(p.Name);
						p.Operation.Complete();
					}
					else
					{
						p.Operation.SetProgress(0.9f);
					}
				}
				else
				{
					p.Operation.SetProgress(0.5f);
				}
			}
		}

		static void LoadSceneNow(string name)
		{
			Scene previous = SceneManager.GetActiveScene();
			if (string.IsNullOrEmpty(previous.name)) previous.m_Name = null;
			foreach (GameObject go in SceneRoots())
			{
				if (!go.m_DontDestroyOnLoad && !go.m_Destroyed)
					DestroyNow(go);
			}
			s_ActiveScene = name;
			if (SceneLoader != null)
			{
				s_Loading++;
				try
				{
					SceneLoader(name);
				}
				catch (Exception e)
				{
					LogException(e);
				}
				finally
				{
					s_Loading--;
				}
			}
			foreach (GameObject go in SceneRoots())
				SyncTree(go);
			try
			{
				SceneManager.OnSceneLoaded(previous);
			}
			catch (Exception e)
			{
				LogException(e);
			}
		}
	}
}

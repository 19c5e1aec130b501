// The host's part of the scenes: in Unity each scene file holds these root objects and the engine
// creates them; here they are built from the project's own classes, as placeholders that stand
// for what the scene's prefabs held.
using UnityEngine;

namespace Player
{
	public static class Scenes
	{
		/// <summary>
		/// Builds the root objects of the scene of that name (called by the engine on each load).
		/// </summary>
		public static void Build(string sceneName)
		{
			Debug.Log("Scene " + sceneName);
			BuildCamera();
			if (sceneName == "Login")
			{
				GameObject global = Engine.CreatePlaceholder("Global");
				global.AddComponent<BundleDownLoadControl>();
				global.AddComponent<SpecialWarShips_SDK>();
				global.AddComponent<LocalPushManager>();
				Engine.CreatePlaceholder("LoginMain");
				GameObject uiRoot = Engine.CreatePlaceholder("UI Root");
				uiRoot.AddComponent<UIMainMgr>();
			}
			else if (sceneName == "Loading")
			{
				Engine.CreatePlaceholder("LoadingUI");
			}
			else
			{
				// The city and world scene: the sound, the world's root and battle objects, the
				// city's background, and the main screen under the UI root.
				Engine.CreatePlaceholder("BackSoundMgr");
				Engine.CreatePlaceholder("WorldInit");
				Engine.CreatePlaceholder("WorldBattleManager");
				Engine.CreatePlaceholder("CityMainBackgroupMgr");
				Engine.CreatePlaceholder("GetResourceNumEffect");
				GameObject uiRoot = Engine.CreatePlaceholder("UI Root");
				uiRoot.AddComponent<UIMainMgr>();
				Engine.CreatePlaceholder("WorldUIMain").transform.parent = uiRoot.transform;
			}
		}

		/// <summary>
		/// The camera that draws the UI layer, which message boxes are put under.
		/// </summary>
		static void BuildCamera()
		{
			GameObject camera = new GameObject("UICamera");
			camera.layer = LayerMask.NameToLayer("MyUI");
			camera.AddComponent<Camera>();
			camera.AddComponent<UICamera>();
		}
	}
}

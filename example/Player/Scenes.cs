// The host's part of the scenes: in Unity each scene file holds these root objects and the engine
// creates them; here they are built from the project's own classes, as placeholders that stand
// for what the scene's prefabs held.
using UnityEngine;

namespace Player
{
	public static class Scenes
	{
		/// <summary>
		/// The prefabs whose file name is not the name of the script they carry.
		/// </summary>
		static Scenes()
		{
			Engine.PrefabScripts["Prefabs/WorldUI/WorldLandWonderUIInfo"] = "WorldLandWonderUI";
			Engine.PrefabScripts["Prefabs/Miracle/MiracleDesNameUI"] = "MiracleNameUI";
			Engine.PrefabScripts["Prefabs/Miracle/MiracleRewardUI"] = "MiracleReward";
			Engine.PrefabScripts["Prefabs/Base/CVBaseClassUIPrefab"] = "CVBaseClassUI";
			Engine.PrefabScripts["Prefabs/Factory/FactoryUI"] = "AirPlaneUI";
			Engine.PrefabScripts["Prefabs/LabImproved/LabImprovedUI"] = "StrengthenAcademyUI";
			Engine.PrefabScripts["Prefabs/Shipyard/WarShipWeaponDetailActive"] = "WarShipWeaponDetail";
			Engine.PrefabScripts["Prefabs/TipBox/MessageBox"] = "MessageBoxMgr";
			Engine.PrefabScripts["Prefabs/More/MorePanel"] = "MoreUI";
			Engine.PrefabScripts["Prefabs/More/FunctionItem"] = "SetItemValue";
			Engine.PrefabScripts["Prefabs/More/BattleVolumeControlPanel"] = "BattleVolumeControl";
			Engine.PrefabScripts["Prefabs/RoleAttrbutePrefab/RecourceList"] = "RoleRecourceList";
			Engine.PrefabScripts["Prefabs/RoleAttrbutePrefab/RecourceAttrbutrList"] = "RoleAttrbuteList";
			Engine.PrefabScripts["Prefabs/FreshmanGuide/GuideFreshman"] = "FreshmanGuide";
			Engine.PrefabScripts["Prefabs/Activity/ActivityHistroyDetail"] = "ActivityHistroyDetai";
			Engine.PrefabScripts["Prefabs/Pay/PayPopupPayUIFullScreen"] = "FullScreenPop";
			// What the prefabs hold beyond their placeholders: filled arrays, wired buttons and fields.
			CityPrefabs();
			FactoryPrefabs();
		}

		/// <summary>
		/// The city: an upgrade requirement row's get-more button.
		/// </summary>
		static void CityPrefabs()
		{
			Engine.PrefabSetups["Prefabs/CityUI/BuildingRequirementItem"] = delegate (GameObject prefab)
			{
				CityBUildingRequireItemMgr row = prefab.GetComponent<CityBUildingRequireItemMgr>();
				row.GetMoreBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(row, "ClickGetMore"));
			};
		}

		/// <summary>
		/// The factory: the material tip's button that goes to a pirate dropping the material.
		/// </summary>
		static void FactoryPrefabs()
		{
			Engine.PrefabSetups["Prefabs/Factory/AirTipsUI"] = delegate (GameObject prefab)
			{
				prefab.transform.Find("GoToPirateBtn").GetComponent<UIButton>().onClick.Add(new EventDelegate(prefab.GetComponent<AirTipsUI>(), "ClickGoToPirate"));
			};
		}

		/// <summary>
		/// Builds the root objects of the scene of that name (called by the engine on each load).
		/// </summary>
		public static void Build(string sceneName)
		{
			Debug.Log("Scene " + sceneName);
			GameObject camera = BuildCamera();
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
				GameObject background = Engine.CreatePlaceholder("CityMainBackgroupMgr");
				Engine.CreatePlaceholder("CityMainManager").transform.parent = background.transform;
				Engine.CreatePlaceholder("CityOutSortMgr");
				Engine.CreatePlaceholder("GetResourceNumEffect");
				GameObject uiRoot = Engine.CreatePlaceholder("UI Root");
				uiRoot.AddComponent<UIMainMgr>();
				Engine.CreatePlaceholder("WorldUIMain").transform.parent = uiRoot.transform;
				BuildGuide(camera);
			}
		}

		/// <summary>
		/// The freshman guide's screen, on the UI camera (whose message boxes it closes): its click
		/// blockers Box, Box2 and Box3.
		/// </summary>
		static void BuildGuide(GameObject camera)
		{
			UIGuideMgr guide = camera.AddComponent<UIGuideMgr>();
			guide.Box = NewChild(camera, "Box");
			guide.Box2 = NewChild(camera, "Box2");
			guide.Box3 = NewChild(camera, "Box3");
		}

		static GameObject NewChild(GameObject parent, string name)
		{
			GameObject child = new GameObject(name);
			child.transform.parent = parent.transform;
			child.layer = parent.layer;
			return child;
		}

		/// <summary>
		/// The camera that draws the UI layer, which message boxes are put under.
		/// </summary>
		static GameObject BuildCamera()
		{
			GameObject camera = new GameObject("UICamera");
			camera.layer = LayerMask.NameToLayer("MyUI");
			camera.AddComponent<Camera>();
			camera.AddComponent<UICamera>();
			return camera;
		}
	}
}

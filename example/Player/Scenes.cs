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
			Engine.PrefabScripts["Prefabs/Language/Language"] = "LanguageUI";
			// What the prefabs hold beyond their placeholders: filled arrays, wired buttons and fields.
			MailPrefabs();
			TaskPrefabs();
			HeroPrefabs();
			LanguagePrefabs();
		}

		/// <summary>
		/// The mail row's tick box reports to the row; the compose panel's fields keep the draft
		/// and its send button sends it.
		/// </summary>
		static void MailPrefabs()
		{
			Engine.PrefabSetups["Prefabs/Mail/MailList"] = delegate (GameObject prefab)
			{
				MailList row = prefab.GetComponent<MailList>();
				row.GouXuanToggle.onChange.Add(new EventDelegate(row, "ToggleValueChange"));
			};
			Engine.PrefabSetups["Prefabs/Mail/MailSend"] = delegate (GameObject prefab)
			{
				MailSend send = prefab.GetComponent<MailSend>();
				send.AddresseeName.onChange.Add(new EventDelegate(send, "AddresseeChangeName"));
				send.SubLab.onChange.Add(new EventDelegate(send, "SubChange"));
				send.DecLab.onChange.Add(new EventDelegate(send, "DescChange"));
				prefab.transform.Find("SendBtn").GetComponent<UIButton>().onClick.Add(new EventDelegate(send, "ClickMailSendBtn"));
			};
		}

		/// <summary>
		/// The task button holds the task list (hidden until the button is clicked), whose reward
		/// button opens the group's claim box; the claim box's button claims.
		/// </summary>
		static void TaskPrefabs()
		{
			Engine.PrefabSetups[GameAssetCache.TaskBtnPath] = delegate (GameObject prefab)
			{
				TaskBtn button = prefab.GetComponent<TaskBtn>();
				button.TaskUI = (GameObject)Object.Instantiate(Resources.Load(GameAssetCache.TaskUIPath), prefab.transform);
				button.TaskUI.SetActive(false);
			};
			Engine.PrefabSetups[GameAssetCache.TaskUIPath] = delegate (GameObject prefab)
			{
				prefab.transform.Find("RewardBtn").GetComponent<UIButton>().onClick.Add(new EventDelegate(prefab.GetComponent<TaskUI>(), "OpenReward"));
			};
			Engine.PrefabSetups["Prefabs/ActiveDaily/ActiveDailyReward"] = delegate (GameObject prefab)
			{
				ActiveDailyReward reward = prefab.GetComponent<ActiveDailyReward>();
				reward.GetBtn.onClick.Add(new EventDelegate(reward, "GetReward"));
			};
		}

		/// <summary>
		/// The role screen's hero button opens the hero screen, whose skill button opens the
		/// hero's skill panel.
		/// </summary>
		static void HeroPrefabs()
		{
			Engine.PrefabSetups["Prefabs/RoleAttrbutePrefab/RoleAttrbute"] = delegate (GameObject prefab)
			{
				prefab.transform.Find("MyHeroBtn").GetComponent<UIButton>().onClick.Add(new EventDelegate(prefab.GetComponent<RoleAttrbute>(), "ClickMyHeroBtn"));
			};
			Engine.PrefabSetups["Prefabs/Hero/HeroUI"] = delegate (GameObject prefab)
			{
				prefab.transform.Find("SkillPointBtn").GetComponent<UIButton>().onClick.Add(new EventDelegate(prefab.GetComponent<HeroUI>(), "ClickSkillPointBtn"));
			};
		}

		/// <summary>
		/// The language screen's title is a text of the Texts table, set again when the language
		/// changes.
		/// </summary>
		static void LanguagePrefabs()
		{
			Engine.PrefabSetups["Prefabs/Language/Language"] = delegate (GameObject prefab)
			{
				prefab.GetComponentInChildren<CommonUITitleSmall>().TitleLabel.gameObject.AddComponent<AutoText>().index = 3301;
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
				GameObject main = Engine.CreatePlaceholder("WorldUIMain");
				main.transform.parent = uiRoot.transform;
				// The main screen's task button.
				NGUITools.AddChild(main, (GameObject)Resources.Load(GameAssetCache.TaskBtnPath));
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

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
			StorePrefabs();
			RolePrefabs();
			AccountPrefabs();
			AcademyPrefabs();
		}

		/// <summary>
		/// The store's ten tabs (radio button, name, red dot and star; a click runs the tab's
		/// method), the item window's three resource tabs, and the marketplace's ally row and the
		/// panel that sends resources to that ally.
		/// </summary>
		static void StorePrefabs()
		{
			Engine.PrefabSetups["Prefabs/Store/StoreUI"] = delegate (GameObject prefab)
			{
				string[] clicks = { "ClickMarketBtn", "ClickAuctionBtn", "ClickAirCarrierBtn", "ClickAirBtn", "ClickAirMaterialBtn",
					"ClickSpecialItemBtn", "ClickResourItemBtn", "ClickSpeedUpItemBtn", "ClickWarItemBtn", "ClickTreasuresItemBtn" };
				StoreUI store = prefab.GetComponent<StoreUI>();
				store.radioBtn = new UIRadioButton[clicks.Length];
				store.LabName = new UILabel[clicks.Length];
				store.RedPoint = new GameObject[clicks.Length];
				store.Stars = new GameObject[clicks.Length];
				for (int i = 0; i < clicks.Length; i++)
				{
					Transform tab = prefab.transform.Find("Tabs/Tab" + i);
					store.radioBtn[i] = tab.GetComponent<UIRadioButton>();
					tab.GetComponent<UIButton>().onClick.Add(new EventDelegate(store, clicks[i]));
					store.LabName[i] = tab.Find("Name").GetComponent<UILabel>();
					store.RedPoint[i] = tab.Find("RedPoint").gameObject;
					store.Stars[i] = tab.Find("Star").gameObject;
				}
			};
			Engine.PrefabSetups["Prefabs/Items/ItemCommon"] = delegate (GameObject prefab)
			{
				string[] clicks = { "ClickStoneBtn", "ClickWoodBtn", "ClickSilverBtn" };
				ItemCommon items = prefab.GetComponent<ItemCommon>();
				items.RadionBtn = new UIRadioButton[clicks.Length];
				items.NumBg = new UISprite[clicks.Length];
				items.ResSpr = new UISprite[clicks.Length];
				for (int i = 0; i < clicks.Length; i++)
				{
					Transform tab = prefab.transform.Find("ResTabs/Tab" + i);
					items.RadionBtn[i] = tab.GetComponent<UIRadioButton>();
					tab.GetComponent<UIButton>().onClick.Add(new EventDelegate(items, clicks[i]));
					items.NumBg[i] = tab.Find("NumBg").GetComponent<UISprite>();
					items.ResSpr[i] = tab.Find("Res").GetComponent<UISprite>();
				}
			};
			Engine.PrefabSetups["Prefabs/DockArti/MarketplaceList"] = delegate (GameObject prefab)
			{
				prefab.transform.Find("HelpBtn").GetComponent<UIButton>().onClick.Add(new EventDelegate(prefab.GetComponent<MarketplaceList>(), "ClickMarketHelpBtn"));
			};
			Engine.PrefabSetups["Prefabs/DockArti/TrafficResouHelp"] = delegate (GameObject prefab)
			{
				// The amounts chosen read 0 until a slider moves.
				MarketplaceHelp help = prefab.GetComponent<TrafficResouHelp>().MarketHelp;
				help.StoneSlider.onChange.Add(new EventDelegate(help, "SelectStoneSlider"));
				help.HelpBtn.onClick.Add(new EventDelegate(help, "ClickHelpBtn"));
				help.SelectStoneNum.text = help.SelectWoodNum.text = help.SelectSilverNum.text = "0";
			};
		}

		/// <summary>
		/// The role screen's three tabs (statistics, boosts, base), its photo panel with the picker
		/// and the album button, and the task reward window's claim button.
		/// </summary>
		static void RolePrefabs()
		{
			Engine.PrefabSetups["Prefabs/RoleAttrbutePrefab/RoleAttrbute"] = delegate (GameObject prefab)
			{
				string[] clicks = { "ClickStatistics", "ClickBoostsBtn", "ClickBase" };
				RoleAttrbute role = prefab.GetComponent<RoleAttrbute>();
				role.Buttons = new UIRadioButton[clicks.Length];
				for (int i = 0; i < clicks.Length; i++)
				{
					GameObject tab = prefab.transform.Find("AllButtons/Tab" + i).gameObject;
					role.Buttons[i] = tab.GetComponent<UIRadioButton>();
					tab.GetComponent<UIButton>().onClick.Add(new EventDelegate(role, clicks[i]));
				}
				role.RolePhotoPanel.AddComponent<RolePhotoControl>();
				role.RolePhotoNoBtns_pick.onClick.Add(new EventDelegate(role, "OnClickOpenPick"));
			};
			Engine.PrefabSetups["Prefabs/ActiveDaily/ActiveDailyReward"] = delegate (GameObject prefab)
			{
				ActiveDailyReward reward = prefab.GetComponent<ActiveDailyReward>();
				reward.GetBtn.onClick.Add(new EventDelegate(reward, "GetReward"));
			};
		}

		/// <summary>
		/// The account window's bind button (off until the server's bind state), the account
		/// switch's warning (hidden until shown), and the exchange code's field and button.
		/// </summary>
		static void AccountPrefabs()
		{
			Engine.PrefabSetups["Prefabs/Pay/AccountUI"] = delegate (GameObject prefab)
			{
				prefab.GetComponent<AccountUI>().bindBtn.isEnabled = false;
			};
			Engine.PrefabSetups["Prefabs/Account/AccountSwitchPanel"] = delegate (GameObject prefab)
			{
				prefab.GetComponent<AccountSwitchPanel>().WarningWindows.SetActive(false);
			};
			Engine.PrefabSetups["Prefabs/ExchangeCode/ExchangeCodeUI"] = delegate (GameObject prefab)
			{
				ExchangeCodeUI exchange = prefab.GetComponent<ExchangeCodeUI>();
				exchange.InputUserName.onChange.Add(new EventDelegate(exchange, "InputChangeUpdate"));
				exchange.BtnAll.onClick.Add(new EventDelegate(exchange, "ClickExchangeName"));
			};
		}

		/// <summary>
		/// The academy's three tab buttons and the research window's five condition rows.
		/// </summary>
		static void AcademyPrefabs()
		{
			Engine.PrefabSetups["Prefabs/LabImproved/LabImprovedUI"] = delegate (GameObject prefab)
			{
				StrengthenAcademyUI academy = prefab.GetComponent<StrengthenAcademyUI>();
				academy.Buttons = new GameObject[3];
				for (int i = 0; i < academy.Buttons.Length; i++)
				{
					academy.Buttons[i] = prefab.transform.Find("Button" + i).gameObject;
				}
			};
			Engine.PrefabSetups["Prefabs/LabImproved/StrengthenOneSkill"] = delegate (GameObject prefab)
			{
				StrengthenOneSkill skill = prefab.GetComponent<StrengthenOneSkill>();
				skill.Requires = new LabRequireitem[5];
				for (int i = 0; i < skill.Requires.Length; i++)
				{
					skill.Requires[i] = prefab.transform.Find("Require" + i).GetComponent<LabRequireitem>();
				}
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
				// The main screen's power button (a tap opens the power screen) and task button.
				Engine.CreatePlaceholder("PowerBtnUI").transform.parent = main.transform;
				Engine.CreatePlaceholder("TaskBtn").transform.parent = main.transform;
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

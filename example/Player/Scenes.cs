// The host's part of the scenes: in Unity each scene file holds these root objects and the engine
// creates them; here they are built from the project's own classes, as placeholders that stand
// for what the scene's prefabs held.
using System.Collections.Generic;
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
			Engine.PrefabScripts["Prefabs/Factory/AirResolveUI"] = "AirResolve";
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
			Engine.PrefabScripts[GameAssetCache.PayToPopuForWindow] = "Pay_ToPopup";
			Engine.PrefabScripts["Prefabs/Language/Language"] = "LanguageUI";
			Engine.PrefabScripts["Prefabs/OnlineReward/OnlineRewardGet"] = "RewardGet";
			Engine.PrefabScripts[GameAssetCache.RoleOtherAttrbuteAlliancePath] = "RoleOtherAttrbute";
			Engine.PrefabScripts[GameAssetCache.CmInfoUIPrefab] = "InformationUI";
			Engine.PrefabScripts[GameAssetCache.RankingPanel] = "RankingUI";
			Engine.PrefabScripts["Prefabs/CityPrefab/CityOutPlane"] = "CityOutControl";
			// What the prefabs hold beyond their placeholders: filled arrays, wired buttons and fields.
			ActivityPrefabs();
			CarrierPrefabs();
			WorldPrefabs();
			WorldWindowPrefabs();
			AlliancePrefabs();
			MorePrefabs();
			PayPrefabs();
			MailPrefabs();
			ChatPrefabs();
			TaskPrefabs();
			HeroPrefabs();
			StorePrefabs();
			RolePrefabs();
			AccountPrefabs();
			PowerPrefabs();
			CityPrefabs();
			FactoryPrefabs();
			EquipmentPrefabs();
			CommonPrefabs();
			ProfilePrefabs();
		}

		/// <summary>
		/// The city: an upgrade requirement row's get-more button, the upgrade screen's detail button
		/// (a tap opens the building's level table, a window of the information prefab) and guide
		/// button, the building overlay's state button and reward box, whose taps go to the overlay,
		/// the harbour's carrier, whose tap opens its panel, the dock's and the shipyards' close
		/// buttons, and the close buttons of the radar, storehouse, villa and quarry, lottery and arm
		/// tower screens, which close the last panel.
		/// </summary>
		static void CityPrefabs()
		{
			CloseButton<DockUI>("Prefabs/Dock/DockUI", "ClickClose");
			CloseButton<DockyardUI>("Prefabs/Dockyard/DockyardUI", "ClickClose");
			CloseButton<ShipFactoryUI>("Prefabs/Shipyard/ShipFactoryUI", "ClickClose");
			foreach (string path in new string[] { "Prefabs/Radar/WatchTowerMain", "Prefabs/StoreHouse/StoreHouseUI",
				"Prefabs/CityBuildingUI/ResourceBuildingMgr", "Prefabs/Lottery/LotteryUI", "Prefabs/ArmTower/ArmTowerUI" })
			{
				// Made when the city opens the screen: the city's main screen closes it.
				Engine.PrefabSetups[path] = delegate (GameObject prefab)
				{
					Wire(prefab.transform.Find("CloseBtn").gameObject, WorldUIMain.Instance, "CloseLastUIPanel");
				};
			}
			Engine.PrefabSetups["Prefabs/CityUI/BuildingRequirementItem"] = delegate (GameObject prefab)
			{
				CityBUildingRequireItemMgr row = prefab.GetComponent<CityBUildingRequireItemMgr>();
				Wire(row.GetMoreBtn, row, "ClickGetMore");
			};
			Engine.PrefabSetups[GameAssetCache.CityBuildingUpList] = delegate (GameObject prefab)
			{
				BuildingUpItemList list = prefab.GetComponent<BuildingUpItemList>();
				Wire(prefab.transform.Find("DetailBtn").gameObject, list, "OnClickDetailInfoBtn");
				Wire(prefab.transform.Find("GuideBtn").gameObject, list, "ClickToGuide");
			};
			Engine.PrefabSetups["Prefabs/CityPrefab/CityBuildingText"] = delegate (GameObject prefab)
			{
				CityBuildingText text = prefab.GetComponent<CityBuildingText>();
				GameObject[] buttons = { text.BuildingStateBtn, text.RewardBoxObj };
				string[] clicks = { "OnClickStateBtn", "ClickRewardBox" };
				for (int i = 0; i < buttons.Length; i++)
				{
					UIButtonMessage message = buttons[i].GetComponent<UIButtonMessage>();
					message.target = prefab;
					message.functionName = clicks[i];
				}
			};
			Engine.PrefabSetups["Prefabs/CityPrefab/CityOutPlane"] = delegate (GameObject prefab)
			{
				UIButtonMessage message = prefab.GetComponent<UIButtonMessage>();
				message.target = prefab.GetComponent<CityOutControl>().gameObject;
				message.functionName = "OnClickCV";
			};
		}

		/// <summary>
		/// The factory: the material tip's button that goes to a pirate dropping the material, its
		/// buy button (a tap opens the item window of the material's box) and close button, the
		/// factory screen's three tabs (planes, chips, materials), close button and plane tile (a tap
		/// opens the plane window), the chip window's make, buy and close buttons, and a plane's buff
		/// row (a press shows the buff's tip until released).
		/// </summary>
		static void FactoryPrefabs()
		{
			Engine.PrefabSetups["Prefabs/Factory/AirTipsUI"] = delegate (GameObject prefab)
			{
				AirTipsUI tips = prefab.GetComponent<AirTipsUI>();
				Wire(prefab.transform.Find("GoToPirateBtn").gameObject, tips, "ClickGoToPirate");
				Wire(prefab.transform.Find("BuyBtn").gameObject, tips, "ClickBuy");
				Wire(prefab.transform.Find("CloseBtn").gameObject, tips, "CloseAirTips");
			};
			Engine.PrefabSetups["Prefabs/Factory/FactoryUI"] = delegate (GameObject prefab)
			{
				AirPlaneUI ui = prefab.GetComponent<AirPlaneUI>();
				ui.Buttons = Objects(ui, "Button", 3);
				Wire(ui.Buttons[0], ui, "ClickPlaneBtn");
				Wire(ui.Buttons[1], ui, "ClickChipBtn");
				Wire(ui.Buttons[2], ui, "ClickMaterialBtn");
				Wire(prefab.transform.Find("CloseBtn").gameObject, ui, "ClickClose");
				Wire(ui.PlaneItemPrefab.gameObject, ui.PlaneItemPrefab, "ClickRadioBtn");
			};
			Engine.PrefabSetups["Prefabs/Factory/AirChipMakeUI"] = delegate (GameObject prefab)
			{
				AirChipMakeUI make = prefab.GetComponent<AirChipMakeUI>();
				Wire(make.MakeBtn.gameObject, make, "ClickMake");
				Wire(make.BuyBtn.gameObject, make, "ClickBuy");
				Wire(prefab.transform.Find("CloseBtn").gameObject, make, "ClickClose");
			};
			Engine.PrefabSetups[GameAssetCache.AirBufferItemPath] = delegate (GameObject prefab)
			{
				Press(prefab, prefab.GetComponent<AirBufferItem>(), "ClickIconDown", "ClickIconUp");
			};
		}

		/// <summary>
		/// The forge: the recipe screen's close button and its recipe row, whose tap picks the
		/// recipe (the recipe's material list wires its own craft button); the forge, opened as a
		/// panel, and its normal and instant craft, info and more-info buttons and four material
		/// slots, each showing its material; and the close buttons of the equipment's and the
		/// material's detail windows.
		/// </summary>
		static void EquipmentPrefabs()
		{
			Engine.PrefabSetups[GameAssetCache.EquipMentMakingUI] = delegate (GameObject prefab)
			{
				Wire(prefab.transform.Find("CloseBtn").gameObject, prefab.GetComponent<EquipMentMakingUI>(), "ClickClose");
			};
			Engine.PrefabSetups[GameAssetCache.EquipMentMakingListUI] = delegate (GameObject prefab)
			{
				Wire(prefab, prefab.GetComponent<EquipMentMakingItemListUI>(), "ClickRecipe");
			};
			Engine.PrefabSetups["Prefabs/EquipMentUI/EquipMentComBinUI"] = delegate (GameObject prefab)
			{
				prefab.AddComponent<ComponentBase>();
				EquipmentComBinUI forge = prefab.GetComponent<EquipmentComBinUI>();
				Wire(forge.texture2.gameObject, forge, "MaterailProperty1");
				Wire(forge.texture3.gameObject, forge, "MaterailProperty2");
				Wire(forge.texture4.gameObject, forge, "MaterailProperty3");
				Wire(forge.texture5.gameObject, forge, "MaterailProperty4");
				Wire(forge.RightBtn.gameObject, forge, "ClickNormalCraft");
				Wire(forge.LeftBtn.gameObject, forge, "ClickNowCraft");
				Wire(prefab.transform.Find("InfoBtn").gameObject, forge, "ClickInfo");
				Wire(prefab.transform.Find("MoreInfoBtn").gameObject, forge, "ClickMoreInformation");
			};
			Engine.PrefabSetups["Prefabs/EquipMentUI/EquipMentInforMation"] = delegate (GameObject prefab)
			{
				Wire(prefab.transform.Find("CloseBtn").gameObject, prefab.GetComponent<EquipMentInforMation>(), "ClickClose");
			};
			Engine.PrefabSetups["Prefabs/GemMaterial/GemMateralInformation"] = delegate (GameObject prefab)
			{
				Wire(prefab.transform.Find("CloseBtn").gameObject, prefab.GetComponent<GemMateralInformation>(), "ClickClose");
			};
		}

		/// <summary>
		/// The close buttons of the common windows: the march's troops, the more-info text and the
		/// information window (opened as a window by the upgrade screen's detail, the marketplace's
		/// and the hall of war's info buttons), which the main screen closes.
		/// </summary>
		static void CommonPrefabs()
		{
			Engine.PrefabSetups["Prefabs/CommonWindowPrefab/CmWinMainUI"] = delegate (GameObject prefab)
			{
				Wire(prefab.transform.Find("CloseBtn").gameObject, prefab.GetComponent<CmWinMainUI>(), "Close");
			};
			Engine.PrefabSetups["Prefabs/CommonPrefab/CommonMoreInfoUI"] = delegate (GameObject prefab)
			{
				Wire(prefab.transform.Find("CloseBtn").gameObject, prefab.GetComponent<CommonMoreInfoUI>(), "ClickClose");
			};
			Engine.PrefabSetups[GameAssetCache.CmInfoUIPrefab] = delegate (GameObject prefab)
			{
				Wire(prefab.transform.Find("CloseBtn").gameObject, WorldUIMain.Instance, "CloseUIWindow");
			};
		}

		/// <summary>
		/// The login reward tile's four digit sprites and claim button, the daily activity's three
		/// rows of three tasks (a task's tap opens its detail, whose close and go-to buttons close it
		/// and lead to where the task is done), an event detail's event and ranking tabs, history
		/// and all prizes buttons, its four help buttons and three prize icons (a press shows the
		/// tip until the press ends), a ranking row's photo (a tap opens the player's profile, or the
		/// alliance's), and the close buttons of the login reward panel, the reward preview, the
		/// online reward pop-up and the event and cross-server history's record window (opened as a
		/// pop-up, which the main screen closes).
		/// </summary>
		static void ActivityPrefabs()
		{
			Engine.PrefabSetups["Prefabs/LoginReward/LoginRewardItem"] = delegate (GameObject prefab)
			{
				LoginRewardItem item = prefab.GetComponent<LoginRewardItem>();
				item.ItemNumSpr = Slots<UISprite>(item, "Num", 4);
				Wire(item.CanGetBtn, item, "ClickFreeGetBtn");
			};
			Engine.PrefabSetups["Prefabs/ActiveDaily/ActiveDailyUI"] = delegate (GameObject prefab)
			{
				ActiveDailyUI ui = prefab.GetComponent<ActiveDailyUI>();
				// The task list: the three rows under the wrap content, one under another, each
				// with its three task slots, in a vertical list whose clipping holds them all. The
				// wrap content looks for its panel on its own object first, where a placeholder
				// would add one: the list's panel is there.
				ui.wrapcontent.gameObject.AddComponent<UIPanel>().baseClipRegion = new Vector4(0, -100, 600, 300);
				ui.wrapcontent.gameObject.AddComponent<UIScrollView>().movement = UIScrollView.Movement.Vertical;
				// The screen shows and hides its rows itself: the wrap content culls none.
				ui.wrapcontent.cullContent = false;
				ui.Rows = Objects(ui.wrapcontent, "Row", 3);
				ui.ThreeItems = new ActiveDailyGetThreeItem[ui.Rows.Length];
				for (int i = 0; i < ui.Rows.Length; i++)
				{
					ui.Rows[i].transform.localPosition = new Vector3(0, -100 * i, 0);
					ui.ThreeItems[i] = ui.Rows[i].AddComponent<ActiveDailyGetThreeItem>();
					ui.ThreeItems[i].DailyGetItems = Slots<ActiveDailyGetItem>(ui.ThreeItems[i], "Task", 3);
				}
			};
			Engine.PrefabSetups[GameAssetCache.ActiveDailyGetDetailPath] = delegate (GameObject prefab)
			{
				ActiveDailyGetDetail detail = prefab.GetComponent<ActiveDailyGetDetail>();
				Wire(prefab.transform.Find("CloseBtn").gameObject, detail, "Close");
				Wire(prefab.transform.Find("GotoBtn").gameObject, detail, "Goto");
			};
			Engine.PrefabSetups[GameAssetCache.ActivityDetailPath] = delegate (GameObject prefab)
			{
				ActivityDetail detail = prefab.GetComponent<ActivityDetail>();
				Wire(detail.EventRankingBtn.gameObject, detail, "ClickEventRank");
				Wire(prefab.transform.Find("HistroyBtn").gameObject, detail, "OnClickHistroyBtn");
				Wire(prefab.transform.Find("AllPrizesBtn").gameObject, detail, "OnClickAllPrizesBtn");
				Wire(detail.EventDetailBtn.gameObject, detail, "ClickEvent");
				Press(detail.EventTypeDesBtn, detail, "OnClickEventTypeDesDown", "OnClickEventTypeDesUp");
				Press(detail.EventRankTotalDesBtn, detail, "OnClickEventRankDesDown", "OnClickEventRankDesUp");
				Press(detail.EventGetWayDesBtn, detail, "OnClickGetWayDesDown", "OnClickGetWayUp");
				Press(detail.EventRankDesBtn, detail, "OnClickRankDesDown", "OnClickRankDesUp");
				// The prize icons' tips close as the help buttons' do.
				Press(detail.prizeIcon1.gameObject, detail, "ClickIcon1", "OnClickEventTypeDesUp");
				Press(detail.prizeIcon2.gameObject, detail, "ClickIcon2", "OnClickEventTypeDesUp");
				Press(detail.prizeIcon3.gameObject, detail, "ClickIcon3", "OnClickEventTypeDesUp");
			};
			Engine.PrefabSetups["Prefabs/Activity/ActivityRankList"] = delegate (GameObject prefab)
			{
				ActivityRankList row = prefab.GetComponent<ActivityRankList>();
				Wire(row.Iconimage.gameObject, row, "OnClickPlayerIcon");
				Wire(row.AllianceIconimage.gameObject, row, "OnClickPlayerIcon");
			};
			Engine.PrefabSetups["Prefabs/LoginReward/LoginRewardUI"] = delegate (GameObject prefab)
			{
				Wire(prefab.transform.Find("CloseBtn").gameObject, prefab.GetComponent<LoginRewardUI>(), "Close");
			};
			Engine.PrefabSetups["Prefabs/Activity/ActivityRewardInformation"] = delegate (GameObject prefab)
			{
				Wire(prefab.transform.Find("CloseBtn").gameObject, prefab.GetComponent<ActivityRewardInformation>(), "Close");
			};
			Engine.PrefabSetups["Prefabs/OnlineReward/OnlineRewardGet"] = delegate (GameObject prefab)
			{
				Wire(prefab.transform.Find("CloseBtn").gameObject, prefab.GetComponent<RewardGet>(), "Close");
			};
			Engine.PrefabSetups[GameAssetCache.ActivityHistroyDetailPath] = delegate (GameObject prefab)
			{
				Wire(prefab.transform.Find("CloseBtn").gameObject, WorldUIMain.Instance, "CloseWindowsBase");
			};
		}

		/// <summary>
		/// The base's two carrier cards (sell, repair and deploy buttons), its left and right arrows,
		/// strengthen, grade and research buttons, the research row's gold buy, get and pay buttons
		/// and its carrier's head (a press shows the description until released), the repair box's
		/// OK button, the skill panel's skill button and close button, the deploy window's OK and
		/// close buttons, the carrier class window's three material slots (a press shows the item's
		/// tip), grade and close buttons, the sale box (opened as a window), its two confirm buttons
		/// and their cancel buttons (the first one's closes the box), the plane window's three tabs,
		/// remake, resolve and close buttons,
		/// upgrade and quality buttons, material slot and quality material (a press opens its pirate
		/// tip), its icon and count (a press shows their tip) and its two risen-number labels, hidden
		/// as their fade ends, the remake window's remake and close buttons, the resolve pop-up's OK,
		/// cancel and close buttons, the material window's two quality frames, slider and add, cut,
		/// OK and close buttons, the academy's three tabs (war skills, development skills, upgrade),
		/// its box panel (a press clears the highlight), five condition rows, whose go-to button leads
		/// to what the row lacks (the skill, lit on its tab; the items; the queue's speed-up), and
		/// research, gold and close buttons, the full skill card's icon (a press shows the skill's
		/// tip) and close button, the gold carrier offer's buy and close buttons, and the warship
		/// lab's and weapon detail's close buttons. The base's base and upgrade tabs and its level-up
		/// button (a tap opens the experience items); the harbour carrier's panel, with the same
		/// strengthen, level-up and grade buttons, and its close button. A pop-up with no close of its
		/// own is closed by the main screen.
		/// </summary>
		static void CarrierPrefabs()
		{
			Engine.PrefabSetups["Prefabs/Base/CVBaseUI"] = delegate (GameObject prefab)
			{
				CVBaseUI ui = prefab.GetComponent<CVBaseUI>();
				foreach (CVList card in new CVList[] { ui.CVListObj1, ui.CVListObj2 })
				{
					Wire(card.transform.Find("SellBtn").gameObject, card, "OnClickSell");
					Wire(card.transform.Find("CureBtn").gameObject, card, "OnClickCure");
					Wire(card.transform.Find("DeployBtn").gameObject, card, "OnClickDeploy");
				}
				Wire(ui.LeftCVBtn, ui, "OnClickLeft");
				Wire(ui.RightCVBtn, ui, "OnClickRight");
				Wire(prefab.transform.Find("StrengthenBtn").gameObject, ui, "OnClickStrengthBtn");
				Wire(prefab.transform.Find("UpgradeBtn").gameObject, ui, "OnClickUpgrade");
				Wire(prefab.transform.Find("UpQualityBtn").gameObject, ui, "OnClickUpQua");
				Wire(ui.CVBaseBtn, ui, "OnClickBaseBtn");
				Wire(ui.CVResearchBtn, ui, "OnClickResearchBtn");
				Wire(ui.CVUpdateBtn, ui, "OnClickUpdateBtn");
				// The upgrade tab's list is built in its panel.
				ui.UpdatePanel.transform.parent = ui.CVUpdatePanel.transform;
			};
			Engine.PrefabSetups[GameAssetCache.CVMainCityPanelStr] = delegate (GameObject prefab)
			{
				CVMainCityPanel panel = prefab.GetComponent<CVMainCityPanel>();
				Wire(prefab.transform.Find("StrengthenBtn").gameObject, panel, "OnClickStrengthBtn");
				Wire(prefab.transform.Find("UpgradeBtn").gameObject, panel, "OnClickUpgrade");
				Wire(prefab.transform.Find("UpQualityBtn").gameObject, panel, "OnClickUpQua");
				Wire(prefab.transform.Find("CloseBtn").gameObject, panel, "OnClickCloseBtn");
			};
			Engine.PrefabSetups["Prefabs/Base/CVResearchList"] = delegate (GameObject prefab)
			{
				CVResearchList row = prefab.GetComponent<CVResearchList>();
				Wire(row.OnlyBuyObj.transform.Find("BuyBtn").gameObject, row, "OnClickBuyBtn");
				Wire(row.GetBtn.gameObject, row, "OnClickGetBtn");
				Wire(row.PayButBtn.gameObject, row, "OnClickPayBuyBtn");
				Press(row.CVHeadTexture.gameObject, row, "OnClickCVDown", "OnClickCVUp");
			};
			Engine.PrefabSetups["Prefabs/Base/CVCureBox"] = delegate (GameObject prefab)
			{
				Wire(prefab.transform.Find("OKBtn").gameObject, prefab.GetComponent<CVCureBox>(), "OnClickOkBtn");
			};
			Engine.PrefabSetups["Prefabs/Base/CVSkillPanel"] = delegate (GameObject prefab)
			{
				CVSkillPanel panel = prefab.GetComponent<CVSkillPanel>();
				Wire(panel.SkillItemPrefab.UpBtn.gameObject, panel.SkillItemPrefab, "OnClickUp");
				Wire(prefab.transform.Find("CloseBtn").gameObject, panel, "ClickClose");
			};
			Engine.PrefabSetups["Prefabs/Base/CVPlaneDeployUI"] = delegate (GameObject prefab)
			{
				CVPlaneDeployUI deploy = prefab.GetComponent<CVPlaneDeployUI>();
				Wire(deploy.OKBtn.gameObject, deploy, "ClickOK");
				Wire(prefab.transform.Find("CloseBtn").gameObject, deploy, "ClickClose");
			};
			Engine.PrefabSetups["Prefabs/Base/CVBaseClassUIPrefab"] = delegate (GameObject prefab)
			{
				CVBaseClassUI ui = prefab.GetComponent<CVBaseClassUI>();
				ui.NeedItems = Slots<BaseClassMaterItemUI>(ui, "NeedItem", 3);
				foreach (BaseClassMaterItemUI item in ui.NeedItems)
				{
					Press(item.gameObject, item, "ClickPhotoDown", "ClickPhotoUp");
				}
				Wire(prefab.transform.Find("UpQuaBtn").gameObject, ui, "OnClickUpQua");
				Wire(prefab.transform.Find("CloseBtn").gameObject, ui, "ClickClose");
			};
			Engine.PrefabSetups["Prefabs/Base/CVSellMsgBox"] = delegate (GameObject prefab)
			{
				prefab.AddComponent<ComponentBase>();
				CVSellMsgBox box = prefab.GetComponent<CVSellMsgBox>();
				Wire(box.OKPanel.transform.Find("OKBtn").gameObject, box, "OnClickOkBtn");
				Wire(box.OKPanel.transform.Find("CancelBtn").gameObject, WorldUIMain.Instance, "CloseWindowsBase");
				Wire(box.AgainOKPanel.transform.Find("OKBtn").gameObject, box, "OnClickAgainOkBtn");
				Wire(box.AgainOKPanel.transform.Find("CancelBtn").gameObject, box, "OnClickAgainCancel");
			};
			Engine.PrefabSetups["Prefabs/Factory/AirInfoUI"] = delegate (GameObject prefab)
			{
				AirInfoUI ui = prefab.GetComponent<AirInfoUI>();
				ui.Buttons = Objects(ui, "Button", 3);
				Wire(ui.Buttons[0], ui, "ClickAirBtn");
				Wire(ui.Buttons[1], ui, "ClickUpgradeBtn");
				Wire(ui.Buttons[2], ui, "ClickQualityBtn");
				ui.Airupgrade.MaterItem = Slots<AirUpgradeMaterItem>(ui.Airupgrade, "MaterItem", 1);
				foreach (AirUpgradeMaterItem item in ui.Airupgrade.MaterItem)
				{
					Press(item.gameObject, item, "ClickIconDown", null);
				}
				Wire(ui.Airupgrade.UPbtn.gameObject, ui.Airupgrade, "ClickUPBtn");
				Wire(ui.Airquality.QualityBtn.gameObject, ui.Airquality, "ClickAdvanceBtn");
				Wire(ui.Airinfo.RemakeBtn.gameObject, ui.Airinfo, "ClickRemake");
				Wire(ui.Airinfo.ResolveBtn.gameObject, ui.Airinfo, "ClickResolve");
				Wire(prefab.transform.Find("CloseBtn").gameObject, ui, "ClickClose");
				Press(ui.PlaneIcon.gameObject, ui, "PressIcon", "RelaseIcon");
				Press(ui.PlaneNumLabel.gameObject, ui, "ClickAirNumsDown", "ClickAirNumsUp");
				foreach (AirAddNums add in new AirAddNums[] { ui.AddAttack, ui.AddAirNums })
				{
					add.TA.onFinished.Add(new EventDelegate(add, "TweenAFinish"));
				}
				Press(ui.Airquality.ItemIcon.gameObject, ui.Airquality, "ClickItemDown", "ClickItemUP");
			};
			Engine.PrefabSetups[GameAssetCache.AirRemakeUIStr] = delegate (GameObject prefab)
			{
				AirRemakeUI remake = prefab.GetComponent<AirRemakeUI>();
				Wire(remake.RemakeBtn.gameObject, remake, "ClickRemakeBtn");
				Wire(prefab.transform.Find("CloseBtn").gameObject, remake, "CloseBtn");
			};
			Engine.PrefabSetups["Prefabs/Factory/AirResolveUI"] = delegate (GameObject prefab)
			{
				AirResolve resolve = prefab.GetComponent<AirResolve>();
				Wire(prefab.transform.Find("OKBtn").gameObject, resolve, "AirResolveClick");
				Wire(prefab.transform.Find("CancelBtn").gameObject, resolve, "CancelBtn");
				Wire(prefab.transform.Find("CloseBtn").gameObject, resolve, "CloseBtn");
			};
			Engine.PrefabSetups["Prefabs/Factory/AirMaterialInfo"] = delegate (GameObject prefab)
			{
				AirMaterialInfo info = prefab.GetComponent<AirMaterialInfo>();
				info.QualityKT = Slots<UISprite>(info, "QualityKT", 2);
				info.ChooseSlider.onChange.Add(new EventDelegate(info, "SliderChange"));
				Wire(prefab.transform.Find("AddBtn").gameObject, info, "ClickAddBtn");
				Wire(prefab.transform.Find("CutBtn").gameObject, info, "ClickCutBtn");
				Wire(info.OKBtn.gameObject, info, "ClickOK");
				Wire(prefab.transform.Find("CloseBtn").gameObject, info, "CloseWindow");
			};
			Engine.PrefabSetups["Prefabs/LabImproved/LabImprovedUI"] = delegate (GameObject prefab)
			{
				StrengthenAcademyUI ui = prefab.GetComponent<StrengthenAcademyUI>();
				ui.Buttons = Objects(ui, "Button", 3);
				Wire(ui.Buttons[0], ui, "ClickWarSkill");
				Wire(ui.Buttons[1], ui, "ClickDevelopSkill");
				Wire(ui.Buttons[2], ui, "ClickUpBtn");
				Press(ui.BoxPanel, ui, "PressBoxPanel", null);
			};
			Engine.PrefabSetups[GameAssetCache.StrengthenFullSkillPath] = delegate (GameObject prefab)
			{
				StrengthenFullSkill full = prefab.GetComponent<StrengthenFullSkill>();
				Press(full.Icon.gameObject, full, "ClickIcon", "ClickIconUp");
				Wire(prefab.transform.Find("CloseBtn").gameObject, full, "ClickClose");
			};
			Engine.PrefabSetups[GameAssetCache.CVBaseUI_CvGoldBuyItem] = delegate (GameObject prefab)
			{
				CvGoldBuyItem offer = prefab.GetComponent<CvGoldBuyItem>();
				Wire(offer.BuyAndUp.gameObject, offer, "ClickBuyBt");
				Wire(prefab.transform.Find("CloseBtn").gameObject, WorldUIMain.Instance, "CloseWindowsBase");
			};
			Engine.PrefabSetups["Prefabs/LabImproved/StrengthenOneSkill"] = delegate (GameObject prefab)
			{
				StrengthenOneSkill one = prefab.GetComponent<StrengthenOneSkill>();
				one.Requires = Slots<LabRequireitem>(one, "Require", 5);
				foreach (LabRequireitem row in one.Requires)
				{
					Wire(row.getMoreBtn, row, "ClickGoTo");
				}
				Wire(one.ResearchBtn.gameObject, one, "ClickResearch");
				Wire(one.GoldBtn.gameObject, one, "ClickGoldResearch");
				Wire(prefab.transform.Find("CloseBtn").gameObject, one, "ClickClose");
			};
			Engine.PrefabSetups["Prefabs/LabWarship/WarshipAcademyUI"] = delegate (GameObject prefab)
			{
				Wire(prefab.transform.Find("CloseBtn").gameObject, prefab.GetComponent<WarshipAcademyUI>(), "ClickClose");
			};
			foreach (string path in new string[] { "Prefabs/Shipyard/WarShipWeaponDetail", "Prefabs/Shipyard/WarShipWeaponDetailActive" })
			{
				Engine.PrefabSetups[path] = delegate (GameObject prefab)
				{
					Wire(prefab.transform.Find("CloseBtn").gameObject, prefab.GetComponent<WarShipWeaponDetail>(), "ClickClose");
				};
			}
		}

		/// <summary>
		/// The pirate finder's four row backgrounds and its row's go button; the wonder panel's
		/// three button layouts (3, 4 and 5 slots), its bookmark and share buttons, and its button
		/// prefab, whose tap opens the button's screen; the wonder reward screen's five tiers, its
		/// two help buttons (a press shows the help, the release hides it) and its close button,
		/// which closes the panel on top; the wonder title row, whose tap opens its card; the
		/// battle history's play and close buttons and its row, whose tap marks the battle to play;
		/// the cross-server screen's three zone buttons, join,
		/// ranking, history, help and all-rewards buttons, and its detail's three rows of the
		/// player's neighbourhood and its close button; the pirate finder's close button and its
		/// row's edit button, which opens the row's level editor.
		/// </summary>
		static void WorldPrefabs()
		{
			Engine.PrefabSetups["Prefabs/Pirate/PirateFindUI"] = delegate (GameObject prefab)
			{
				PirateFindUI ui = prefab.GetComponent<PirateFindUI>();
				ui.Back = Objects(ui, "Back", 4);
				Wire(prefab.transform.Find("CloseBtn").gameObject, ui, "Close");
			};
			Engine.PrefabSetups[GameAssetCache.PirateFindItemPath] = delegate (GameObject prefab)
			{
				PirateFindItem item = prefab.GetComponent<PirateFindItem>();
				Wire(prefab.transform.Find("GoBtn").gameObject, item, "GoToPirate");
				Wire(prefab.transform.Find("EditBtn").gameObject, item, "EditPirateTarget");
			};
			Engine.PrefabSetups["Prefabs/Miracle/WorldMiralceUI"] = delegate (GameObject prefab)
			{
				WorldMiralceUI ui = prefab.GetComponent<WorldMiralceUI>();
				ui.BtContrl = Objects(ui, "Layout", 3);
				ui.AllBtContrl = new BtType[3];
				for (int i = 0; i < 3; i++)
				{
					ui.AllBtContrl[i] = new BtType();
					ui.AllBtContrl[i].btType = Objects(ui.BtContrl[i].transform, "Slot", 3 + i);
				}
				ui.miracleBtInfo = Resources.Load<GameObject>("Prefabs/Miracle/MiracleBtInfo");
				Wire(prefab.transform.Find("BookmarkBtn").gameObject, ui, "OnColler");
				Wire(prefab.transform.Find("ShareBtn").gameObject, ui, "ShareLand");
			};
			Engine.PrefabSetups["Prefabs/Miracle/MiracleBtInfo"] = delegate (GameObject prefab)
			{
				Wire(prefab, prefab.GetComponent<MiracleBtInfo>(), "MirBtOnClick");
			};
			Engine.PrefabSetups["Prefabs/Miracle/MiracleRewardUI"] = delegate (GameObject prefab)
			{
				MiracleReward reward = prefab.GetComponent<MiracleReward>();
				reward.pointItemList = new List<MiracleReward.PoinItem>();
				for (int i = 0; i < 5; i++)
				{
					reward.pointItemList.Add(Tier(prefab.transform.Find("Tier" + i)));
				}
				Press(reward.btnTopHelp, reward, "OnClickDownTopBtn", "OnCloseTip");
				Press(reward.btnBottomHelp, reward, "OnClickDownBottomBtn", "OnCloseTip");
				Wire(prefab.transform.Find("CloseBtn").gameObject, WorldUIMain.Instance, "CloseLastUIPanel");
			};
			Engine.PrefabSetups[GameAssetCache.MiracleSinglePreMin] = delegate (GameObject prefab)
			{
				Wire(prefab, prefab.GetComponent<MiracleSinglePre>(), "OnClicks");
			};
			Engine.PrefabSetups["Prefabs/Miracle/MiracleHistoryUI"] = delegate (GameObject prefab)
			{
				MiracleHistoryUI history = prefab.GetComponent<MiracleHistoryUI>();
				Wire(history.MiraclePlay, history, "ClickPlayBt");
				Wire(prefab.transform.Find("CloseBtn").gameObject, history, "CloseWindow");
			};
			Engine.PrefabSetups[GameAssetCache.MiracleHistoryItemPre] = delegate (GameObject prefab)
			{
				Wire(prefab, prefab.GetComponent<MiracleHistoryItem>(), "OnClicks");
			};
			Engine.PrefabSetups["Prefabs/CrossServer/CrossServerUI"] = delegate (GameObject prefab)
			{
				CrossServerUI ui = prefab.GetComponent<CrossServerUI>();
				ui.CompetitionAreaBtns = Slots<UIRadioButton>(ui, "Zone", 3);
				Wire(ui.CompetitionAreaBtns[0].gameObject, ui, "ClickT1Btn");
				Wire(ui.CompetitionAreaBtns[1].gameObject, ui, "ClickT2Btn");
				Wire(ui.CompetitionAreaBtns[2].gameObject, ui, "ClickT3Btn");
				ui.TransFerBtnBgs = Slots<UISprite>(ui.TransFerBtn, "Bg", 1);
				Wire(ui.TransFerBtn.gameObject, ui, "ClickTransferBtn");
				Wire(prefab.transform.Find("RankBtn").gameObject, ui, "ClickRank");
				Wire(prefab.transform.Find("HistroyBtn").gameObject, ui, "ClickHistroy");
				Wire(prefab.transform.Find("TitleTipsBtn").gameObject, ui, "ClickTitleTips");
				Wire(prefab.transform.Find("RewardTipsBtn").gameObject, ui, "ClickReawardTips");
				Wire(prefab.transform.Find("AllRewardBtn").gameObject, ui, "ClickAllReward");
			};
			Engine.PrefabSetups["Prefabs/CrossServer/CrossServerDetail"] = delegate (GameObject prefab)
			{
				CrossServerDetail detail = prefab.GetComponent<CrossServerDetail>();
				detail.MyRanks = Slots<WorldBossHistroyItem>(detail, "MyRank", 3);
				Wire(prefab.transform.Find("CloseBtn").gameObject, detail, "CloseWindows");
			};
		}

		/// <summary>
		/// The world's windows: the scout's confirm button, the search's go button, the bookmark's
		/// save button, the bookmark list's rows (a tap goes to the bookmark), the boss's attack
		/// button, the wonder fight panel's history button, the wonder titles' king's title (a tap
		/// opens its card) and two cards (a held
		/// title's card: its change button, its close button and a tap on its player), the mini
		/// map's close button, and each window's close button.
		/// </summary>
		static void WorldWindowPrefabs()
		{
			Engine.PrefabSetups["Prefabs/WorldUI/WorldScoutUI"] = delegate (GameObject prefab)
			{
				WorldScoutUI ui = prefab.GetComponent<WorldScoutUI>();
				Wire(prefab.transform.Find("ScoutBtn").gameObject, ui, "OnScout");
				Wire(prefab.transform.Find("CloseBtn").gameObject, ui, "Close");
			};
			Engine.PrefabSetups["Prefabs/WorldUI/WorldSearchUI"] = delegate (GameObject prefab)
			{
				WorldSearchUI ui = prefab.GetComponent<WorldSearchUI>();
				Wire(prefab.transform.Find("GotoBtn").gameObject, ui, "OnGoto");
				Wire(prefab.transform.Find("CloseBtn").gameObject, ui, "Close");
			};
			Engine.PrefabSetups["Prefabs/WorldUI/WorldCollectEditUI"] = delegate (GameObject prefab)
			{
				WorldCollectEditUI ui = prefab.GetComponent<WorldCollectEditUI>();
				Wire(prefab.transform.Find("SaveBtn").gameObject, ui, "OnSave");
				Wire(prefab.transform.Find("CloseBtn").gameObject, ui, "Close");
			};
			Engine.PrefabSetups["Prefabs/WorldBoss/WorldBossUI"] = delegate (GameObject prefab)
			{
				WorldBossUI ui = prefab.GetComponent<WorldBossUI>();
				Wire(ui.AttackBtn, ui, "OnAttack");
				Wire(prefab.transform.Find("CloseBtn").gameObject, ui, "Close");
			};
			Engine.PrefabSetups["Prefabs/Miracle/MiracleActioningUI"] = delegate (GameObject prefab)
			{
				MiracleActioningUI ui = prefab.GetComponent<MiracleActioningUI>();
				Wire(prefab.transform.Find("HistoryBtn").gameObject, ui, "OnHistory");
				Wire(prefab.transform.Find("CloseBtn").gameObject, ui, "Close");
			};
			Engine.PrefabSetups["Prefabs/Miracle/MiracleDesNameUI"] = delegate (GameObject prefab)
			{
				MiracleNameUI ui = prefab.GetComponent<MiracleNameUI>();
				Wire(prefab.transform.Find("CloseBtn").gameObject, ui, "Close");
				Wire(ui.King.gameObject, ui.King, "OnClicks");
				foreach (MiracleChangeInfo card in new MiracleChangeInfo[] { ui.noPlayerInfo, ui.PlayerInfo })
				{
					Wire(card.Cancel.gameObject, card, "ChangeName");
					Wire(card.transform.Find("CloseBtn").gameObject, card, "onClicks");
					Wire(card.UITiggerOnClick.gameObject, card, "SetHavePlayerClick");
				}
			};
			CloseButton<WorldLittleDiTuUI>("Prefabs/WorldUI/WorldLittleDiTuUI", "Destroy");
			CloseButton<WorldCollectUI>(GameAssetCache.WorldCollectUIPath, "Close");
			Engine.PrefabSetups[GameAssetCache.WorldCollectItemUIPath] = delegate (GameObject prefab)
			{
				Wire(prefab, prefab.GetComponent<WorldCollectItemUI>(), "OnGoto");
			};
			CloseButton<WorldHallofFamePanel>("Prefabs/WorldUI/WorldHallofFamePanel", "Close");
			CloseButton<WorldArmSendFormationUI>("Prefabs/WorldUI/WorldArmSendFormationUI", "Close");
			CloseButton<DockFormationInfo>("Prefabs/Dock/DockFormationInfo", "Close");
			CloseButton<DockRedLightAlert>("Prefabs/Dock/DockRedLightAlert", "Close");
			CloseButton<DockRedLightTip>("Prefabs/Dock/DockRedLightTip", "Close");
			CloseButton<PirateFindEditUI>("Prefabs/Pirate/PirateFindEditUI", "Close");
			CloseButton<WorldLandCityUIInfo>("Prefabs/WorldUI/WorldLandCityUIInfo", "Close");
			CloseButton<WorldLandResUIInfo>("Prefabs/WorldUI/WorldLandResUIInfo", "Close");
			CloseButton<WorldLandWonderUI>("Prefabs/WorldUI/WorldLandWonderUIInfo", "Close");
			CloseButton<WorldWonderViewArmyUI>("Prefabs/WorldUI/WorldWonderViewArmyUI", "Close");
		}

		/// <summary>
		/// The alliance's windows' close buttons; the hall of war's info button, which opens the
		/// building's information window (the InfoUI prefab carries InformationUI); the hall of
		/// war's row: a tap on it lists the rally's troops, its join button joins the rally; and a
		/// troop row's send-home buttons (the embassy's, the wonder's recall and go-home), its arrow
		/// (a tap turns it up or down) and the end of its list's tween (a scale tween, off until
		/// played).
		/// </summary>
		static void AlliancePrefabs()
		{
			CloseButton<AllianceInformation>("Prefabs/Alliance/AllianceInformation", "CloseUIWindow");
			CloseButton<AllianceTowerDoanteRankUI>("Prefabs/Alliance/AllianceTowerDoanteRankUI", "CloseUIWindow");
			CloseButton<AllianceTowerTechTreeUI>("Prefabs/Alliance/AllianceTowerTechTreeUI", "CloseUIWindow");
			Engine.PrefabSetups[GameAssetCache.HallOfWarUIStr] = delegate (GameObject prefab)
			{
				Wire(prefab.transform.Find("InfoBtn").gameObject, prefab.GetComponent<HallOfWarUI>(), "ClickInformation");
			};
			Engine.PrefabSetups["Prefabs/DockArti/WarItemList"] = delegate (GameObject prefab)
			{
				WarItemList row = prefab.GetComponent<WarItemList>();
				Wire(prefab, row, "ClickOpen");
				Wire(row.JoinBtn, row, "ClickJoin");
				row.TroopTable.GetComponent<UITable>().columns = 1;
			};
			Engine.PrefabSetups[GameAssetCache.HallRallyItemListStr] = delegate (GameObject prefab)
			{
				HallRallyItemList troop = prefab.GetComponent<HallRallyItemList>();
				Wire(prefab.transform.Find("SendHomeBtn").gameObject, troop, "ClickSendHomeBtn");
				Wire(prefab.transform.Find("WonderSendHomeBtn").gameObject, troop, "ClickWonderTroopsSendHome");
				Wire(prefab.transform.Find("WonderGoHomeBtn").gameObject, troop, "ClickWonderTroopsGoHome");
				Wire(troop.OpenSprite.gameObject, troop, "OnClickOpenSprite");
				TweenScale tween = prefab.GetComponent<TweenScale>();
				tween.enabled = false;
				tween.onFinished.Add(new EventDelegate(troop, "EmbassyListFinish"));
			};
		}

		/// <summary>
		/// The settings' list of blocked players: its close button; the music window's background
		/// and music switches, and the battle call and confirmation windows' switches.
		/// </summary>
		static void MorePrefabs()
		{
			CloseButton<ChatBlockManage>("Prefabs/Chat/ChatBlockManage", "CloseUIWindow");
			Engine.PrefabSetups[GameAssetCache.MusicVolumeControlPanel] = delegate (GameObject prefab)
			{
				MusicVolumeControlPanel music = prefab.GetComponent<MusicVolumeControlPanel>();
				Wire(music.BgStateBgSpr.gameObject, music, "OnClickChangeBg");
				Wire(music.MusicStateBgSpr.gameObject, music, "OnClickChangeMusic");
			};
			Engine.PrefabSetups[GameAssetCache.BattleVolumeControlPanel] = delegate (GameObject prefab)
			{
				BattleVolumeControl battle = prefab.GetComponent<BattleVolumeControl>();
				Wire(battle.StateBgSpr.gameObject, battle, "OnClickChange");
			};
			Engine.PrefabSetups[GameAssetCache.ReconfirmControlPanel] = delegate (GameObject prefab)
			{
				ReconfirmControlPanel reconfirm = prefab.GetComponent<ReconfirmControlPanel>();
				Wire(reconfirm.StateBgSpr.gameObject, reconfirm, "OnClickChange");
			};
		}

		/// <summary>
		/// A window whose CloseBtn child calls its script's close method.
		/// </summary>
		static void CloseButton<T>(string path, string method) where T : MonoBehaviour
		{
			Engine.PrefabSetups[path] = delegate (GameObject prefab)
			{
				Wire(prefab.transform.Find("CloseBtn").gameObject, prefab.GetComponent<T>(), method);
			};
		}

		/// <summary>
		/// A wonder reward tier: its labels, icons and panels, each a child named after its field.
		/// </summary>
		static MiracleReward.PoinItem Tier(Transform root)
		{
			MiracleReward.PoinItem tier = new MiracleReward.PoinItem();
			tier.labelTargetPoint = root.Find("labelTargetPoint").GetComponent<UILabel>();
			tier.spriteTargetPoint = root.Find("spriteTargetPoint").GetComponent<UISprite>();
			tier.itemObj = root.Find("itemObj").gameObject;
			tier.lableTitle = root.Find("lableTitle").GetComponent<UILabel>();
			tier.labelContent = root.Find("labelContent").GetComponent<UILabel>();
			tier.labelCount = root.Find("labelCount").GetComponent<UILabel>();
			tier.spItemBg = root.Find("spItemBg").GetComponent<UISprite>();
			tier.spItemIcon = root.Find("spItemIcon").GetComponent<UITexture>();
			tier.spriteBg = root.Find("spriteBg").GetComponent<UISprite>();
			tier.effectObj = root.Find("effectObj").gameObject;
			tier.cvObj = root.Find("cvObj").gameObject;
			tier.cvIcon = root.Find("cvIcon").GetComponent<UITexture>();
			tier.cvName = root.Find("cvName").GetComponent<UILabel>();
			tier.planeObj = root.Find("planeObj").gameObject;
			tier.planeIcon = root.Find("planeIcon").GetComponent<UITexture>();
			tier.plabeName = root.Find("plabeName").GetComponent<UILabel>();
			return tier;
		}

		/// <summary>
		/// The pay buttons: a gold package's, a charge activity's (and its pop-up button), a
		/// promotion row's (and its carrier's and plane's icons: the carrier's description, the
		/// plane's info), the full-screen offer's (and its close and pop-up buttons), the month card
		/// offer's (and its close button) and the pay pop-up's (and its close button); the pay
		/// screen's info button and its charge activities'
		/// pages (in a scroll view that centres one) and left button; the pay info window's close
		/// button; the pay reward's claim button; the promotion panel's four tabs, its invest plan's
		/// buy and pay buttons, its cost rank's rank, go-to-store and claim buttons, its continuous
		/// pay's claim buttons, and both pages' plane icons (a tip, or the plane's info) and carrier
		/// icons (the carrier's description, lifted out of the scrolling list); and the cost
		/// ranking's refresh and close buttons and its list, a vertical scroll view with four rows
		/// to wrap.
		/// </summary>
		static void PayPrefabs()
		{
			Engine.PrefabSetups["Prefabs/Pay/payList"] = delegate (GameObject prefab)
			{
				payInfo info = prefab.GetComponent<payInfo>();
				Wire(info.button.gameObject, info, "Btn_Pay");
			};
			Engine.PrefabSetups["Prefabs/Pay/PayActivity"] = delegate (GameObject prefab)
			{
				PayActivity pay = prefab.GetComponent<PayActivity>();
				Wire(pay.PayBtn.gameObject, pay, "Btn_Pay");
				Wire(prefab.transform.Find("PopupBtn").gameObject, pay, "Btn_PayToPopuForWindow");
			};
			Engine.PrefabSetups[GameAssetCache.PayPopupPayUIFullScreen] = delegate (GameObject prefab)
			{
				FullScreenPop offer = prefab.GetComponent<FullScreenPop>();
				Wire(offer.PayBtn.gameObject, offer, "Btn_Pay");
				Wire(prefab.transform.Find("CloseBtn").gameObject, offer, "Btn_ClickClosePayToPopup");
				Wire(prefab.transform.Find("PopupBtn").gameObject, offer, "Btn_PayToPopuForWindow");
			};
			Engine.PrefabSetups[GameAssetCache.PayMonthRewardUIStr] = delegate (GameObject prefab)
			{
				PayMonthRewardUI card = prefab.GetComponent<PayMonthRewardUI>();
				Wire(prefab.transform.Find("PayBtn").gameObject, card, "OnClickPayBtn");
				Wire(prefab.transform.Find("CloseBtn").gameObject, card, "OnClickClose");
			};
			Engine.PrefabSetups[GameAssetCache.PayUIPrefabStr] = delegate (GameObject prefab)
			{
				PayUIS pay = prefab.GetComponent<PayUIS>();
				Wire(prefab.transform.Find("InfoBtn").gameObject, pay, "BtnPayInformation");
				// The charge activities' pages: the table in the scroll view, centred on one page.
				PayAcvitityList list = pay.pal;
				list.actPranet.transform.parent = list._UIScrollView.transform;
				list.uiCenterOnChild = list.actPranet.gameObject.AddComponent<UICenterOnChild>();
				Wire(list.transform.Find("LeftBtn").gameObject, list, "OnClickLeftBtn");
			};
			CloseButton<Pay_Information>(GameAssetCache.Pay_Information, "Btn_CloseWindow");
			Engine.PrefabSetups[GameAssetCache.PayToPopuForWindow] = delegate (GameObject prefab)
			{
				Pay_ToPopup popup = prefab.GetComponent<Pay_ToPopup>();
				Wire(prefab.transform.Find("PayBtn").gameObject, popup, "Btn_pay");
				Wire(prefab.transform.Find("CloseBtn").gameObject, popup, "Btn_ClickClosePayToPopup");
			};
			Engine.PrefabSetups[GameAssetCache.PayRewardUI] = delegate (GameObject prefab)
			{
				Wire(prefab.transform.Find("GetBtn").gameObject, prefab.GetComponent<PayRewardUI>(), "lingqu");
			};
			Engine.PrefabSetups["Prefabs/Pay/PayActivityPanelEntry"] = delegate (GameObject prefab)
			{
				PayActivityPanelEntry entry = prefab.GetComponent<PayActivityPanelEntry>();
				Wire(entry.FunBtn.gameObject, entry, "OnClickBtn");
				PayGetCVControl cv = entry.GetCVObj.GetComponent<PayGetCVControl>();
				Wire(cv.CVIcon.gameObject, cv, "OnClickCVDes");
				PayGetPlaneControl plane = entry.GetPlaneObj.GetComponent<PayGetPlaneControl>();
				Wire(plane.PlaneIcon.gameObject, plane, "OnClickIcon");
			};
			Engine.PrefabSetups["Prefabs/Pay/PayActivityPanel"] = delegate (GameObject prefab)
			{
				PayActivityPanel panel = prefab.GetComponent<PayActivityPanel>();
				Wire(panel.Btn1, panel, "OnClickBtn1");
				Wire(panel.Btn2, panel, "OnClickBtn2");
				Wire(panel.Btn3, panel, "OnClickBtn3");
				Wire(panel.Btn4, panel, "OnClickBtn4");
				Wire(panel.investPlanPanel.FunBtn, panel.investPlanPanel, "OnClickInvestBtn");
				Wire(panel.investPlanPanel.transform.Find("ToPayBtn").gameObject, panel.investPlanPanel, "OnClickToPayBtn");
				Wire(panel.consumePanel_2.ClickRankLab.gameObject, panel.consumePanel_2, "OnClickRank");
				Wire(panel.consumePanel_2.transform.Find("GoToStoreBtn").gameObject, panel.consumePanel_2, "OnClickGoToStore");
				PayActivityConsume_2Panel spend = panel.consumePanel_2;
				Wire(spend.Consume_2_RewardItemBtn.gameObject, spend, "OnClickDailyGetBtn");
				Wire(spend.Consume_2_RewardPlaneIcon.gameObject, spend, "OnClickPlaneIcon");
				Wire(spend.Consume_2_RewardCVIcon.gameObject, spend, "OnClickCVDes");
				PayActivityContinuousPanel days = panel.continuousPanel;
				Wire(days.Continuous_RewardItemBtn.gameObject, days, "OnClickDailyGetBtn");
				Wire(days.Continuous_RewardPlaneBtn.gameObject, days, "OnClickDailyGetBtn");
				Wire(days.Continuous_RewardCVBtn.gameObject, days, "OnClickDailyGetBtn");
				Wire(days.Continuous_RewardCVIcon.gameObject, days, "OnClickCVDes");
				Wire(days.Continuous_RewardPlaneIcon.gameObject, days, "OnClickPlaneIcon");
				// A carrier's description sits in the final reward's row of the page's scrolling
				// list; its first tap lifts it five levels, onto the page.
				spend.Consume_2_Table.transform.parent = spend.Consume_2_ScrollView.transform;
				spend.Consume_2_Item1.transform.parent = spend.Consume_2_Table.transform;
				spend.Consume_2_CVObj.transform.parent = spend.Consume_2_Item1.transform;
				spend.Consume_2_RewardCVDes.transform.parent = spend.Consume_2_CVObj.transform;
				days.ContinuousPayTable.transform.parent = days.transform.Find("ScrollView");
				days.ContinuousItem1.transform.parent = days.ContinuousPayTable.transform;
				days.ContinuousCVObj.transform.parent = days.ContinuousItem1.transform;
				days.Continuous_RewardCVDes.transform.parent = days.ContinuousCVObj.transform;
				// Each reward icon sits in its reward kind's block; the page shows the block its
				// reward needs, and the continuous page's plane and carrier blocks start hidden.
				spend.Consume_2_RewardPlaneIcon.transform.parent = spend.Consume_2_RewardPlaneObj.transform;
				spend.Consume_2_RewardCVIcon.transform.parent = spend.Consume_2_CVObj.transform;
				days.Continuous_RewardPlaneIcon.transform.parent = days.Continuous_RewardPlaneObj.transform;
				days.Continuous_RewardCVIcon.transform.parent = days.ContinuousCVObj.transform;
				days.Continuous_RewardPlaneObj.SetActive(false);
				days.ContinuousCVObj.SetActive(false);
			};
			Engine.PrefabSetups["Prefabs/Pay/PayActivityCostRankPanel"] = delegate (GameObject prefab)
			{
				// The list's panel clips four rows of 100 down from the first.
				prefab.AddComponent<UIPanel>().baseClipRegion = new Vector4(0f, -150f, 600f, 400f);
				prefab.AddComponent<UIScrollView>().movement = UIScrollView.Movement.Vertical;
				PayActivityCostRankPanel panel = prefab.GetComponent<PayActivityCostRankPanel>();
				for (int i = 0; i < 4; i++)
				{
					panel.ListTable.transform.Find("Row" + i).gameObject.AddComponent<PayActivityCostRankItem>();
				}
				Wire(prefab.transform.Find("UpdateBtn").gameObject, panel, "OnClickUpdateBtn");
				// Opened as a window, and closed as one.
				Wire(prefab.transform.Find("CloseBtn").gameObject, WorldUIMain.Instance, "CloseWindowsBase");
			};
		}

		/// <summary>
		/// The mail row's tick box reports to the row; the compose panel's fields keep the draft
		/// and its send button sends it; the mailbox's write button opens the compose panel; the
		/// mail list's delete, claim-all, select-all and open-all buttons, its operate buttons that
		/// enter and leave select mode, and its load-more row; and the close buttons of the mailbox,
		/// the mail list and the compose panel.
		/// </summary>
		static void MailPrefabs()
		{
			Engine.PrefabSetups[GameAssetCache.MailGroupUIStr] = delegate (GameObject prefab)
			{
				MailGroupUI groups = prefab.GetComponent<MailGroupUI>();
				Wire(prefab.transform.Find("WriteBtn").gameObject, groups, "ClickWriteMail");
				Wire(prefab.transform.Find("CloseBtn").gameObject, groups, "ClickClose");
			};
			Engine.PrefabSetups[GameAssetCache.MailUIStr] = delegate (GameObject prefab)
			{
				MailUI mail = prefab.GetComponent<MailUI>();
				Wire(mail.BottomBtnPanel.transform.Find("DeleteBtn").gameObject, mail, "OnClickDeleteMailBtn");
				Wire(mail.BottomBtnPanel.transform.Find("GetAllBtn").gameObject, mail, "OnClickGetAllReward");
				Wire(mail.BottomBtnPanel.transform.Find("SeleteAllBtn").gameObject, mail, "OnClickSeleteAllBtn");
				Wire(mail.BottomBtnPanel.transform.Find("OpenAllBtn").gameObject, mail, "OnClickOpenAllBtn");
				Wire(mail.OperateOpenObj, mail, "OnClickOperateBtn");
				Wire(mail.OperateCloseObj, mail, "CloseOptBtn");
				Wire(mail.LoadMoreLabel, mail, "ClickLoadMore");
				Wire(prefab.transform.Find("CloseBtn").gameObject, mail, "ClickClose");
			};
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
				Wire(prefab.transform.Find("SendBtn").gameObject, send, "ClickMailSendBtn");
				Wire(prefab.transform.Find("CloseBtn").gameObject, send, "CloseMailSend");
			};
		}

		/// <summary>
		/// The chat row: a tap on its message opens the copy menu, a tap on the sender's photo
		/// opens the sender's profile, its translate button asks for the message translated; the
		/// copy menu's copy button; the emoticon panel's back button.
		/// </summary>
		static void ChatPrefabs()
		{
			Engine.PrefabSetups[GameAssetCache.ChatingPath] = delegate (GameObject prefab)
			{
				Chating row = prefab.GetComponent<Chating>();
				Wire(row.MessageAll, row, "ClickChatMessage");
				Wire(row.PhotoAll, row, "ClickChating");
				Wire(row.TranslationBtn, row, "OnClickTranslation");
			};
			Engine.PrefabSetups[GameAssetCache.ChatingManagePath] = delegate (GameObject prefab)
			{
				Wire(prefab.transform.Find("CopyBtn").gameObject, prefab.GetComponent<ChatingManage>(), "ClickCopy");
			};
			Engine.PrefabSetups[GameAssetCache.ExpressionSelectUIPath] = delegate (GameObject prefab)
			{
				Wire(prefab.transform.Find("BackBtn").gameObject, prefab.GetComponent<ExpressionSelectUI>(), "ClickBack");
			};
		}

		/// <summary>
		/// The task button holds the task list (hidden until the button is clicked), whose reward
		/// button opens the group's claim box; the claim box's button claims, its close button
		/// closes it.
		/// </summary>
		static void TaskPrefabs()
		{
			Engine.PrefabSetups[GameAssetCache.TaskBtnPath] = delegate (GameObject prefab)
			{
				TaskBtn button = prefab.GetComponent<TaskBtn>();
				button.TaskUI = NGUITools.AddChild(prefab, (GameObject)Resources.Load(GameAssetCache.TaskUIPath));
				button.TaskUI.SetActive(false);
			};
			Engine.PrefabSetups[GameAssetCache.TaskUIPath] = delegate (GameObject prefab)
			{
				Wire(prefab.transform.Find("RewardBtn").gameObject, prefab.GetComponent<TaskUI>(), "OpenReward");
			};
			Engine.PrefabSetups["Prefabs/ActiveDaily/ActiveDailyReward"] = delegate (GameObject prefab)
			{
				ActiveDailyReward reward = prefab.GetComponent<ActiveDailyReward>();
				reward.GetBtn.onClick.Add(new EventDelegate(reward, "GetReward"));
				Wire(prefab.transform.Find("CloseBtn").gameObject, reward, "Close");
			};
		}

		/// <summary>
		/// The hero screen's skill button, and the level-up box's, open the carrier's skill panel;
		/// the hero screen's close button closes the panel (the main screen's), the level-up box's
		/// shows the next level-up, if any.
		/// </summary>
		static void HeroPrefabs()
		{
			Engine.PrefabSetups["Prefabs/Hero/HeroUI"] = delegate (GameObject prefab)
			{
				Wire(prefab.transform.Find("SkillPointBtn").gameObject, prefab.GetComponent<HeroUI>(), "ClickSkillPointBtn");
				Wire(prefab.transform.Find("CloseBtn").gameObject, WorldUIMain.Instance, "CloseLastUIPanel");
			};
			Engine.PrefabSetups[GameAssetCache.HeroLevelUpBoxPrefabStr] = delegate (GameObject prefab)
			{
				HeroLevelUpBox box = prefab.GetComponent<HeroLevelUpBox>();
				Wire(prefab.transform.Find("SkillPointBtn").gameObject, box, "ClickSkillPointBtn");
				Wire(prefab.transform.Find("CloseBtn").gameObject, box, "ClickCloseHeroBox");
			};
		}

		/// <summary>
		/// The store's ten tabs (radio button, name, red dot and star; a click runs the tab's
		/// method), its electricity, oil and uranium buttons (each opens the item window on that
		/// resource) and its close button; the black market row's slide, whose end closes the back
		/// panel, and its icon (a press shows the item's tip); the promotion row's buy button and
		/// icon (a gold pack's press shows its tip; a real-money pack's buy or press opens the pay
		/// pop-up); the item window's three resource tabs and close button, the
		/// count window's add, subtract, OK and close buttons, the single item window's use and close
		/// buttons; the marketplace's information button and ally row, and the panel that sends
		/// resources to that ally, with the presses of its ore and food sliders.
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
					Wire(tab.gameObject, store, clicks[i]);
					store.LabName[i] = tab.Find("Name").GetComponent<UILabel>();
					store.RedPoint[i] = tab.Find("RedPoint").gameObject;
					store.Stars[i] = tab.Find("Star").gameObject;
				}
				Wire(prefab.transform.Find("EleBtn").gameObject, store, "ClickEle");
				Wire(prefab.transform.Find("OilBtn").gameObject, store, "ClickOil");
				Wire(prefab.transform.Find("UBtn").gameObject, store, "ClickU");
				// The close button lets the store note its new items, then closes the store.
				GameObject close = prefab.transform.Find("CloseBtn").gameObject;
				Wire(close, store, "OnClickClose");
				Wire(close, WorldUIMain.Instance, "CloseLastUIPanel");
			};
			Engine.PrefabSetups["Prefabs/Store/BlackMarketItem"] = delegate (GameObject prefab)
			{
				// The row's slide, still until a refresh plays it, ends by closing the back panel.
				TweenPosition slide = prefab.GetComponent<TweenPosition>();
				slide.enabled = false;
				BlackMarketItem row = prefab.GetComponent<BlackMarketItem>();
				slide.onFinished.Add(new EventDelegate(row, "CloseBackpanel"));
				// The icon's press shows the item's tip; its release closes it.
				Press(row.Icon.gameObject, row, "ClickPhotoDown", "ClickPhotoUp");
			};
			Engine.PrefabSetups["Prefabs/Store/StoreItem"] = delegate (GameObject prefab)
			{
				// A gold pack is bought at once, a real-money pack opens the pay pop-up; the icon's
				// press shows a gold pack's tip, closed by its release, or opens a pack's pop-up.
				StoreItem item = prefab.GetComponent<StoreItem>();
				Wire(item.BuyBtn.gameObject, item, "ClickBuyItem");
				Press(item.ItemIcon.gameObject, item, "ClickPhotoDown", "ClickPhotoUp");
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
					Wire(tab.gameObject, items, clicks[i]);
					items.NumBg[i] = tab.Find("NumBg").GetComponent<UISprite>();
					items.ResSpr[i] = tab.Find("Res").GetComponent<UISprite>();
				}
				Wire(prefab.transform.Find("CloseBtn").gameObject, items, "CloseUIWindow");
			};
			Engine.PrefabSetups["Prefabs/Items/ItemUseMoreUI"] = delegate (GameObject prefab)
			{
				ItemUseMoreUI more = prefab.GetComponent<ItemUseMoreUI>();
				Wire(prefab.transform.Find("AddBtn").gameObject, more, "ClickAdd");
				Wire(prefab.transform.Find("SubBtn").gameObject, more, "ClickSub");
				Wire(prefab.transform.Find("OKBtn").gameObject, more, "ClickOK");
				Wire(prefab.transform.Find("CloseBtn").gameObject, more, "ClickClose");
			};
			Engine.PrefabSetups["Prefabs/Items/ItemSingle"] = delegate (GameObject prefab)
			{
				ItemSingle single = prefab.GetComponent<ItemSingle>();
				Wire(prefab.transform.Find("UseBtn").gameObject, single, "OnUse");
				Wire(prefab.transform.Find("CloseBtn").gameObject, single, "Close");
			};
			Engine.PrefabSetups["Prefabs/DockArti/MarketplaceList"] = delegate (GameObject prefab)
			{
				Wire(prefab.transform.Find("HelpBtn").gameObject, prefab.GetComponent<MarketplaceList>(), "ClickMarketHelpBtn");
			};
			Engine.PrefabSetups["Prefabs/Marketplace/MarketplaceUI"] = delegate (GameObject prefab)
			{
				MarketplaceUI market = prefab.GetComponent<MarketplaceUI>();
				Wire(market.InformationBtn, market, "ClickMarketplaceInformation");
			};
			Engine.PrefabSetups["Prefabs/DockArti/TrafficResouHelp"] = delegate (GameObject prefab)
			{
				// The amounts chosen read 0 until a slider moves.
				MarketplaceHelp help = prefab.GetComponent<TrafficResouHelp>().MarketHelp;
				help.StoneSlider.onChange.Add(new EventDelegate(help, "SelectStoneSlider"));
				help.WoodSlider.onChange.Add(new EventDelegate(help, "SelectWoodSlider"));
				help.SilverSlider.onChange.Add(new EventDelegate(help, "SelectSilverSlider"));
				help.HelpBtn.onClick.Add(new EventDelegate(help, "ClickHelpBtn"));
				// The ore and food sliders, which the panel no longer reads: a press on one takes the
				// drag from the others.
				Press(help.transform.Find("OreSlider").gameObject, help, "onDragPressedOre", null);
				Press(help.transform.Find("FoodSlider").gameObject, help, "onDragPressedFood", null);
				help.SelectStoneNum.text = help.SelectWoodNum.text = help.SelectSilverNum.text = "0";
			};
		}

		/// <summary>
		/// The role screen's three tabs (statistics, boosts, base, whose resource rows stand one
		/// under another), its photo (a tap opens the photo panel: the album and camera buttons of
		/// both its groups, the default photo button of the group shown once a photo is set, and its
		/// close button), its flag (a tap opens the flag panel, whose OK button sends the flag
		/// chosen), its title icon (a press shows the title's tip until the press ends), its hero,
		/// alliance, rename, copy name and power info buttons; the rename
		/// window's send button, the power info's close button, and a resource row's arrow, which
		/// unfolds the row's hidden details, the rows laid out again when the tween ends.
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
					Wire(tab, role, clicks[i]);
				}
				role.RolePhotoPanel.AddComponent<RolePhotoControl>();
				// The photo panel holds its two groups, and each group its album and camera buttons.
				role.RolePhotoNoBtns.transform.parent = role.RolePhotoPanel.transform;
				role.RolePhotoAlreadBtns.transform.parent = role.RolePhotoPanel.transform;
				role.RolePhotoNoBtns_pick.transform.parent = role.RolePhotoNoBtns.transform;
				role.RolePhotoNoBtns_camera.transform.parent = role.RolePhotoNoBtns.transform;
				role.RolePhotoAlreadBtns_pick.transform.parent = role.RolePhotoAlreadBtns.transform;
				role.RolePhotoAlreadBtns_camera.transform.parent = role.RolePhotoAlreadBtns.transform;
				role.RolePhotoNoBtns_pick.onClick.Add(new EventDelegate(role, "OnClickOpenPick"));
				role.RolePhotoAlreadBtns_pick.onClick.Add(new EventDelegate(role, "OnClickOpenPick"));
				role.RolePhotoNoBtns_camera.onClick.Add(new EventDelegate(role, "OnClickOpenCamera"));
				role.RolePhotoAlreadBtns_camera.onClick.Add(new EventDelegate(role, "OnClickOpenCamera"));
				Wire(role.RolePhotoAlreadBtns.transform.Find("NormalPhotoBtn").gameObject, role, "OnClickNormalPhoto");
				Wire(role.RolePhotoPanel.transform.Find("CloseBtn").gameObject, role, "OnClickClose");
				Wire(role.RoleImg.gameObject, role, "OnClickHeadDown");
				Wire(role.FlagTexture.gameObject, role, "OnClickFlag");
				Wire(prefab.transform.Find("MyHeroBtn").gameObject, role, "ClickMyHeroBtn");
				Press(role.TitleIcon.gameObject, role, "OnClickDown", "OnClickUp");
				Wire(role.goAllianceBtn.gameObject, role, "ClickAllianceBtn");
				Wire(prefab.transform.Find("EditNameBtn").gameObject, role, "EditNaBtn");
				Wire(prefab.transform.Find("CopyNameBtn").gameObject, role, "OnClickCopyNameBtn");
				Wire(prefab.transform.Find("PowerInfoBtn").gameObject, role, "PowerInfoBtn");
				role.BaseStatsParents.GetComponent<UITable>().columns = 1;
			};
			Engine.PrefabSetups[GameAssetCache.StrongholdChangeNamePrefabStr] = delegate (GameObject prefab)
			{
				StrongholdChangeName rename = prefab.GetComponent<StrongholdChangeName>();
				Wire(prefab.transform.Find("ChangeBtn").gameObject, rename, "ClickChangeBtn");
			};
			CloseButton<PowerInfo>(GameAssetCache.RolePowerInfoPath, "CLoseBtn");
			Engine.PrefabSetups[GameAssetCache.RoleRecourcePath] = delegate (GameObject prefab)
			{
				RoleRecourceList row = prefab.GetComponent<RoleRecourceList>();
				// The details, a list at the foot of the row's header (100 high about the row's
				// origin), are hidden until the arrow unfolds them; folded, they add nothing to the
				// row's height. The list lays itself out as it shows, before the unfold scales it.
				row.StatParents.GetComponent<UITable>().columns = 1;
				TweenScale unfold = row.StatParents.AddComponent<TweenScale>();
				unfold.from = new Vector3(1, 0, 1);
				unfold.to = Vector3.one;
				unfold.enabled = false;
				row.StatParents.transform.localPosition = new Vector3(0, -50, 0);
				row.StatParents.SetActive(false);
				row.OpenPlayTween.tweenTarget = row.StatParents;
				row.OpenPlayTween.playDirection = AnimationOrTween.Direction.Toggle;
				row.OpenPlayTween.ifDisabledOnPlay = AnimationOrTween.EnableCondition.EnableThenPlay;
				row.OpenPlayTween.disableWhenFinished = AnimationOrTween.DisableCondition.DisableAfterReverse;
				row.OpenPlayTween.onFinished.Add(new EventDelegate(row, "PlayTweenFinish"));
				Wire(row.OpenSprite.gameObject, row, "OnClickOpenSprite");
			};
			Engine.PrefabSetups[GameAssetCache.RoleAttrbutFlagPanelPath] = delegate (GameObject prefab)
			{
				Wire(prefab.transform.Find("OkBtn").gameObject, prefab.GetComponent<RoleAttrbutFlagPanel>(), "OnClickOk");
			};
		}

		/// <summary>
		/// Another player's profile (the alliance lists' prefab carries the same script): its close
		/// button, and the king's title button that opens the title panel, whose rows' button gives
		/// or takes back a title.
		/// </summary>
		static void ProfilePrefabs()
		{
			Engine.PrefabSetups[GameAssetCache.RoleOtherAttrbutePath] = Engine.PrefabSetups[GameAssetCache.RoleOtherAttrbuteAlliancePath] = delegate (GameObject prefab)
			{
				RoleOtherAttrbute profile = prefab.GetComponent<RoleOtherAttrbute>();
				Wire(profile.TitleBtn, profile, "ClickTitleBtn");
				Wire(prefab.transform.Find("CloseBtn").gameObject, profile, "Close");
			};
			Engine.PrefabSetups["Prefabs/RoleAttrbutePrefab/RoleTitlePanelList"] = delegate (GameObject prefab)
			{
				Wire(prefab.transform.Find("TitleBtn").gameObject, prefab.GetComponent<RoleTitlePanelList>(), "ClickSetTitleBtn");
			};
		}

		/// <summary>
		/// The account window's bind button (off until the server's bind state); the account panel's
		/// Facebook, Twitter, switch, new game and close buttons and its warning's OK, cancel and go
		/// bind buttons; the account switch's Facebook, Twitter and close buttons, and its warning
		/// (hidden until shown) with its retry OK, single OK and cancel buttons; and the exchange
		/// code's field, button and close button.
		/// </summary>
		static void AccountPrefabs()
		{
			Engine.PrefabSetups["Prefabs/Pay/AccountUI"] = delegate (GameObject prefab)
			{
				prefab.GetComponent<AccountUI>().bindBtn.isEnabled = false;
			};
			Engine.PrefabSetups[GameAssetCache.AccountUIPanelPrefab] = delegate (GameObject prefab)
			{
				AccountUIPanel account = prefab.GetComponent<AccountUIPanel>();
				Wire(account.FBBoundBtn.gameObject, account, "OnClickTopBtn");
				Wire(account.TwitterBoundBtn.gameObject, account, "OnClickTop2Btn");
				Wire(prefab.transform.Find("SwitchBtn").gameObject, account, "OnClickSwitchBtn");
				Wire(account.NormalBtn, account, "OnClickOKBtn");
				Wire(account.WarningWindows.transform.Find("CancelBtn").gameObject, account, "OnClickCancelBtn");
				Wire(account.GoBindBtn, account, "OnClickGoBind");
				Wire(prefab.transform.Find("NewGameBtn").gameObject, account, "OnClickBeginNewGame");
				Wire(account.CloseBtnObj, account, "OnClickCloseBtn");
			};
			Engine.PrefabSetups["Prefabs/Account/AccountSwitchPanel"] = delegate (GameObject prefab)
			{
				AccountSwitchPanel switcher = prefab.GetComponent<AccountSwitchPanel>();
				switcher.WarningWindows.SetActive(false);
				Wire(prefab.transform.Find("SwitchFBBtn").gameObject, switcher, "OnClickSwitchAccount");
				Wire(prefab.transform.Find("SwitchTwitterBtn").gameObject, switcher, "OnClickSwitchTwitterAccount");
				Wire(switcher.NormalBtns.transform.Find("OKBtn").gameObject, switcher, "OnClickOKBtn");
				Wire(switcher.ToBindBtn, switcher, "OnClickSingleOKBind");
				Wire(switcher.WarningWindows.transform.Find("CancelBtn").gameObject, switcher, "OnClickCancelBtn");
				Wire(prefab.transform.Find("CloseBtn").gameObject, switcher, "OnClickCloseBtn");
			};
			Engine.PrefabSetups["Prefabs/ExchangeCode/ExchangeCodeUI"] = delegate (GameObject prefab)
			{
				ExchangeCodeUI exchange = prefab.GetComponent<ExchangeCodeUI>();
				exchange.InputUserName.onChange.Add(new EventDelegate(exchange, "InputChangeUpdate"));
				exchange.BtnAll.onClick.Add(new EventDelegate(exchange, "ClickExchangeName"));
				Wire(prefab.transform.Find("CloseBtn").gameObject, exchange, "ClickCloseBtn");
			};
		}

		/// <summary>
		/// The power screen's buttons, each closing it: the building button goes to the building that
		/// a quest recommends (or says that none is left); the technology, ship, carrier and plane
		/// buttons go to the academy, a shipyard (the first with a free queue), the carrier base and
		/// the factory.
		/// </summary>
		static void PowerPrefabs()
		{
			Engine.PrefabSetups[GameAssetCache.PowerUIPath] = delegate (GameObject prefab)
			{
				PowerUI power = prefab.GetComponent<PowerUI>();
				Wire(prefab.transform.Find("BuildingBtn").gameObject, power, "clickBuildingBtn");
				Wire(prefab.transform.Find("TechnologyBtn").gameObject, power, "clickTechnologyBtn");
				Wire(prefab.transform.Find("ShipBtn").gameObject, power, "clickShipBtn");
				Wire(prefab.transform.Find("CarrierBtn").gameObject, power, "clickCarrierBtn");
				Wire(prefab.transform.Find("PlaneBtn").gameObject, power, "clickPlaneBtn");
			};
		}

		/// <summary>
		/// count components named name0, name1... under owner, as a prefab's array holds them.
		/// </summary>
		static T[] Slots<T>(Component owner, string name, int count) where T : Component
		{
			T[] slots = new T[count];
			for (int i = 0; i < count; i++)
			{
				slots[i] = owner.transform.Find(name + i).GetComponent<T>();
			}
			return slots;
		}

		/// <summary>
		/// count objects named name0, name1... under owner, as a prefab's array holds them.
		/// </summary>
		static GameObject[] Objects(Component owner, string name, int count)
		{
			GameObject[] objects = new GameObject[count];
			for (int i = 0; i < count; i++)
			{
				objects[i] = owner.transform.Find(name + i).gameObject;
			}
			return objects;
		}

		/// <summary>
		/// A button whose click calls target's method, as the prefab wires its onClick.
		/// </summary>
		static void Wire(GameObject button, MonoBehaviour target, string method)
		{
			button.GetComponent<UIButton>().onClick.Add(new EventDelegate(target, method));
		}

		/// <summary>
		/// A widget whose press calls target's down method and whose release calls its up method
		/// (none where up is null), as a prefab's press event holds them.
		/// </summary>
		static void Press(GameObject widget, MonoBehaviour target, string down, string up)
		{
			LongPressEvent press = widget.AddComponent<LongPressEvent>();
			press.onPress.Add(new EventDelegate(target, down));
			if (up != null) press.onRelease.Add(new EventDelegate(target, up));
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
				GameObject city = Engine.CreatePlaceholder("CityMainManager");
				city.transform.parent = background.transform;
				BuildCity(city.GetComponent<CityMainManager>());
				Engine.CreatePlaceholder("CityOutSortMgr");
				Engine.CreatePlaceholder("GetResourceNumEffect");
				GameObject uiRoot = Engine.CreatePlaceholder("UI Root");
				uiRoot.AddComponent<UIMainMgr>();
				GameObject main = Engine.CreatePlaceholder("WorldUIMain");
				main.transform.parent = uiRoot.transform;
				BuildMainScreen(main);
				BuildGuide(camera);
			}
		}

		/// <summary>
		/// The city's fixed plots among its buildings: the activity entry and the online gift, each
		/// tapped as a button; and the helicopter's gift, whose drop tween ends in GiftTweenFinish.
		/// </summary>
		static void BuildCity(CityMainManager city)
		{
			ActivityEnter enter = city.BuildingParent.transform.Find("ActivityPlot/ActivityEnter").gameObject.AddComponent<ActivityEnter>();
			Wire(enter.gameObject, enter, "EnterEvent");
			RewardUI gift = city.BuildingParent.transform.Find("GiftPlot/RewardUI").gameObject.AddComponent<RewardUI>();
			Wire(gift.gameObject, gift, "GetReward");
			RewardHelicopter helicopter = city.rewardHelicopter;
			helicopter.GiftObject.GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(helicopter, "GiftTweenFinish"));
		}

		/// <summary>
		/// The main screen's buttons: the city/world switch, the battle light, the login reward, the
		/// promotions, the timed pay offer, the gold carrier offer, the tasks, the power (a tap
		/// opens the power screen), the world's top bar (search, mini map, bookmark list, my
		/// position, wonder) and view switch, the mail, More, daily activity and wonder entries,
		/// the forge's recipe screen, the pay screen, and the chat.
		/// </summary>
		static void BuildMainScreen(GameObject main)
		{
			WorldUIMain host = main.GetComponent<WorldUIMain>();
			// The switch picture goes to the world map and back; the battle light opens the alert
			// or the tip of what is coming at the city.
			Wire(host.MainBtnSprite.gameObject, host, "MoveCloud");
			Wire(host.RedLight, host, "ClickRedLight");
			// The world's top bar and its view switch are part of the world mode's top, hidden in
			// the city. The view switch slides the world bars away and back; the bottom bar's slide
			// ends in BottomPanelTweenFinish.
			host.WorldTopUI.transform.parent = host.TopWorldUI.transform;
			host.MenuView.transform.parent = host.TopWorldUI.transform;
			Transform top = host.WorldTopUI.transform;
			Wire(top.Find("SearchBtn").gameObject, host, "OnSearch");
			Wire(top.Find("LittleDiTuBtn").gameObject, host, "OnLittleDiTu");
			Wire(top.Find("CollectListBtn").gameObject, host, "OnCollectList");
			Wire(top.Find("MyPositionBtn").gameObject, host, "OnGotoMyPositionInWorld");
			Wire(top.Find("WonderBtn").gameObject, host, "OnGotoQiji");
			Wire(host.MenuView, host, "OnView");
			host.BottomCityPanel.GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(host, "BottomPanelTweenFinish"));
			LoginRewardBtn login = main.transform.Find("LoginRewardBtn").gameObject.AddComponent<LoginRewardBtn>();
			Wire(login.gameObject, login, "ClickLoginReward");
			PromotePay promote = main.transform.Find("PromotePay").gameObject.AddComponent<PromotePay>();
			Wire(promote.Btn, promote, "OnClickBtn");
			FullScreenReward offer = main.transform.Find("FullScreenReward").gameObject.AddComponent<FullScreenReward>();
			Wire(offer.rewardBtn, offer, "OnClickRewardBtn");
			WorldUIMainCVBuy goldCv = main.transform.Find("WorldUIMainCVBuy").gameObject.AddComponent<WorldUIMainCVBuy>();
			Wire(goldCv.transform.Find("Btn").gameObject, goldCv, "OnClickGoldCv");
			NGUITools.AddChild(main, (GameObject)Resources.Load(GameAssetCache.TaskBtnPath));
			Engine.CreatePlaceholder("PowerBtnUI").transform.parent = main.transform;
			// The bottom bar's mail button opens the mailbox; the More and daily activity buttons
			// open their screens (the prefab's onClick calls OpenCommonUIPanelBase with its path);
			// the wonder entry's button goes to the wonder; the forge button opens the recipe
			// screen as a window; the pay button opens the pay screen.
			Wire(host.BottomUI.transform.Find("MailBtn").gameObject, host, "OpenMailPanel");
			// The bottom bar's quest view holds the recommended quest, which the power screen's and
			// the promotions' go buttons lead to.
			host.BottomUI.QuestView.AddComponent<AjustQuest>();
			main.transform.Find("MoreBtn").GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate { host.OpenCommonUIPanelBase(GameAssetCache.MorePanel); }));
			main.transform.Find("ActiveDailyBtn").GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate { host.OpenCommonUIPanelBase("Prefabs/ActiveDaily/ActiveDailyUI"); }));
			MinMiracleEnterUI wonder = main.transform.Find("MinMiracleEnterUI").gameObject.AddComponent<MinMiracleEnterUI>();
			Wire(wonder.MiracleBtn, wonder, "OnClickMiracle");
			main.transform.Find("ForgeBtn").GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate { host.OpenWindowsBase(GameAssetCache.EquipMentMakingUI); }));
			main.transform.Find("PayBtn").GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate { host.OpenCommonUIPanelBase(GameAssetCache.PayUIPrefabStr); }));
			BuildChat(host.chatui);
		}

		/// <summary>
		/// The main screen's chat: its bar opens the world channel; the panel's world, alliance and
		/// room tabs, its send and emoticon buttons and its close button.
		/// </summary>
		static void BuildChat(ChatUI chat)
		{
			Wire(chat.ChatTips, chat, "OnClickTips");
			Transform panel = chat.ChatPanel.transform;
			Wire(panel.Find("WorldBtn").gameObject, chat, "OnClickWorld");
			Wire(panel.Find("AllianceBtn").gameObject, chat, "OnClickAlliance");
			Wire(panel.Find("RoomBtn").gameObject, chat, "OnClickRoom");
			Wire(panel.Find("SendBtn").gameObject, chat, "OnClickSend");
			Wire(panel.Find("ExpressionBtn").gameObject, chat, "OnClickExpression");
			Wire(panel.Find("CloseBtn").gameObject, chat, "CloseChat");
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

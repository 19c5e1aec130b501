using System;
using System.Collections.Generic;
using net_pb;
using UnityEngine;
using Xunit;

/// <summary>
/// The city's plots from the server's city data, a building's upgrade panel, the build
/// queue, resource collection and the dock and shipyard panels, run from the program's start
/// (GameRun) with the server's answers given by the world or pushed.
/// </summary>
[Collection("Engine")]
public class CityTests
{
	static S2CBuildingInfo Building(int id, int type, int level)
	{
		S2CBuildingInfo b = new S2CBuildingInfo();
		b.id = id;
		b.type = type;
		b.level = level;
		b.unlock = 1;
		b.state = 1;
		return b;
	}

	/// <summary>
	/// Taps a plot's model, as the city camera's click on it does.
	/// </summary>
	internal static void Tap(GameRun run, int landId)
	{
		CityBuildingMgr plot = CityMainManager.Instance.GetBuildingById(landId);
		UIButtonMessage model = plot.GetComponentInChildren<UIButtonMessage>();
		UICamera.Click(model.gameObject);
		run.RunFrames(3);
	}

	/// <summary>
	/// Queue and collect times are server times: lets the login's server time answer (101) in.
	/// </summary>
	static void WaitServerTime(GameRun run)
	{
		run.RunUntil(() => run.Sent(101));
		run.RunFrames(10);
	}

	[Fact]
	public void CityShowsTheServersBuildingsAndTheirChanges()
	{
		using (GameRun run = new GameRun())
		{
			Assert.Equal(5, CityMainManager.Instance.GetBuildingById(1).BuildingInfo.level);
			Assert.NotNull(CityMainManager.Instance.GetBuildingById(2));
			int plots = CityMainManager.Instance.BuildingList.Count;
			S2CMainCityInfo city = new S2CMainCityInfo();
			city.building_info.Add(Building(1, 1, 5));
			city.building_info.Add(Building(2, 2, 3));
			city.building_info.Add(Building(6, 6, 2));
			run.Push(S2C_ActionEnumEnum.S2C_MAIN_CITY_INFO, city);
			CityBuildingMgr lab = CityMainManager.Instance.GetBuildingById(6);
			Assert.Equal(6, lab.BuildingInfo.type);
			run.Push(S2C_ActionEnumEnum.S2C_BUILDING_INFO, Building(6, 6, 3));
			Assert.Equal(3, Game.CityMgr.GetBuildingInfoById(6).level);
			Assert.Equal(3, CityMainManager.Instance.GetBuildingById(6).BuildingInfo.level);
			Assert.Equal(plots + 1, CityMainManager.Instance.BuildingList.Count);
		}
	}

	/// <summary>
	/// What the role holds of the three upgrade resources, as the server's role info gives them.
	/// </summary>
	static void Hold(int electric, int oil, int uranium)
	{
		PBRoleInfo role = Singleton<Game>.Instance.ClientRoleInfo;
		role.electric = electric;
		role.oil = oil;
		role.uranium = uranium;
	}

	static List<string> Rows<T>(GameObject grid, Func<T, string> text) where T : Component
	{
		List<string> rows = new List<string>();
		foreach (T row in grid.GetComponentsInChildren<T>())
		{
			rows.Add(text(row));
		}
		return rows;
	}

	[Fact]
	public void TappedDockListsTheNextLevelsRequirementsAndCosts()
	{
		using (GameRun run = new GameRun())
		{
			Hold(3000, 1000, 600);
			Tap(run, 2);
			DockUI dock = WorldUIMain.Instance.CenterCityUI.GetComponentInChildren<DockUI>();
			BuildingUpItemList list = dock.GetComponentInChildren<BuildingUpItemList>();
			// DockUP level 4: the main building at 3, 3000 electricity, 1500 oil, 600 uranium.
			Assert.Equal(new List<string> { "Building 1 name Lv.3|", "|3,000/3,000", "|1,000/1,500", "|600/600" },
				Rows<CityBUildingRequireItemMgr>(list.TopRequireGrid, r => r.NameLabel.text + "|" + r.NumLabel.text));
			Assert.Equal(new List<string> { "Building 2 info 1 40", "Building 2 info 2 0.4", "Power +100" },
				Rows<BuildingRewardItem>(list.TopRequireGrid, r => (r.TitleLabel.text + " " + r.ValueLabel.text).Trim()));
			// 500 oil missing: gold pays for it at the InstantCost rate (0.01 a unit).
			Assert.Equal(CityBuildNeedChecker.STATE_NEED_GOLD, list.BuildingUI.Flag);
			Assert.Equal("5", list.BuildingUI.GoldLabel.text);
			Assert.False(list.BuildingUI.UpgradeBtn.activeSelf);

			// The guide button moves the guide on; the detail button lists the dock's levels, its
			// own (3) highlighted.
			int guides = 0;
			Action guided = delegate { guides++; };
			Singleton<Game>.Instance.Guide += guided;
			try
			{
				UICamera.Click(list.transform.Find("GuideBtn").gameObject);
			}
			finally
			{
				Singleton<Game>.Instance.Guide -= guided;
			}
			Assert.Equal(1, guides);
			UICamera.Click(list.transform.Find("DetailBtn").gameObject);
			run.RunFrames(3);
			InformationUI info = WorldUIMain.Instance.CenterCityUI.GetComponentInChildren<InformationUI>();
			Assert.Equal(new[] { "Level", "Building 2 info 1", "Building 2 info 2" }, info.Rows[0]);
			Assert.Equal(6, info.Rows.Count);
			UILabel current = info.Table.transform.Find("004_3/cell1").GetComponent<UILabel>();
			Assert.Equal("30", current.text);
			Assert.Equal("30%", info.Table.transform.Find("004_3/cell2").GetComponent<UILabel>().text);
			Assert.Equal(new Color(1f, 215f / 255f, 76f / 255f), current.color);
			Assert.Equal("Each level raises the values shown.", info.DesBottomLabel.text);
			UICamera.Click(info.transform.Find("CloseBtn").gameObject);
			Assert.True(run.RunUntil(() => !info.gameObject.activeInHierarchy));
			Assert.True(list.gameObject.activeInHierarchy);
		}
	}

	static PBQueueTimeInfo BuildQueue(int landId, long seconds)
	{
		long now = Game.GetServerTimeSeconds() / 1000;
		PBQueueTimeInfo queue = new PBQueueTimeInfo();
		queue.type = (int)QueueTimeType.BUILDING_QUEUE;
		queue.index = 1;
		queue.beginTime = (int)now;
		queue.endTime = now + seconds;
		queue.finalTime = (int)(now + seconds);
		queue.args = new PBStrings();
		queue.args.values.AddRange(new[] { landId.ToString(), "2", "4", "1" });
		return queue;
	}

	[Fact]
	public void UpgradeIsRequestedAndItsQueueCountsDownAndFinishes()
	{
		using (GameRun run = new GameRun())
		{
			WaitServerTime(run);
			Hold(3000, 1500, 600);
			Tap(run, 2);
			BuildingUpItemList list = WorldUIMain.Instance.CenterCityUI.GetComponentInChildren<BuildingUpItemList>();
			Assert.Equal(CityBuildNeedChecker.STATE_CAN_UPGRADE, list.BuildingUI.Flag);
			UICamera.Click(list.BuildingUI.UpgradeBtn);
			run.RunUntil(() => run.Sent(C2S_ActionEnumEnum.C2S_BUILDING_UPGRADE));
			PBIntKeyValue asked = run.Request<PBIntKeyValue>(C2S_ActionEnumEnum.C2S_BUILDING_UPGRADE);
			Assert.Equal(2, asked.key);
			Assert.Equal(0, asked.value);

			run.Push(S2C_ActionEnumEnum.S2C_TIME_QUEUE_UPDATE, BuildQueue(2, 3));
			ComBuildingTimeList timer = CityMainManager.Instance.GetBuildingById(2).GetComponentInChildren<ComBuildingTimeList>();
			Assert.True(timer.gameObject.activeSelf);
			Assert.InRange(timer.GetLeftTime(), 1, 3);
			Assert.False(run.Sent(C2S_ActionEnumEnum.C2S_TIME_QUEUE_OVER));
			// Once the time is out the client reports the queue over, with the land id.
			Assert.True(run.RunUntil(() => run.Sent(C2S_ActionEnumEnum.C2S_TIME_QUEUE_OVER), 200));
			C2SQueueTimeEnd over = run.Request<C2SQueueTimeEnd>(C2S_ActionEnumEnum.C2S_TIME_QUEUE_OVER);
			Assert.Equal((int)QueueTimeType.BUILDING_QUEUE, over.type);
			Assert.Equal("2", over.arg);

			run.Push(S2C_ActionEnumEnum.S2C_TIME_QUEUE_DELETE, BuildQueue(2, 0));
			run.Push(S2C_ActionEnumEnum.S2C_BUILDING_INFO, Building(2, 2, 4));
			Assert.Empty(Game.QueTimeMgr.QueueTimeList);
			Assert.Equal(4, CityMainManager.Instance.GetBuildingById(2).BuildingInfo.level);
		}
	}

	[Fact]
	public void ReadyReactorIsCollectedAndShowsTheGain()
	{
		using (GameRun run = new GameRun())
		{
			WaitServerTime(run);
			S2CMainCityInfo city = new S2CMainCityInfo();
			city.building_info.Add(Building(1, 1, 5));
			// Collected 1000 s ago: past the 300 s wait of an output of 3600 an hour.
			S2CBuildingInfo reactor = Building(10, 10, 1);
			reactor.summary_time = (int)(Game.GetServerTimeSeconds() / 1000) - 1000;
			city.building_info.Add(reactor);
			run.Push(S2C_ActionEnumEnum.S2C_MAIN_CITY_INFO, city);
			CityBuildingText overlay = CityMainManager.Instance.GetBuildingById(10).GetComponentInChildren<CityBuildingText>();
			Assert.True(run.RunUntil(() => overlay.BuildingStateBtn.activeSelf, 90));

			// The resource fields' button fires on touch-down (OnPress), which a tap sends first.
			UICamera.Click(overlay.BuildingStateBtn);
			Assert.True(run.RunUntil(() => run.Sent(C2S_ActionEnumEnum.C2S_DELIVER_RESOURCE), 60));
			Assert.Equal(10, run.Request<PBInt>(C2S_ActionEnumEnum.C2S_DELIVER_RESOURCE).value);
			Assert.False(overlay.BuildingStateBtn.activeSelf);

			S2CResourceChange change = new S2CResourceChange();
			change.type = 1;
			change.value = Singleton<Game>.Instance.ClientRoleInfo.uranium + 250;
			run.Push(S2C_ActionEnumEnum.S2C_URANIUM_RESP, change);
			Assert.Equal("+250", GetResourceNumEffect.Instance.NumLabel.text);
		}
	}

	[Fact]
	public void DockAndShipyardShowTheirFormationsWoundedAndShips()
	{
		using (GameRun run = new GameRun())
		{
			S2CTroop wounded = new S2CTroop();
			wounded.troops.Add(new S2CTroopInfo { id = 2, count = 7 });
			run.Push(S2C_ActionEnumEnum.S2C_WOUND, wounded);
			Tap(run, 2);
			DockUI dock = WorldUIMain.Instance.CenterCityUI.GetComponentInChildren<DockUI>();
			S2CWarShipFormation formation = new S2CWarShipFormation();
			formation.formationId = 1;
			formation.ship.Add(new S2CGridWarShip { gridId = 1, warShipId = 1, num = 30 });
			formation.ship.Add(new S2CGridWarShip { gridId = 2, warShipId = 4, num = 0 });
			run.Push(S2C_ActionEnumEnum.S2C_FORMATION_UPDATE, formation);
			Assert.Equal(new List<string> { "Fleet 1 Ship 1 name x30" }, dock.FormationTexts);
			Assert.Equal(new List<string> { "Ship 2 name x7" }, dock.RepairTexts);
			UICamera.Click(dock.transform.Find("CloseBtn").gameObject);
			Assert.True(run.RunUntil(() => dock == null || !dock.gameObject.activeSelf, 60));

			S2CMainCityInfo city = new S2CMainCityInfo();
			city.building_info.Add(Building(1, 1, 5));
			city.building_info.Add(Building(31, 31, 2));
			run.Push(S2C_ActionEnumEnum.S2C_MAIN_CITY_INFO, city);
			S2CTroop troops = new S2CTroop();
			troops.troops.Add(new S2CTroopInfo { id = 1, count = 1200 });
			troops.troops.Add(new S2CTroopInfo { id = 2, count = 50 });
			run.Push(S2C_ActionEnumEnum.S2C_TROOP, troops);
			Tap(run, 31);
			ShipFactoryUI yard = WorldUIMain.Instance.CenterCityUI.GetComponentInChildren<ShipFactoryUI>();
			Func<List<string>> shown = () => Rows<BarracksBonuses>(yard.ShipGrid, r => r.Des.text + " " + r.Num.text).GetRange(0, 3);
			// Class 1 ships only (Ship table ShipType 1), in table order.
			Assert.Equal(new List<string> { "Ship 101 name 0", "Ship 1 name 1,200", "Ship 4 name 0" }, shown());
			run.Push(S2C_ActionEnumEnum.S2C_TROOP_INFO, new S2CTroopInfo { id = 4, count = 9 });
			Assert.Equal(new List<string> { "Ship 101 name 0", "Ship 1 name 1,200", "Ship 4 name 9" }, shown());
			UICamera.Click(yard.transform.Find("CloseBtn").gameObject);
			Assert.True(run.RunUntil(() => yard == null || !yard.gameObject.activeSelf, 60));
		}
	}

	static CommonBuildingUpUIMgr OpenDockUpgrade(GameRun run)
	{
		Tap(run, 2);
		return WorldUIMain.Instance.CenterCityUI.GetComponentInChildren<BuildingUpItemList>().BuildingUI;
	}

	[Fact]
	public void UpgradeButtonsFollowTheRequirementsAndTheGold()
	{
		using (GameRun run = new GameRun())
		{
			// The main building below the level DockUP 4 needs: locked, no button sends.
			S2CMainCityInfo city = new S2CMainCityInfo();
			city.building_info.Add(Building(1, 1, 2));
			city.building_info.Add(Building(2, 2, 3));
			run.Push(S2C_ActionEnumEnum.S2C_MAIN_CITY_INFO, city);
			Hold(3000, 1500, 600);
			CommonBuildingUpUIMgr panel = OpenDockUpgrade(run);
			Assert.Equal(CityBuildNeedChecker.STATE_LOCKED, panel.Flag);
			Assert.False(panel.UpgradeBtn.activeSelf);
			Assert.False(panel.GoldUpgradeBtn.activeSelf);
			WorldUIMain.Instance.CloseAllUIPanel();
			run.RunFrames(2);

			// Resources missing: only the gold button, and it asks for gold the role has.
			run.Push(S2C_ActionEnumEnum.S2C_BUILDING_INFO, Building(1, 1, 5));
			Hold(0, 1500, 600);
			panel = OpenDockUpgrade(run);
			Assert.Equal(30, panel.Gold);
			Singleton<Game>.Instance.ClientRoleInfo.gold = 29;
			UICamera.Click(panel.GoldUpgradeBtn);
			run.RunFrames(5);
			Assert.False(run.Sent(C2S_ActionEnumEnum.C2S_BUILDING_UPGRADE));
			Singleton<Game>.Instance.ClientRoleInfo.gold = 30;
			UICamera.Click(panel.GoldUpgradeBtn);
			Assert.True(run.RunUntil(() => run.Sent(C2S_ActionEnumEnum.C2S_BUILDING_UPGRADE)));
			Assert.Equal(1, run.Request<PBIntKeyValue>(C2S_ActionEnumEnum.C2S_BUILDING_UPGRADE).value);
		}
	}

	[Fact]
	public void BusyBuildQueueIsPaidForByItsTimeLeft()
	{
		using (GameRun run = new GameRun())
		{
			WaitServerTime(run);
			run.Push(S2C_ActionEnumEnum.S2C_TIME_QUEUE_UPDATE, BuildQueue(1, 100));
			Hold(3000, 1500, 600);
			CommonBuildingUpUIMgr panel = OpenDockUpgrade(run);
			// The only build queue is busy for 100 s more: 0.1 gold a second.
			Assert.Equal(CityBuildNeedChecker.STATE_NEED_GOLD, panel.Flag);
			Assert.Equal(10, panel.Gold);
			Assert.False(panel.UpgradeBtn.activeSelf);
		}
	}

	[Fact]
	public void ReactorCollectedRecentlyShowsNoCollectButton()
	{
		using (GameRun run = new GameRun())
		{
			WaitServerTime(run);
			S2CMainCityInfo city = new S2CMainCityInfo();
			city.building_info.Add(Building(1, 1, 5));
			S2CBuildingInfo reactor = Building(10, 10, 1);
			reactor.summary_time = (int)(Game.GetServerTimeSeconds() / 1000) - 200;
			city.building_info.Add(reactor);
			run.Push(S2C_ActionEnumEnum.S2C_MAIN_CITY_INFO, city);
			run.RunFrames(30);
			// 200 s of the 300 s wait have passed.
			Assert.False(CityMainManager.Instance.GetBuildingById(10).GetComponentInChildren<CityBuildingText>().BuildingStateBtn.activeSelf);
		}
	}

	/// <summary>
	/// The screen that a tap on the plot opens, alone on the city's UI.
	/// </summary>
	static T Open<T>(GameRun run, int landId) where T : Component
	{
		WorldUIMain.Instance.CloseAllUIPanel();
		run.RunFrames(2);
		Tap(run, landId);
		return WorldUIMain.Instance.CenterCityUI.GetComponentInChildren<T>();
	}

	/// <summary>
	/// A tap on the screen's close button: the screen leaves the panel stack and goes.
	/// </summary>
	static void Close(GameRun run, Component screen)
	{
		UICamera.Click(screen.transform.Find("CloseBtn").gameObject);
		Assert.True(run.RunUntil(() => screen == null || !screen.gameObject.activeInHierarchy, 60));
		Assert.Empty(WorldUIMain.Instance.uiPanelStack);
	}

	internal static void SetRoleData(GameRun run, int type, long value)
	{
		PBRoleData data = new PBRoleData();
		data.type = type;
		data.value = value;
		run.Push(S2C_ActionEnumEnum.S2C_DATA_COUNT_RESP, data);
	}

	[Fact]
	public void EachBuildingKindOpensItsScreenFromItsPlot()
	{
		using (GameRun run = new GameRun())
		{
			Engine.Exceptions.Clear();
			// Each screen goes with its close button.
			WatchTowerMain radar = Open<WatchTowerMain>(run, 4);
			Assert.Equal("Building 4 name Lv.2", radar.TitleLabel.text);
			Close(run, radar);
			StoreHouseUI storehouse = Open<StoreHouseUI>(run, 7);
			Assert.Equal("Building 7 name Lv.2", storehouse.TitleLabel.text);
			Assert.Equal("20000", storehouse.ProtectLabel.text);
			Close(run, storehouse);
			DockyardUI shipyard = Open<DockyardUI>(run, 23);
			Assert.Equal("Building 23 name Lv.2", shipyard.TitleLabel.text);
			Close(run, shipyard);
			ResourceBuildingMgr villa = Open<ResourceBuildingMgr>(run, 24);
			Assert.Equal("Building 24 name Lv.2", villa.TitleLabel.text);
			Close(run, villa);
			ResourceBuildingMgr quarry = Open<ResourceBuildingMgr>(run, 25);
			Assert.Equal("Building 25 name Lv.2", quarry.TitleLabel.text);
			Assert.Equal("2000", quarry.OutputLabel.text);
			Close(run, quarry);
			Assert.Equal("Lv.2", Open<MarketplaceUI>(run, 30).GetComponentInChildren<CommonUITitle>().LevelLabel.text);
			Assert.Equal("Building 32 name Lv.2", Open<ShipFactoryUI>(run, 32).TitleLabel.text);
			Assert.Equal("Building 33 name Lv.2", Open<ShipFactoryUI>(run, 33).TitleLabel.text);
			// The lottery, the arm tower and the store open once the server has unlocked them.
			SetRoleData(run, 107, 1);
			SetRoleData(run, 124, 1);
			SetRoleData(run, 126, 1);
			Close(run, Open<LotteryUI>(run, 34));
			Assert.NotNull(Open<StoreUI>(run, 17));
			// The arm tower's screen is for an alliance's members.
			PBAlliance alliance = new PBAlliance();
			alliance.id = 9;
			alliance.members.Add(new PBAllianceMember { role_id = 5001, user_id = 1001 });
			run.Push(S2C_ActionEnumEnum.S2C_ALLIANCE_INIT_RESP, alliance);
			try
			{
				Assert.True(run.RunUntil(() => Game.AlliancesMgr.AllianceState));
				Close(run, Open<ArmTowerUI>(run, 35));
			}
			finally
			{
				// Later runs in this process start outside the alliance, as the world has it.
				Game.AlliancesMgr = new AlliancesMgr();
			}
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void LockedLotteryArmTowerAndStoreAskToUnlockOnceTheBaseIsHighEnough()
	{
		List<string> notices = new List<string>();
		Game.DisplayPromptCenterDelegate onNotice = delegate (int id, string text, int color) { notices.Add(id + " " + text); };
		using (GameRun run = new GameRun())
		{
			Singleton<Game>.Instance.DisplayPromptCenterEvt += onNotice;
			try
			{
				// GameConfig: the lottery (64 Arg2) and the arm tower (134 Arg3) at base level 5,
				// the store (141 Arg3) at 1.
				run.Push(S2C_ActionEnumEnum.S2C_BUILDING_INFO, Building(1, 1, 4));
				Tap(run, 34);
				Tap(run, 35);
				Assert.Equal(new List<string> { "-20012 Building 1 must reach level 5 first", "-20012 Building 1 must reach level 5 first" }, notices);
				Assert.False(run.Sent(C2S_ActionEnumEnum.C2S_UNLOCK_LOTTERY));
				Assert.False(run.Sent(C2S_ActionEnumEnum.C2S_UNLOCK_ARM_TOWER));
				Tap(run, 17);
				Assert.True(run.RunUntil(() => run.Sent(C2S_ActionEnumEnum.C2S_UNLOCK_STORE_BUILD)));

				run.Push(S2C_ActionEnumEnum.S2C_BUILDING_INFO, Building(1, 1, 5));
				Tap(run, 34);
				Tap(run, 35);
				Assert.True(run.RunUntil(() => run.Sent(C2S_ActionEnumEnum.C2S_UNLOCK_LOTTERY) && run.Sent(C2S_ActionEnumEnum.C2S_UNLOCK_ARM_TOWER)));
				Assert.Equal(2, notices.Count);
			}
			finally
			{
				Singleton<Game>.Instance.DisplayPromptCenterEvt -= onNotice;
			}
		}
	}

	[Fact]
	public void TheHarboursCarrierOpensItsPanel()
	{
		using (GameRun run = new GameRun())
		{
			Engine.Exceptions.Clear();
			CvJobs.Carriers(run, CvJobs.Carrier(7, 10001, 2, 3));
			// A fleet change lays the harbour out again, the carrier among its ships.
			run.Push(S2C_ActionEnumEnum.S2C_WOUND, new S2CTroop());
			CityOutControl carrier = Array.Find(CityOutSortMgr.Instance.CVParent.GetComponentsInChildren<CityOutControl>(), c => c.curCVinfo != null);
			Assert.Equal(7, carrier.curCVinfo.produceId);

			// The city's touch code forwards a tap on the carrier to its button message.
			UICamera.Click(carrier.gameObject);
			run.RunFrames(3);
			CVMainCityPanel panel = CvJobs.Find<CVMainCityPanel>();
			Assert.Equal(7, panel.CurCVlist.CVProduceId);
			Assert.Equal("CV 10001 name", panel.CurCVlist.BasicInfo.CVBaseNameLabel.text);
			// Its grade button opens the class window, which closes back to the panel.
			UICamera.Click(panel.transform.Find("UpQualityBtn").gameObject);
			CVBaseClassUI cls = CvJobs.Find<CVBaseClassUI>();
			Assert.Equal("200", cls.NeedULabel.text);
			UICamera.Click(cls.transform.Find("CloseBtn").gameObject);
			Assert.False(cls.gameObject.activeInHierarchy);
			Assert.True(panel.gameObject.activeInHierarchy);
			UICamera.Click(panel.transform.Find("StrengthenBtn").gameObject);
			Assert.Equal("Strengthen 2", CvJobs.Find<CVSkillPanel>().SkillPointLabel.text);
			UICamera.Click(CvJobs.Find<CVSkillPanel>().transform.Find("CloseBtn").gameObject);
			// Its level-up button lists the carrier's experience items.
			UICamera.Click(panel.transform.Find("UpgradeBtn").gameObject);
			Assert.Equal("Carrier experience items", CvJobs.Find<ItemCommon>().Title.text);
			UICamera.Click(panel.transform.Find("CloseBtn").gameObject);
			Assert.False(panel.gameObject.activeInHierarchy);
			Assert.Empty(Engine.Exceptions);
		}
	}
}

/*
 * Tests the role screen, another player's profile, the power screens, VIP and epic tasks, all
 * through GameRun. Server answers are either preset in the world JSON or pushed with run.Push. The
 * requests the client sent are read back with run.Request, run.Sent and NotSent. Small helpers
 * build protobuf messages and find UI rows by GameObject name or label. Some state outlives a run,
 * such as the alliance and the task list. Tests reset it at their start or in finally.
 */
using System;
using System.Collections.Generic;
using net_pb;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class RoleTests
{
	// A tap on the More screen's first entry: the role screen.
	internal static RoleAttrbute OpenRole(GameRun run)
	{
		// Entry 1 of the More screen opens the role screen, which is then read from the top of the
		// panel stack.
		AccountTests.ClickEntry(run, MoreTests.OpenMore(run), 1);
		return (RoleAttrbute)WorldUIMain.Instance.uiPanelStack.Peek().MyComp;
	}

	// No request of that code reaches the server within a few frames of wall time.
	internal static bool NotSent(GameRun run, int code, int count = 0)
	{
		// True when the wait of 20 ends without more than count requests of that code; with the
		// default count of 0, a single request makes it false.
		return !run.RunUntil(() => run.Server.Received.FindAll(r => r.Code == code).Count > count, 20);
	}

	static T Row<T>(GameObject parent, string name) where T : Component
	{
		// GetComponentsInChildren skips inactive objects, so a hidden row is reported as null,
		// like a missing one; the first row with that name wins.
		foreach (T row in parent.GetComponentsInChildren<T>())
		{
			if (row.name == name) return row;
		}
		return null;
	}

	/// <summary>
	/// Each message carries a single boost entry of the given id and count.
	/// </summary>
	static S2CBoosts Boosts(int type, int id, int count)
	{
		S2CBoosts msg = new S2CBoosts();
		msg.type = type;
		PBBoostsCount boost = new PBBoostsCount();
		boost.id = id;
		boost.count = count;
		msg.boosts_count.Add(boost);
		return msg;
	}

	static PBInt Int(int value)
	{
		PBInt msg = new PBInt();
		msg.value = value;
		return msg;
	}

	/// <summary>
	/// The world's rank map gives 4 and 0 for two statistics; the screens show ranks plus one, so
	/// these read 5 and 1.
	/// </summary>
	const string Ranks = @"""28302"": [ { ""id"": 28302, ""type"": ""PBIntMap"", ""body"": { ""entry"": [ { ""key"": 9, ""value"": 4 }, { ""key"": 35, ""value"": 0 } ] } } ]";

	[Fact]
	public void TheRoleScreenShowsStatsRanksAndBoostsFromTheServerAndTables()
	{
		using (GameRun run = new GameRun("{ " + Ranks + " }"))
		{
			Engine.Exceptions.Clear();
			// Boosts of one id from two sources add up.
			run.Push(S2C_ActionEnumEnum.S2C_TYPE_BOOSTS_RESP, Boosts(4, 3, 1000));
			run.Push(S2C_ActionEnumEnum.S2C_TYPE_BOOSTS_RESP, Boosts(1, 3, 250));
			RoleAttrbute role = OpenRole(run);
			// Opening the role screen itself sends the user ranking request.
			Assert.Equal(5001, run.Request<PBLong>(C2S_ActionEnumEnum.C2S_USER_RANKING).value);
			Assert.Equal("Harbour", role.roleName.text);
			Assert.Equal("12", role.killsLab.text);
			RoleAttrbuteList kills = Row<RoleAttrbuteList>(role.StatsParents, "Stats101");
			Assert.Equal("Kills", kills.NameLabel.text);
			Assert.Equal("12", kills.ValueLabel.text);
			Assert.Equal("3,000", Row<RoleAttrbuteList>(role.StatsParents, "Stats111").ValueLabel.text);
			// Ranks are from 0 and shown plus one; a statistic the server gave no rank reads 10000+.
			Assert.True(run.RunUntil(() => Row<RoleAttrbuteList>(role.StatsParents, "Stats201") != null));
			Assert.Equal("5", Row<RoleAttrbuteList>(role.StatsParents, "Stats201").ValueLabel.text);
			Assert.Equal("1", Row<RoleAttrbuteList>(role.StatsParents, "Stats211").ValueLabel.text);
			Assert.Equal("10000+", Row<RoleAttrbuteList>(role.StatsParents, "Stats212").ValueLabel.text);
			// Stats rows with If_Show_1 0 are not shown.
			Assert.Null(Row<RoleAttrbuteList>(role.StatsParents, "Stats108"));

			// The second tab button swaps the attribute panel for the boost panel.
			UICamera.Click(role.Buttons[1].gameObject);
			run.RunFrames(2);
			Assert.True(role.BoostAttributePanel.activeSelf);
			Assert.False(role.AttributePanel.activeSelf);
			RoleAttrbuteList research = null;
			foreach (RoleAttrbuteList row in role.BootsParents.GetComponentsInChildren<RoleAttrbuteList>())
			{
				// The last row labelled Research speed is kept; if none is found, the next line
				// throws on null.
				if (row.NameLabel.text == "Research speed") research = row;
			}
			Assert.Equal("12.5%", research.ValueLabel.text);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void TheFlagChosenOnTheRoleScreenIsSentAndShown()
	{
		// The stub answers a flag change with FR, which the screen then shows.
		string world = @"{ ""62010"": [ { ""id"": 62010, ""type"": ""S2CChangeCountryFlag"", ""body"": { ""nowCountryFlag"": ""FR"" } } ] }";
		using (GameRun run = new GameRun(world))
		{
			Engine.Exceptions.Clear();
			RoleAttrbute role = OpenRole(run);
			// Before any change the flag texture is the one named "0".
			Assert.Equal("0", role.FlagTexture.mainTexture.name);
			UICamera.Click(role.FlagTexture.gameObject);
			run.RunFrames(3);
			RoleAttrbutFlagPanel panel = (RoleAttrbutFlagPanel)WorldUIMain.Instance.uiWindowsStack.Peek().MyComp;
			RoleAttrbutFlagItem[] flags = panel.ListTable.GetComponentsInChildren<RoleAttrbutFlagItem>();
			Assert.Equal(new[] { "Flag 0 name", "Flag 1 name", "Flag US name", "Flag GB name", "Flag FR name" }, Array.ConvertAll(flags, f => f.ContryNameLabel.text));
			// Nothing is sent before a flag is chosen.
			GameObject ok = panel.transform.Find("OkBtn").gameObject;
			UICamera.Click(ok);
			// With no flag picked, OK sends nothing within the wait.
			Assert.True(NotSent(run, C2S_ActionEnumEnum.C2S_CHANGE_COUNTRY_FLAG));
			// Index 4 is the FR row in the order checked above.
			UICamera.Click(flags[4].gameObject);
			UICamera.Click(ok);
			Assert.Equal("FR", run.Request<PBString>(C2S_ActionEnumEnum.C2S_CHANGE_COUNTRY_FLAG).value);
			// The panel closes only after the server's answer, so the test waits for it.
			Assert.True(run.RunUntil(() => !panel.gameObject.activeSelf));
			Assert.Equal("FR", role.FlagTexture.mainTexture.name);
			Assert.Empty(Engine.Exceptions);
		}
	}

	// Player 6001's city on the map.
	const string Rival = @"""20000"": [ { ""id"": 20000, ""type"": ""S2CRsses"", ""body"": { ""rsses"": [
			{ ""point"": { ""x"": 101, ""y"": 100 }, ""type"": 5, ""level"": 4, ""roleId"": 6001, ""roleName"": ""Rival"" } ] } } ]";

	// From the city to the map, where player 6001's city is shown.
	static void GoToMap(GameRun run)
	{
		WorldTests.TapSwitch();
		// The map loads its lands over frames; the test waits until the land at (101, 100) and its
		// resource exist.
		Assert.True(run.RunUntil(() => WorldTests.Land(101, 100) != null && WorldTests.Land(101, 100).res != null, 200));
	}

	// A tap on the city of player 6001 on the map, then on its profile button: the profile.
	static RoleOtherAttrbute OpenProfile(GameRun run)
	{
		UICamera.Click(WorldTests.Land(101, 100).worldLandObj.gameObject);
		WorldRseInfoObj buttons = null;
		// The predicate also stores the info object, so the button found here is the one clicked
		// next.
		Assert.True(run.RunUntil(() => (buttons = World.Instance.GetComponentInChildren<WorldRseInfoObj>()) != null && buttons.ProfileBtn.activeInHierarchy, 100));
		UICamera.Click(buttons.ProfileBtn);
		run.RunFrames(5);
		// The profile opens as a window, so it is read from the window stack, not the panel stack.
		return (RoleOtherAttrbute)WorldUIMain.Instance.uiWindowsStack.Peek().MyComp;
	}

	// The king's title button on the profile: the title panel's rows.
	static RoleTitlePanelList[] OpenTitles(GameRun run, RoleOtherAttrbute profile)
	{
		UICamera.Click(profile.TitleBtn);
		run.RunFrames(5);
		// The title panel, unlike the profile, is on the panel stack.
		RoleTitlePanel panel = (RoleTitlePanel)WorldUIMain.Instance.uiPanelStack.Peek().MyComp;
		return panel.RoleTitleListParents.GetComponentsInChildren<RoleTitlePanelList>();
	}

	[Fact]
	public void AnotherPlayersProfileShowsTheServersAnswerAndTheKingGivesATitle()
	{
		string world = @"{ " + Rival + @",
			""20003"": [ { ""id"": 20003, ""type"": ""S2COtherAttbrInfo"", ""body"": { ""roleName"": ""Rival"", ""allianceTag"": ""AB"", ""level"": 12, ""power"": 98765, ""title"": 2 } } ],
			""20009"": [ { ""id"": 20009, ""type"": ""S2CTitles"", ""body"": { ""titles"": [ { ""title"": 2, ""roleName"": ""Rival"", ""roleId"": 6001 } ] } } ],
			""20010"": [ { ""id"": 20010, ""type"": ""PBInt"", ""body"": { ""value"": 3 } } ] }";
		using (GameRun run = new GameRun(world))
		{
			Engine.Exceptions.Clear();
			int answers = 0;
			// Counts the answers to profile requests, so the second opening's answer can be told
			// apart from the first.
			Action<S2COtherAttbrInfo> answered = delegate { answers++; };
			Singleton<Game>.Instance.OtherRoleDateInfoEvt += answered;
			GoToMap(run);
			RoleOtherAttrbute profile = OpenProfile(run);
			// The profile asks for the role id of the city tapped on the map.
			PBLongKeyValue asked = run.Request<PBLongKeyValue>(C2S_ActionEnumEnum.C2S_SHOW_OTHER_ATTRIBUTE);
			Assert.Equal(6001, asked.key);
			Assert.True(run.RunUntil(() => answers == 1));
			// The power 98765 reads "98,765", and title 2 is shown by its table name.
			Assert.Equal(new[] { "Rival", "AB", "12", "98,765", "Title 2 name" }, new[] { profile.RoleName.text, profile.AllianceTag.text, profile.LevelLab.text, profile.PowerLab.text, profile.TitleLab.text });
			// Only the king gives titles.
			Assert.False(profile.TitleBtn.activeSelf);
			UICamera.Click(profile.transform.Find("CloseBtn").gameObject);
			Assert.False(profile.gameObject.activeSelf);

			// With title 1 pushed to the player, the profile's title button is available at the
			// next opening.
			run.Push(S2C_ActionEnumEnum.S2C_UPDATE_TITLE, Int(1));
			profile = OpenProfile(run);
			Assert.True(run.RunUntil(() => answers == 2));
			RoleTitlePanelList[] rows = OpenTitles(run, profile);
			// The rows are read from index 1: the table's first title is not listed. The server's
			// list names each title's holder.
			Assert.Equal(new[] { 2, 3 }, Array.ConvertAll(rows, r => r.TitleId));
			// The holder's name is added in parentheses once the server's title list has arrived,
			// so the test waits for it.
			Assert.True(run.RunUntil(() => rows[0].TitleName.text == "Title 2 name(Rival)"));
			// Title 2 is held, by Rival, so its row offers Remove; title 3 is free and offers
			// Give.
			Assert.Equal(new[] { "Remove", "Give" }, Array.ConvertAll(rows, r => r.TitleBtnLab.text));
			UICamera.Click(rows[1].transform.Find("TitleBtn").gameObject);
			// Giving a title asks for confirmation first, so nothing is sent on this click.
			Assert.True(NotSent(run, C2S_ActionEnumEnum.C2S_SET_TITLE));
			Transform camera = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("MyUI")).transform;
			// The confirmation box is taken as the last child of the MyUI camera.
			Transform box = camera.GetChild(camera.childCount - 1);
			Assert.Equal("Confirm: Give?", box.Find("ContentLabel").GetComponent<UILabel>().text);
			UICamera.Click(box.Find("OKBtn").gameObject);
			C2SRoleTitle set = run.Request<C2SRoleTitle>(C2S_ActionEnumEnum.C2S_SET_TITLE);
			// The map gives the profile the player's role id only.
			Assert.Equal(new long[] { 0, 6001, 3 }, new long[] { set.userId, set.roleId, set.titleId });
			Assert.Equal("Rival", set.roleName);
			// After the set request, the profile shows the new title 3.
			Assert.True(run.RunUntil(() => profile.TitleLab.text == "Title 3 name"));
			Assert.False(rows[0].gameObject.activeInHierarchy);
			Singleton<Game>.Instance.OtherRoleDateInfoEvt -= answered;
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void ATitleAlreadyHeldIsTakenBackWithoutConfirmation()
	{
		// This profile already holds title 3.
		string world = @"{ " + Rival + @",
			""20003"": [ { ""id"": 20003, ""type"": ""S2COtherAttbrInfo"", ""body"": { ""roleName"": ""Rival"", ""title"": 3 } } ] }";
		using (GameRun run = new GameRun(world))
		{
			run.Push(S2C_ActionEnumEnum.S2C_UPDATE_TITLE, Int(1));
			GoToMap(run);
			RoleOtherAttrbute profile = OpenProfile(run);
			Assert.True(run.RunUntil(() => profile.TitleLab.text == "Title 3 name"));
			RoleTitlePanelList[] rows = OpenTitles(run, profile);
			// Opened again, the panel lists each title once.
			WorldUIMain.Instance.CloseLastUIPanel(ClosePanelEnum.NO_CLOSE_EFFECT);
			// Frames run after the close so the next opening starts from a closed panel.
			run.RunFrames(5);
			rows = OpenTitles(run, profile);
			Assert.Equal(new[] { 2, 3 }, Array.ConvertAll(rows, r => r.TitleId));
			// Title 3 is now the held one, so the buttons are swapped compared with the previous
			// test.
			Assert.Equal(new[] { "Give", "Remove" }, Array.ConvertAll(rows, r => r.TitleBtnLab.text));
			UICamera.Click(rows[1].transform.Find("TitleBtn").gameObject);
			// Removal sends at once, without a box, and asks for title 0.
			Assert.True(run.RunUntil(() => run.Sent(C2S_ActionEnumEnum.C2S_SET_TITLE)));
			Assert.Equal(0, run.Request<C2SRoleTitle>(C2S_ActionEnumEnum.C2S_SET_TITLE).titleId);
		}
	}

	[Fact]
	public void ThePowerScreenShowsPowerWithRanksAndListsTheWaysToRaiseIt()
	{
		using (GameRun run = new GameRun(CvJobs.World("{ " + Ranks + " }", 6, 3)))
		{
			Engine.Exceptions.Clear();
			// The power button of the main screen.
			UICamera.Click(PowerBtnUI.Instance.gameObject);
			PowerUI power = WorldUIMain.Instance.CenterCityUI.GetComponentsInChildren<PowerUI>()[0];
			// The labels are empty until filled, so the test waits for the building power.
			Assert.True(run.RunUntil(() => power.buildingPower.text != string.Empty));
			Assert.Equal("3,000", power.buildingPower.text);
			Assert.Equal("400", power.planePower.text);
			// A rank of 0 shows as "1", checked here together with a font size of 30.
			Assert.Equal("1", power.buildingPowerRanking.text);
			Assert.Equal(30, power.buildingPowerRanking.fontSize);
			Assert.Equal("10000+", power.planePowerRanking.text);
			// The building button closes the screen and leads to the building of the first quest
			// that names one: quest 1001, building type 1.
			Assert.True(run.RunUntil(() => WorldUIMain.Instance.uiPanelStack.Count == 1));
			UICamera.Click(power.transform.Find("BuildingBtn").gameObject);
			Assert.True(run.RunUntil(() => !power.gameObject.activeInHierarchy));
			Assert.Equal(1001, AjustQuest.Instance.RecommonedID);
			// The target is the id of the main city's building of type 1.
			Assert.Equal(Game.CityMgr.MainCityInfo.building_info.Find(b => b.type == 1).id, AjustQuest.Instance.TargetMgr.ID);
			UICamera.Click(PowerBtnUI.Instance.gameObject);
			run.RunFrames(3);
			// With the quests that name a building rewarded, it says no building quest is left.
			foreach (int quest in new[] { 1001, 1002, 1005 })
			{
				S2CMissionInfo done = new S2CMissionInfo();
				done.id = quest;
				done.state = ProtoEnumValueConvert.MissionState_Rewarded;
				// Marks quests 1001, 1002 and 1005 as rewarded, one message each.
				run.Push(S2C_ActionEnumEnum.S2C_MAIN_MISSION_RESP, done);
			}
			// WithMessages collects the message ids shown while the action runs.
			GameRun.WithMessages(shown =>
			{
				UICamera.Click(power.transform.Find("BuildingBtn").gameObject);
				Assert.Equal(new[] { -127003 }, shown.ToArray());
			});
			Assert.True(run.RunUntil(() => !power.gameObject.activeInHierarchy));
			// The technology button closes it and leads to the academy.
			UICamera.Click(PowerBtnUI.Instance.gameObject);
			run.RunFrames(3);
			UICamera.Click(power.transform.Find("TechnologyBtn").gameObject);
			Assert.True(run.RunUntil(() => !power.gameObject.activeInHierarchy));
			// The technology button's target id is 6.
			Assert.Equal(6, AjustQuest.Instance.TargetMgr.ID);

			// The ways screen is opened directly by its asset path instead of through a button.
			PowerUpUI ways = (PowerUpUI)WorldUIMain.Instance.OpenCommonUIPanelBase(GameAssetCache.PowerUpUIPath, 0);
			run.RunFrames(3);
			PowerUpItemUI[] rows = ways.Table.GetComponentsInChildren<PowerUpItemUI>();
			Assert.Equal(new[] { "Train planes", "Build ships", "Upgrade carriers", "Research" }, Array.ConvertAll(rows, r => r.LabelName.text));
			// The carrier row calls clickCarrierBtn through its UIButtonMessage.
			Assert.Equal("clickCarrierBtn", rows[2].GetComponent<UIButtonMessage>().functionName);
			Assert.True(rows[1].ShipShowObj.activeSelf);
			Assert.False(rows[0].ShipShowObj.activeSelf);
			UICamera.Click(rows[2].gameObject);
			run.RunFrames(3);
			// Unity's overloaded == makes a destroyed object compare equal to null, which
			// Assert.Null would not see, hence == here.
			Assert.True(ways == null);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void TheRoleScreenCopiesRenamesShowsPowerAndOpensTheAlliance()
	{
		// The stub answers the rename request with "New Harbour".
		string world = @"{ ""10320"": [ { ""id"": 10320, ""type"": ""PBString"", ""body"": { ""value"": ""New Harbour"" } } ] }";
		try
		{
			using (GameRun run = new GameRun(world))
			{
				Engine.Exceptions.Clear();
				RoleAttrbute role = OpenRole(run);
				UICamera.Click(role.transform.Find("CopyNameBtn").gameObject);
				// The copy button puts the role name on the system clipboard.
				Assert.Equal("Harbour", GUIUtility.systemCopyBuffer);

				// The power info lists the power statistics, and closes.
				UICamera.Click(role.transform.Find("PowerInfoBtn").gameObject);
				run.RunFrames(3);
				PowerInfo info = UnityEngine.Object.FindObjectOfType<PowerInfo>();
				RoleAttrbuteList[] powers = info.Grid.GetComponentsInChildren<RoleAttrbuteList>();
				Assert.Equal(new[] { "Technology power", "Ship power", "Carrier power", "Plane power" }, Array.ConvertAll(powers, p => p.NameLabel.text));
				// Ship power, the second row, reads 1,500.
				Assert.Equal("1,500", powers[1].ValueLabel.text);
				UICamera.Click(info.transform.Find("CloseBtn").gameObject);
				Assert.True(run.RunUntil(() => !info.gameObject.activeInHierarchy));

				// The rename window sends the name typed (none while the field is empty); the
				// server's answer renames the screen and closes the window.
				UICamera.Click(role.transform.Find("EditNameBtn").gameObject);
				run.RunFrames(3);
				StrongholdChangeName rename = UnityEngine.Object.FindObjectOfType<StrongholdChangeName>();
				GameObject change = rename.transform.Find("ChangeBtn").gameObject;
				UICamera.Click(change);
				// An empty field sends no rename request.
				Assert.True(NotSent(run, C2S_ActionEnumEnum.C2S_CHANGE_NAME));
				rename.NameInput.value = "New Harbour";
				UICamera.Click(change);
				Assert.Equal("New Harbour", run.Request<PBString>(C2S_ActionEnumEnum.C2S_CHANGE_NAME).value);
				Assert.True(run.RunUntil(() => role.roleName.text == "New Harbour"));
				Assert.True(run.RunUntil(() => !rename.gameObject.activeInHierarchy));

				// Without an alliance its button is off; in one, it opens the alliance's card.
				Assert.False(role.goAllianceBtn.isEnabled);
				PBAlliance alliance = new PBAlliance();
				alliance.id = 9;
				alliance.name = "Fleet";
				alliance.tag = "FL";
				run.Push(S2C_ActionEnumEnum.S2C_ALLIANCE_INIT_RESP, alliance);
				// The role screen is opened again after the alliance push so its button reflects
				// the new alliance.
				role = OpenRole(run);
				UICamera.Click(role.goAllianceBtn.gameObject);
				run.RunFrames(3);
				AllianceInformation card = (AllianceInformation)WorldUIMain.Instance.uiWindowsStack.Peek().MyComp;
				// The card shows the tag in parentheses, then the name.
				Assert.Equal("(FL)Fleet", card.NameLab.text);
				Assert.Empty(Engine.Exceptions);
			}
		}
		finally
		{
			// The next runs start without an alliance.
			Game.AlliancesMgr.AllianceDisMiss();
		}
	}

	[Fact]
	public void VipLevelPointsAndTimeUpdateAndTheEndIsReported()
	{
		using (GameRun run = new GameRun())
		{
			Engine.Exceptions.Clear();
			// The server time is divided by 1000 here, and the end time below is three more in the
			// same units.
			int now = (int)(Game.GetServerTimeSeconds() / 1000);
			run.Push(S2C_ActionEnumEnum.S2C_VIP_POINT_RESP, Int(1500));
			run.Push(S2C_ActionEnumEnum.S2C_VIP_LEVEL_RESP, Int(3));
			// Three past now, so the countdown runs out within the later wait.
			run.Push(S2C_ActionEnumEnum.S2C_VIP_TIME_RESP, Int(now + 3));
			Assert.Equal(1500, Singleton<Game>.Instance.ClientRoleInfo.vip_point);
			Assert.Equal(3, Singleton<Game>.Instance.ClientRoleInfo.vip_level);
			Assert.True(Game.VIPMgr.GetifActive());

			RoleAttrbute role = OpenRole(run);
			// The VIP level 3 pushed above selects the sprite VIP-3.
			Assert.Equal("VIP-3", role.VipLvOneLab.spriteName);
			Assert.True(role.VipTimeLabel.gameObject.activeSelf);
			Assert.False(role.VipUnActiveLab.gameObject.activeSelf);

			// The countdown runs out: the server is told once, and its answer gives the time left.
			Assert.True(run.RunUntil(() => run.Sent(C2S_ActionEnumEnum.C2S_VIP_TIME_END), 200));
			Assert.Equal("00:00:00", role.VipTimeLabel.text);
			Assert.Equal(0, Game.VIPMgr.CountDown);
			run.Push(S2C_ActionEnumEnum.S2C_VIP_TIME_END_RESP, Int(600));
			// A range instead of exactly 600 allows for time passing between the push and this
			// read.
			Assert.InRange(Game.VIPMgr.CountDown, 595, 600);
			Assert.Empty(Engine.Exceptions);
		}
	}

	internal static S2CEpicMission Mission(int id, int state, int progress)
	{
		S2CEpicMission mission = new S2CEpicMission();
		mission.missionId = id;
		mission.state = state;
		mission.progress = progress;
		return mission;
	}

	[Fact]
	public void EpicTasksAreListedProgressAndTheirGroupRewardIsClaimed()
	{
		// The stub answers with missions 8 then 7, the group that follows the first one.
		string world = @"{ ""30802"": [ { ""id"": 30800, ""type"": ""S2CEpicMissions"", ""body"": { ""mission"": [ { ""missionId"": 8 }, { ""missionId"": 7 } ] } } ] }";
		using (GameRun run = new GameRun(world))
		{
			Engine.Exceptions.Clear();
			// A fresh login's list (the managers outlive a run).
			Game.TaskMgr.TaskList.Clear();
			// The task button of the main screen.
			TaskBtn button = TaskBtn.Instance;
			S2CEpicMissions all = new S2CEpicMissions();
			all.mission.Add(Mission(1, 1, 10));
			all.mission.Add(Mission(2, 0, 3));
			all.mission.Add(Mission(3, 0, 0));
			run.Push(S2C_ActionEnumEnum.S2C_EPIC_MISSIONS, all);
			// Listed by the table's Sort: mission 2, 3, then 1.
			Assert.Equal(new[] { 2, 3, 1 }, Game.TaskMgr.TaskList.ConvertAll(m => m.missionId).ToArray());
			// Only mission 1 has state 1, so one of three is finished.
			Assert.Equal("1/3", button.NumLabel.text);

			run.Push(S2C_ActionEnumEnum.S2C_EPIC_MISSIONS_UP, Mission(2, 1, 5));
			// Mission 2 sorts first, so index 0 shows its new progress of 5.
			Assert.Equal(5, Game.TaskMgr.TaskList[0].progress);
			Assert.Equal("2/3", button.NumLabel.text);

			ActiveDailyReward reward = (ActiveDailyReward)WorldUIMain.Instance.OpenWindowsBase("Prefabs/ActiveDaily/ActiveDailyReward");
			// The claim button is on only when every task is finished; here two of three are.
			reward.InitTaskReward(Game.TaskMgr.GetFinishTast() == Game.TaskMgr.getAllTastNum());
			Assert.False(reward.GetBtn.isEnabled);
			run.Push(S2C_ActionEnumEnum.S2C_EPIC_MISSIONS_UP, Mission(3, 1, 1));
			reward.InitTaskReward(Game.TaskMgr.GetFinishTast() == Game.TaskMgr.getAllTastNum());
			Assert.True(reward.GetBtn.isEnabled);
			ActiveDailyRewardItem[] items = reward.table.GetComponentsInChildren<ActiveDailyRewardItem>();
			// The finished group has two reward items.
			Assert.Equal(2, items.Length);

			UICamera.Click(reward.GetBtn.gameObject);
			// The claim is done when the task list holds the two missions of the next group.
			Assert.True(run.RunUntil(() => Game.TaskMgr.getAllTastNum() == 2));
			// The next group replaces the finished one, whose reward (group 1) is shown.
			Assert.Equal(new[] { 7, 8 }, Game.TaskMgr.TaskList.ConvertAll(m => m.missionId).ToArray());
			Assert.Equal("0/2", button.NumLabel.text);
			Transform camera = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("MyUI")).transform;
			Assert.Equal("Item 1001 name:10   Item 2001 name:20   ", camera.Find("DJ_huode(Clone)").GetComponent<UILabel>().text);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void AReplacedGroupPaysItsRewardsExceptItem10001()
	{
		using (GameRun run = new GameRun())
		{
			Game.TaskMgr.TaskList.Clear();
			S2CEpicMissions group2 = new S2CEpicMissions();
			group2.mission.Add(Mission(7, 1, 1));
			run.Push(S2C_ActionEnumEnum.S2C_EPIC_MISSIONS, group2);
			Transform camera = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("MyUI")).transform;
			// The first group of a run shows no reward label.
			Assert.Null(camera.Find("DJ_huode(Clone)"));
			S2CEpicMissions next = new S2CEpicMissions();
			next.mission.Add(Mission(1, 0, 0));
			run.Push(S2C_ActionEnumEnum.S2C_EPIC_MISSIONS, next);
			// Replacing a group shows the rewards of the one it replaced.
			Assert.Equal("Item 1002 name:5   Item 2002 name:3   ", camera.Find("DJ_huode(Clone)").GetComponent<UILabel>().text);
		}
	}
}

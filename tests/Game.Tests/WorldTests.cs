/*
 * Drives the game client through the world map, the wonder, pirates, the world boss and the screen
 * host. Each test starts a GameRun from canned server answers, either in the city (InCity) or
 * already on the map (InWorld). It taps UI objects with UICamera.Click, pushes server messages
 * with run.Push and advances frames with RunUntil or RunFrames. It then checks the screens and the
 * requests the client sent, read back with run.Sent and run.Request. State is shared through
 * singletons such as WorldUIMain.Instance, World.Instance and the Game managers. Engine.Exceptions
 * gathers errors and is checked by NoExceptions as a test's last step.
 */
using System;
using System.Collections.Generic;
using net_pb;
using UnityEngine;
using Xunit;

/// <summary>
/// Putting this class in the same named xUnit collection as the table tests keeps the two from
/// running in parallel, so they never touch the engine's singletons at the same time.
/// </summary>
[Collection("Engine")]
public class WorldTests
{
	// What the server answers on the world map: the lands and marches around the player's city
	// (100,100) with an oil field at (102,101) where a rival's fleet is encamped, the wonder held by
	// the Knights at (512,512) and a world boss at (104,104); the oil field's full info, the wonder's
	// info, battle videos and titles, the boss's damage ranking and history, three pirate camps
	// east of the city, and a bookmark added on the oil field (id 5).
	const string WorldAnswers = @"{
	  ""10501"": [
	    { ""id"": 10501, ""type"": ""S2CBookMarkInfo"", ""body"": { ""id"": 5, ""x"": 102, ""y"": 101, ""name"": ""Oil"" } }
	  ],
	  ""20000"": [
	    { ""id"": 20000, ""type"": ""S2CRsses"", ""body"": { ""rsses"": [
	        { ""point"": { ""x"": 100, ""y"": 100 }, ""type"": 5, ""level"": 5, ""roleId"": 5001, ""roleName"": ""Me"" },
	        { ""point"": { ""x"": 102, ""y"": 101 }, ""type"": 6, ""level"": 3, ""leftCount"": 800 },
	        { ""point"": { ""x"": 512, ""y"": 512 }, ""type"": 4, ""state"": 6 },
	        { ""point"": { ""x"": 104, ""y"": 104 }, ""type"": 102, ""wonderId"": 3 } ] } },
	    { ""id"": 20101, ""type"": ""S2CRsses"", ""body"": { ""marches"": [
	        { ""marchId"": 7, ""roleId"": 6001, ""marchType"": 1, ""state"": 5, ""heroName"": ""Hero"", ""originAllianceTag"": ""AB"",
	          ""origin"": { ""x"": 98, ""y"": 100 }, ""target"": { ""x"": 102, ""y"": 101 } } ] } }
	  ],
	  ""20001"": [
	    { ""id"": 20001, ""type"": ""PBRss"", ""body"": { ""point"": { ""x"": 102, ""y"": 101 }, ""type"": 6, ""level"": 4,
	        ""roleId"": 6001, ""roleName"": ""Rival"", ""allianceTag"": ""AB"", ""leftCount"": 600 } }
	  ],
	  ""20008"": [
	    { ""id"": 20008, ""type"": ""S2CWonderInfo"", ""body"": { ""wonder"": { ""point"": { ""x"": 512, ""y"": 512 }, ""type"": 4,
	        ""state"": 6, ""allianceId"": 77, ""allianceTag"": ""KN"", ""allianceName"": ""Knights"", ""roleId"": 6002, ""roleName"": ""King"" } } }
	  ],
	  ""20202"": [
	    { ""id"": 20202, ""type"": ""S2CVideos"", ""body"": { ""videos"": [
	        { ""fightId"": 1, ""attacker"": ""Rival"", ""attackerTag"": ""AB"", ""defender"": ""King"", ""defenderTag"": ""KN"" },
	        { ""fightId"": 2, ""attacker"": ""King"", ""attackerTag"": ""KN"", ""defender"": ""Rival"", ""defenderTag"": ""AB"" } ] } }
	  ],
	  ""20009"": [
	    { ""id"": 20009, ""type"": ""S2CTitles"", ""body"": { ""titles"": [
	        { ""title"": 1, ""roleId"": 5001, ""roleName"": ""Me"", ""allianceTag"": ""KN"" },
	        { ""title"": 2, ""roleId"": 6001, ""userId"": 1002, ""roleName"": ""Rival"" } ] } }
	  ],
	  ""20010"": [ { ""id"": 20010, ""type"": ""PBInt"", ""body"": { ""value"": 0 } } ],
	  ""40103"": [
	    { ""id"": 40103, ""type"": ""S2CCommonRanking"", ""body"": { ""ranking"": [
	        { ""role_id"": 6001, ""role_name"": ""Rival"", ""aliance_tag"": ""AB"", ""value"": 9000 },
	        { ""role_id"": 5001, ""role_name"": ""Me"", ""value"": 4000 } ] } }
	  ],
	  ""40104"": [
	    { ""id"": 40104, ""type"": ""PBAllWorldBoss"", ""body"": { ""worldBosses"": [
	        { ""worldBossId"": 2, ""gdId"": 1, ""state"": 1, ""killerName"": ""Rival"", ""endTime"": 1779990000 } ] } }
	  ],
	  ""20020"": [
	    { ""id"": 20020, ""type"": ""S2CRangePirate"", ""body"": { ""points"": [
	        { ""x"": 103, ""y"": 100 }, { ""x"": 106, ""y"": 100 }, { ""x"": 110, ""y"": 100 } ] } }
	  ]
	}";

	/// <summary>
	/// Starts a game in the city with the canned answers, letting a test choose the state the
	/// wonder's info reports (6 by default).
	/// </summary>
	static GameRun InCity(int wonderState = 6)
	{
		// The pattern "state": 6, "allianceId" occurs only in the S2CWonderInfo answer; the map
		// list's wonder entry has no allianceId after its state, so it stays 6. InCity(3)
		// therefore changes only the wonder panel's state. If the spacing of that JSON text
		// changes, Replace matches nothing and the state silently stays 6.
		GameRun run = new GameRun(WorldAnswers.Replace("\"state\": 6, \"allianceId\"", "\"state\": " + wonderState + ", \"allianceId\""));
		// Startup exceptions are dropped here, so NoExceptions reports only what the test's own
		// steps raise.
		Engine.Exceptions.Clear();
		return run;
	}

	/// <summary>
	/// Moves a city start onto the world map and waits until the map answer has been applied to the
	/// land that most tests select.
	/// </summary>
	static GameRun InWorld(int wonderState = 6)
	{
		GameRun run = InCity(wonderState);
		TapSwitch();
		// The oil field's res comes from the S2CRsses land list, so waiting for it means that list
		// has been read. RunUntil's result is not checked here; if the land never loads, the
		// caller's later assertions fail instead.
		run.RunUntil(() => Land(102, 101) != null && Land(102, 101).res != null, 200);
		return run;
	}

	/// <summary>
	/// A tap on the main screen's switch between the city and the world map.
	/// </summary>
	internal static void TapSwitch()
	{
		// The same button goes both ways, so a second call returns to the city.
		// TheCitysWonderEntryGoesToTheWonder and TheWorldsTopBarWorksOnTheMapOnly depend on this.
		UICamera.Click(WorldUIMain.Instance.MainBtnSprite.gameObject);
	}

	/// <summary>
	/// Maps land coordinates, as used in the server answers, to the world's unit coordinates before
	/// the lookup. The result can be null or lack res or worldLandObj until the map has loaded,
	/// which is why the waits check those first.
	/// </summary>
	internal static WorldLandData Land(int x, int y)
	{
		WorldUnit unit = World.TransformLandToUnit(x, y);
		return World.Instance.GetWorldLandData(unit.x, unit.y, false);
	}

	/// <summary>
	/// Taps the fleet window's send button: the march sent.
	/// </summary>
	static C2SMarchInfo SendFleet(GameRun run)
	{
		// The top window must be the fleet window (DockFormationInfo); any other window makes the
		// cast throw. The call waits until a march request has gone out, then returns the latest
		// one.
		UICamera.Click(((DockFormationInfo)WorldUIMain.Instance.uiWindowsStack.Peek().MyComp).SendBtn);
		run.RunUntil(() => run.Sent(C2S_ActionEnumEnum.C2S_MARCH), 100);
		return run.Request<C2SMarchInfo>(C2S_ActionEnumEnum.C2S_MARCH);
	}

	static void NoExceptions()
	{
		// The failure message joins every recorded exception, one per line, so a failing test
		// shows all of them.
		Assert.True(Engine.Exceptions.Count == 0, string.Join("\n", Engine.Exceptions));
	}

	[Fact]
	public void TheWorldSceneShowsTheLandsAndMarchesTheServerSends()
	{
		using (GameRun run = InWorld())
		{
			Assert.True(WorldUIMain.Instance.isInWorld);
			// On entering the world, the client asks for the area around the player's city, x 100.
			Assert.Equal(100, run.Request<PBPoint>(C2S_ActionEnumEnum.C2S_LOAD_WORLD_RSSES).x);
			Assert.Equal(6, Land(102, 101).res.type);
			Assert.NotNull(Land(100, 100).worldLandObj);
			WorldUnit target = World.TransformLandToPixel(102, 101);
			WorldMarchItem march = World.Instance.GetWorldMarchMgr(7).item;
			// March 7 of the answers is in state 5 and is drawn exactly on its target tile's
			// pixel, at depth -210.
			Assert.Equal(new Vector3(target.x, target.y, -210f), march.transform.localPosition);
			Assert.True(march.roleName.gameObject.activeSelf);
			// The label is the origin alliance tag in brackets followed by the hero name: AB and
			// Hero give "(AB)Hero".
			Assert.Equal("(AB)Hero", march.roleName.text);
			NoExceptions();
		}
	}

	[Fact]
	public void ASelectedLandAsksItsInfoAndShowsIt()
	{
		using (GameRun run = InWorld())
		{
			// Selecting the land makes the client ask for its full info.
			UICamera.Click(Land(102, 101).worldLandObj.gameObject);
			// The land list gives (102,101) no owner, so roleName only becomes "Rival" once the
			// PBRss info answer has been applied.
			run.RunUntil(() => Land(102, 101).res.roleName == "Rival", 100);
			// Passing true lets GetComponentInChildren find the info object even while it is
			// inactive.
			UICamera.Click(World.Instance.GetComponentInChildren<WorldRseInfoObj>(true).InfoBtn);
			run.RunFrames(5);

			WorldLandResUIInfo info = WorldUIMain.Instance.GetComponentInChildren<WorldLandResUIInfo>();
			Assert.Equal(102, run.Request<PBPoint>(C2S_ActionEnumEnum.C2S_SHOW_WORLD_RSS_INFO).x);
			// The owner label joins allianceTag and roleName of the info answer: AB and Rival give
			// "(AB)Rival".
			Assert.Equal("(AB)Rival", info.OwnerLabel.text);
			Assert.Equal("(102,101)", info.PosLabel.text);
			NoExceptions();
		}
	}

	/// <summary>
	/// Builds march 9 of role 5001, the player "Me" in the answers, going from the city (100,100)
	/// to the oil field (102,101) and arriving `seconds` after now.
	/// </summary>
	static PBMarchInfo March(int state, int seconds)
	{
		// The clock value is divided by 1000 here and before every other time field these tests
		// push, giving whole seconds for the message. For example, March(1, 2) sets targetTime to
		// startTime + 2.
		int now = (int)(Game.GetServerTimeSeconds() / 1000);
		PBMarchInfo march = new PBMarchInfo();
		march.marchId = 9;
		march.roleId = 5001;
		march.marchType = 1;
		march.state = state;
		march.origin = new PBPoint { x = 100, y = 100 };
		march.target = new PBPoint { x = 102, y = 101 };
		march.startTime = now;
		march.targetTime = now + seconds;
		return march;
	}

	/// <summary>
	/// Runs until the client's time check (every 5 s) is answered and the world's clock set back,
	/// so that a march timed from now keeps its times for the next 5 s.
	/// </summary>
	static void AfterTimeCheck(GameRun run)
	{
		// Records the clock, then waits for it to go back. The assertion fails if the time check
		// is not answered within the bound of 400.
		long before = Game.GetServerTimeSeconds();
		Assert.True(run.RunUntil(() => Game.GetServerTimeSeconds() < before, 400));
	}

	[Fact]
	public void AMarchIsSentMovesToItsTargetAndEndsWhenItIsHome()
	{
		using (GameRun run = InWorld())
		{
			// One formation must exist for the fleet window to send; its formationId 1 is the
			// formationIndex checked below.
			PushFleet(run, 0);
			UICamera.Click(Land(102, 101).worldLandObj.gameObject);
			run.RunUntil(() => Land(102, 101).res.roleName == "Rival", 100);
			UICamera.Click(World.Instance.GetComponentInChildren<WorldRseInfoObj>(true).AttackBtn);
			run.RunFrames(5);
			C2SMarchInfo sent = SendFleet(run);
			Assert.Equal((int)WorldMarchEnum.Attack, sent.marchType);
			// The request carries unit coordinates, not the land coordinates of the answers.
			Assert.Equal(World.TransformLandToUnit(102, 101).x, sent.x);
			Assert.Equal(1, sent.formationIndex);

			// The time check comes first so the clock does not jump back during the 2 s march
			// pushed next.
			AfterTimeCheck(run);
			// State 1 with a 2 s trip: the march moves from the city toward the oil field.
			run.Push(S2C_ActionEnumEnum.S2C_PLAYER_MARCHE_CHANGE, March(1, 2));
			run.RunUntil(() => World.Instance.GetWorldMarchMgr(9) != null);
			WorldMarchItem item = World.Instance.GetWorldMarchMgr(9).item;
			Vector3 start = item.transform.localPosition;
			// After 60 frames the item has left its start and stands exactly on the target pixel,
			// so the trip has ended within those frames.
			run.RunFrames(60);
			WorldUnit to = World.TransformLandToPixel(102, 101);
			Assert.NotEqual(start, item.transform.localPosition);
			Assert.Equal(new Vector3(to.x, to.y, -210f), item.transform.localPosition);

			AfterTimeCheck(run);
			// State 6 takes the march off the map within 70 frames: its manager is gone and its
			// item destroyed.
			run.Push(S2C_ActionEnumEnum.S2C_PLAYER_MARCHE_CHANGE, March(6, 2));
			run.RunFrames(70);
			Assert.Null(World.Instance.GetWorldMarchMgr(9));
			// A destroyed Unity object compares equal to null with ==, but Assert.Null would still
			// see the C# reference, hence this form.
			Assert.True(item == null);
			// Home: the server ends the march (state 100) and the player has no march out.
			run.Push(S2C_ActionEnumEnum.S2C_PLAYER_MARCHE_CHANGE, March(100, 0));
			// Only state 100 removes the march from the player's march list; dropping it from the
			// map alone does not.
			run.RunUntil(() => Game.MyMarchListMgr.GetMarchByID(9) == null);
			Assert.Null(Game.MyMarchListMgr.GetMarchByID(9));
			NoExceptions();
		}
	}

	[Fact]
	public void AnAttackFromAShieldedCityAsksFirstAndGoesOnlyOnOK()
	{
		using (GameRun run = InWorld())
		{
			PushFleet(run, 0);
			// A protection buff from now for one hour puts the player's city under a shield.
			PBBoostsLimitCount shield = new PBBoostsLimitCount();
			shield.id = BufferMgr.ProtectBufferId;
			shield.end_time = (int)(Game.GetServerTimeSeconds() / 1000) + 3600;
			run.Push(S2C_ActionEnumEnum.S2C_LIMIT_BOOSTS_RESP, shield);
			run.RunUntil(() => Game.BufferMgr.IsMyCityInProtect());
			UICamera.Click(Land(102, 101).worldLandObj.gameObject);
			run.RunUntil(() => Land(102, 101).res.roleName == "Rival", 100);
			UICamera.Click(World.Instance.GetComponentInChildren<WorldRseInfoObj>(true).AttackBtn);
			run.RunFrames(5);

			// Under the shield, the attack button opens no window and shows a confirmation box
			// instead.
			Assert.Equal(0, WorldUIMain.Instance.GetWindowCount());
			GameObject box = null;
			// The box is found among CenterCityUI's children by its content text (text 1225). The
			// last match wins; with no match, box stays null and the tap below throws.
			foreach (Transform child in WorldUIMain.Instance.CenterCityUI.transform)
			{
				Transform text = child.Find("ContentLabel");
				if (text != null && text.GetComponent<UILabel>().text == ExlDataMgr.GetText(1225)) box = child.gameObject;
			}
			UICamera.Click(box.transform.Find("OKBtn").gameObject);
			run.RunFrames(5);
			// Only after OK does the fleet window open, as the attack without a shield does.
			Assert.IsType<DockFormationInfo>(WorldUIMain.Instance.uiWindowsStack.Peek().MyComp);
			NoExceptions();
		}
	}

	/// <summary>
	/// A tap on the city's wonder entry: the world map, at the wonder, its land loaded.
	/// </summary>
	static void GoToWonder(GameRun run)
	{
		// The entry both switches to the world and moves to the wonder. The wait needs the wonder
		// land's object and its res, because the callers tap that object next.
		UICamera.Click(MinMiracleEnterUI.Instance.MiracleBtn);
		run.RunUntil(() => Land(512, 512) != null && Land(512, 512).worldLandObj != null && Land(512, 512).res != null, 200);
	}

	[Fact]
	public void TheCitysWonderEntryGoesToTheWonder()
	{
		using (GameRun run = InCity())
		{
			Assert.False(WorldUIMain.Instance.isInWorld);
			GoToWonder(run);
			Assert.True(WorldUIMain.Instance.isInWorld);
			// The map's current unit position, turned back into land coordinates, is the wonder's
			// (512,512).
			WorldUnit at = World.TransformUnitToLand(World.Instance.GetCurrentUnitX(), World.Instance.GetCurrentUnitY());
			Assert.Equal(new[] { 512, 512 }, new[] { at.x, at.y });
			Assert.Equal(4, Land(512, 512).res.type);
			// The entry button is hidden while on the world map.
			Assert.False(MinMiracleEnterUI.Instance.MiracleBtn.activeSelf);
			// Back in the city the entry shows again, as at the start.
			TapSwitch();
			Assert.True(run.RunUntil(() => !WorldUIMain.Instance.isInWorld, 200));
			Assert.True(MinMiracleEnterUI.Instance.MiracleBtn.activeSelf);
			NoExceptions();
		}
	}

	/// <summary>
	/// From the city, goes to the wonder and selects it, with the warehouse button hidden by the
	/// server (UI 10000). Returns the panel.
	/// </summary>
	static WorldMiralceUI OpenWonder(GameRun run)
	{
		// Pushing UI id 10000 as closed and waiting until the hide manager reports it hidden
		// ensures the panel is built without that button.
		PBInts hidden = new PBInts();
		hidden.ids.Add(10000);
		run.Push(S2C_ActionEnumEnum.S2C_VERSION_CLOSE_ACTIVE, hidden);
		run.RunUntil(() => !Game.HideOrShowMgr.GetIfShowByID(10000));
		GoToWonder(run);
		UICamera.Click(Land(512, 512).worldLandObj.gameObject);
		// The panel counts as ready when its player name shows "King" from the wonder info answer,
		// not merely when the panel exists.
		run.RunUntil(() => WorldMiralceUI.Single != null && WorldMiralceUI.Single.PlayerName.text == "King", 100);
		return WorldMiralceUI.Single;
	}

	// A tap on the button in a slot of a layout: in peace (state 6) layout 0 holds history,
	// defense and rewards; held by the player's alliance (state 3) layout 1 holds the fight,
	// defense, titles and rewards.
	static void TapWonderButton(WorldMiralceUI panel, int layout, int slot)
	{
		// Each layout's button slot holds a MiracleBtInfo, and the tap goes to its object. Slots
		// used here: (0,0) history and (0,2) rewards in peace; (1,0) fight and (1,2) titles in
		// state 3.
		UICamera.Click(panel.AllBtContrl[layout].btType[slot].GetComponentInChildren<MiracleBtInfo>().gameObject);
	}

	[Fact]
	public void TheWonderPanelShowsItsHolderAndItsBattleHistory()
	{
		using (GameRun run = InCity())
		{
			WorldMiralceUI panel = OpenWonder(run);
			// Selecting the wonder asks for its info by its point, x 512.
			Assert.Equal(512, run.Request<PBPoint>(C2S_ActionEnumEnum.C2S_SHOW_WONDER).x);
			// The alliance label is the tag in brackets followed by the name: KN and Knights give
			// "(KN)Knights".
			Assert.Equal("(KN)Knights", panel.AllianceName.text);

			TapWonderButton(panel, 0, 0);
			run.RunUntil(() => MiracleHistoryUI.Single != null && MiracleHistoryUI.Single.LastAttckVideo != null);
			MiracleHistoryUI history = MiracleHistoryUI.Single;
			// The battle videos are asked with the value 0.
			Assert.Equal(0, run.Request<PBInt>(C2S_ActionEnumEnum.C2S_GET_WONDER_WAR_VIDEOS).value);
			List<MiracleHistoryItem> rows = new List<MiracleHistoryItem>(history.HistoryList.GetComponentsInChildren<MiracleHistoryItem>());
			Assert.Equal(2, rows.Count);
			Assert.Contains(rows, r => r.rightText.text == "(AB)Rival");
			// The history marks the second of the two answered videos (fightId 2) as the last
			// attack.
			Assert.Equal(2, history.LastAttckVideo.fightId);
			// The history screen hides the wonder panel behind it.
			Assert.False(panel.gameObject.activeSelf);
			// The play button replays the latest battle.
			UICamera.Click(history.MiraclePlay);
			// Play asks for the fight script of the marked battle, 2.
			Assert.Equal(2, run.Request<PBInt>(C2S_ActionEnumEnum.C2S_FIGHT_SCRIPT).value);
			// A tap on the other row marks its battle to play.
			UICamera.Click(rows.Find(r => r.SelfInfo.fightId == 1).gameObject);
			UICamera.Click(history.MiraclePlay);
			// Waiting for a second script request ensures it was sent before Request reads it.
			// Request then gives the latest request, value 1 from the row tapped, rather than the
			// earlier 2.
			Assert.True(run.RunUntil(() => CvJobs.Count(run, C2S_ActionEnumEnum.C2S_FIGHT_SCRIPT) == 2));
			Assert.Equal(1, run.Request<PBInt>(C2S_ActionEnumEnum.C2S_FIGHT_SCRIPT).value);
			NoExceptions();
		}
	}

	[Fact]
	public void TheWonderRewardsShowTheTiersOfThePlayersRow()
	{
		using (GameRun run = InCity())
		{
			TapWonderButton(OpenWonder(run), 0, 2);
			run.RunFrames(5);

			// The screen's five tiers, lowest (level 4) last.
			MiracleReward reward = WorldUIMain.Instance.GetComponentInChildren<MiracleReward>();
			// No points yet: the count reads 0 and the slider below is at 0.
			Assert.Equal("0", reward.labelPointNum.text);
			// Tiers are listed from the top, so index 4 is the lowest target (100) and index 0 the
			// highest (500).
			Assert.Equal("100", reward.pointItemList[4].labelTargetPoint.text);
			Assert.Equal("500", reward.pointItemList[0].labelTargetPoint.text);
			Assert.Equal("X3", reward.pointItemList[0].labelCount.text);
			Assert.True(reward.pointItemList[0].effectObj.activeSelf);
			Assert.Equal(0f, reward.slider.value);
			// The table of ways to earn points holds two rows.
			Assert.Equal(2, reward.TablePointWay.GetComponentsInChildren<ActivityGetWayList>().Length);

			// Each help button shows its help while it is held down.
			CvJobs.Press(reward.btnTopHelp, true);
			Assert.Equal(ExlDataMgr.GetText(2000211), CvJobs.PressTip());
			CvJobs.Press(reward.btnTopHelp, false);
			Assert.Null(CvJobs.PressTip());
			CvJobs.Press(reward.btnBottomHelp, true);
			Assert.Equal(ExlDataMgr.GetText(2000212), CvJobs.PressTip());
			CvJobs.Press(reward.btnBottomHelp, false);
			Assert.Null(CvJobs.PressTip());
			NoExceptions();
		}
	}

	[Fact]
	public void TheKingTakesATitleBackOnTheWonderTitles()
	{
		// State 3 gives the wonder panel its second layout, where slot 2 holds the titles.
		using (GameRun run = InCity(3))
		{
			// The alliance id 77 matches the wonder's allianceId, and title 1 matches the player's
			// entry in the titles answer.
			run.Push(S2C_ActionEnumEnum.S2C_ALLIANCE_INIT_RESP, new PBAlliance { id = 77, tag = "KN" });
			run.Push(S2C_ActionEnumEnum.S2C_UPDATE_TITLE, new PBInt { value = 1 });
			// Both must be applied before the panel opens, or it is built without them.
			run.RunUntil(() => Game.Instance.ClientRoleInfo.title == 1 && Game.AlliancesMgr.AllianceInfo.id == 77);
			// Tapping the titles slot makes the client ask for the titles; the wait is for the
			// king's info they carry.
			TapWonderButton(OpenWonder(run), 1, 2);
			run.RunUntil(() => Game.MiracleMgr.MiracleKingInfo != null);

			MiracleNameUI titles = MiracleNameUI.Single;
			// Title 1 belongs to "Me" with tag KN, shown as "(KN)Me".
			Assert.Equal("(KN)Me", titles.King.PlayerName.text);
			// A tap on the king's title opens the king's card.
			UICamera.Click(titles.King.gameObject);
			Assert.False(titles.noPlayerInfo.gameObject.activeSelf);
			Assert.True(titles.PlayerInfo.gameObject.activeSelf);
			Assert.Equal("Me", titles.PlayerInfo.PlayerName.text);
			UICamera.Click(titles.PlayerInfo.transform.Find("CloseBtn").gameObject);
			MiracleSinglePre held = null;
			// The row holding title 2 is Rival's. If no row has that id, held stays null and the
			// next assertion throws.
			foreach (MiracleSinglePre item in titles.Grid.GetComponentsInChildren<MiracleSinglePre>())
			{
				if (item.miracleSingInfo.titleId == 2) held = item;
			}
			Assert.Equal("Rival", held.PlayerName.text);
			// A tap on the held title's row opens its card; the card's close button hides it.
			MiracleChangeInfo card = titles.PlayerInfo;
			UICamera.Click(held.gameObject);
			Assert.True(card.gameObject.activeSelf);
			Assert.Equal("Rival", card.PlayerName.text);
			UICamera.Click(card.transform.Find("CloseBtn").gameObject);
			Assert.False(card.gameObject.activeSelf);
			// The holder's name on the card opens his profile.
			UICamera.Click(held.gameObject);
			UICamera.Click(card.UITiggerOnClick.gameObject);
			// Tapping the holder's name on the card asks for that player's profile by role id
			// 6001, and the card closes.
			Assert.Equal(6001, run.Request<PBLongKeyValue>(C2S_ActionEnumEnum.C2S_SHOW_OTHER_ATTRIBUTE).key);
			Assert.False(card.gameObject.activeSelf);

			UICamera.Click(held.gameObject);
			// The card of a held title shows a cancel button to this player, who holds title 1.
			Assert.True(card.Cancel.gameObject.activeSelf);
			Predicate<GameServer.ReceivedRequest> askTitles = r => r.Code == C2S_ActionEnumEnum.C2S_GET_TITLES;
			// GET_TITLES requests are counted before the cancel, so the wait below can spot the
			// new request the cancel causes.
			int asked = run.Server.Received.FindAll(askTitles).Count;
			UICamera.Click(card.Cancel.gameObject);
			run.RunUntil(() => run.Server.Received.FindAll(askTitles).Count > asked);

			// Taking the title back sends titleId 0 for Rival's role.
			C2SRoleTitle sent = run.Request<C2SRoleTitle>(C2S_ActionEnumEnum.C2S_SET_TITLE);
			Assert.Equal(6001, sent.roleId);
			Assert.Equal(0, sent.titleId);
			// Exactly one new titles request follows the cancel.
			Assert.Equal(asked + 1, run.Server.Received.FindAll(askTitles).Count);
			NoExceptions();
		}
	}

	/// <summary>
	/// Converts land coordinates to unit coordinates, as the map and march requests use.
	/// </summary>
	static WorldUnit Unit(int x, int y)
	{
		return World.TransformLandToUnit(x, y);
	}

	/// <summary>
	/// Pushes one formation, id 1, whose aircraft is `carrier`, and waits until the dock holds
	/// exactly one formation. The boss test passes 11 to match the productId of its cooldown entry.
	/// </summary>
	static void PushFleet(GameRun run, int carrier)
	{
		S2CWarShipFormation fleet = new S2CWarShipFormation();
		fleet.formationId = 1;
		fleet.airCraft = carrier;
		run.Push(S2C_ActionEnumEnum.S2C_FORMATION_UPDATE, fleet);
		// The wait ends only on a count of exactly one; a second push would leave it waiting.
		run.RunUntil(() => Game.DockMgr.WarShipFormation.Count == 1);
	}

	static string Distance(int x, int y)
	{
		// Builds the finder's distance text: text 2000231 followed by the map distance, in units,
		// from the camp to the city at (100,100).
		return ExlDataMgr.GetText(2000231) + World.GetDistance(Unit(x, y).x, Unit(x, y).y, Unit(100, 100).x, Unit(100, 100).y);
	}

	/// <summary>
	/// Opens the pirate finder from the world's top bar once the camps are known, with today's
	/// pirates of the camps (each camp draws one a day) set to level 2 next door and level 1 at
	/// both others. Returns its open slots in order.
	/// </summary>
	static List<PirateFindItem> OpenPirateFinder(GameRun run)
	{
		// The camp at (110,100) is the last point of the range answer, so once it is known all
		// three camps are.
		run.RunUntil(() => Game.PirateMgr.IsPirateCamp(Unit(110, 100).x, Unit(110, 100).y));
		// Sets the pirate levels: 2 at (103,100), and 1 at (106,100) and (110,100).
		Game.PirateMgr.SavePirateInfo(Unit(103, 100).x, Unit(103, 100).y, 2, 0);
		Game.PirateMgr.SavePirateInfo(Unit(106, 100).x, Unit(106, 100).y, 1, 0);
		Game.PirateMgr.SavePirateInfo(Unit(110, 100).x, Unit(110, 100).y, 1, 0);
		UICamera.Click(WorldUIMain.Instance.WorldTopUI.FindPirateBtn.gameObject);
		run.RunFrames(3);
		List<PirateFindItem> slots = new List<PirateFindItem>(WorldUIMain.Instance.GetComponentInChildren<PirateFindUI>().grid.GetComponentsInChildren<PirateFindItem>());
		// Locked slots are dropped, and the rest are sorted by Index so slots[0] is the first open
		// slot whatever order the components came back in.
		slots.RemoveAll(slot => slot.LockObj.activeSelf);
		slots.Sort((a, b) => a.Index.CompareTo(b.Index));
		return slots;
	}

	[Fact]
	public void ThePirateFinderListsTheWantedPiratesByLevelAndSendsAnAttack()
	{
		using (GameRun run = InWorld())
		{
			PushFleet(run, 0);
			List<PirateFindItem> slots = OpenPirateFinder(run);
			// Base level 5: three open slots wanting the default pirates of levels 1, 2 and 3; each
			// gets the nearest camp of its pirate.
			Assert.Equal(3, slots.Count);
			// The first open slot wants level 1 and the second level 2.
			Assert.Equal(ExlDataMgr.GetText(2147) + 1, slots[0].Lv.text);
			Assert.Equal(ExlDataMgr.GetText(2147) + 2, slots[1].Lv.text);
			// The level-1 slot takes (106,100), the nearer of the two level-1 camps (110,100 is
			// farther), and the level-2 slot takes (103,100). The third slot wants level 3 and has
			// no camp, so its distance is empty.
			Assert.Equal(Distance(106, 100), slots[0].Dis.text);
			Assert.Equal(Distance(103, 100), slots[1].Dis.text);
			Assert.Equal(string.Empty, slots[2].Dis.text);

			// Go moves the map to the slot's camp.
			UICamera.Click(slots[0].transform.Find("GoBtn").gameObject);
			run.RunFrames(20);
			// The map has moved to the camp.
			Assert.Equal(Unit(106, 100).x, World.Instance.GetCurrentUnitX());
			Assert.Equal(Unit(106, 100).y, World.Instance.GetCurrentUnitY());
			UICamera.Click(Land(106, 100).worldLandObj.gameObject);
			UICamera.Click(World.Instance.GetComponentInChildren<WorldRseInfoObj>(true).AttackBtn);
			run.RunFrames(5);
			C2SMarchInfo sent = SendFleet(run);
			// An attack on a pirate camp is sent as a PVE attack at the camp's unit point.
			Assert.Equal((int)WorldMarchEnum.PVEAttack, sent.marchType);
			Assert.Equal(Unit(106, 100).x, sent.x);
			Assert.Equal(Unit(106, 100).y, sent.y);
			NoExceptions();
		}
	}

	[Fact]
	public void ThePirateFinderSkipsACampCoolingDownAfterAFight()
	{
		using (GameRun run = InWorld())
		{
			// A 600 s cooldown from now on the camp at (106,100), as after a fight there.
			S2CPirateCD cd = new S2CPirateCD();
			cd.point = new PBPoint { x = 106, y = 100 };
			cd.endTime = (int)(Game.GetServerTimeSeconds() / 1000) + 600;
			run.Push(S2C_ActionEnumEnum.S2C_GET_PIRATE_CD, cd);
			run.RunUntil(() => Game.PirateMgr.GetCountDown(Unit(106, 100).x, Unit(106, 100).y) > 0);

			// With (106,100) cooling down, the level-1 slot takes the other level-1 camp at
			// (110,100).
			Assert.Equal(Distance(110, 100), OpenPirateFinder(run)[0].Dis.text);
			NoExceptions();
		}
	}

	/// <summary>
	/// The boss of (104,104) is up for an hour; a tap on it opens its window.
	/// </summary>
	static WorldBossUI OpenWorldBoss(GameRun run)
	{
		// A boss with worldBossId 3, gdId 1 and state 0, ending an hour from now.
		PBAllWorldBoss bosses = new PBAllWorldBoss();
		bosses.worldBosses.Add(new PBWorldBoss { worldBossId = 3, gdId = 1, state = 0, endTime = (int)(Game.GetServerTimeSeconds() / 1000) + 3600 });
		run.Push(S2C_ActionEnumEnum.S2C_ALL_WORLD_BOSS, bosses);
		// The boss stands on its tile: its model takes the touch (the tile's picture is hidden).
		UICamera.Click(Land(104, 104).worldLandObj.LandAnim.gameObject);
		// A tap on the boss asks for its records, so that request shows the window is opening.
		run.RunUntil(() => run.Sent(C2S_ActionEnumEnum.C2S_WORLD_BOSS_RECORDS), 100);
		return WorldUIMain.Instance.GetComponentInChildren<WorldBossUI>();
	}

	[Fact]
	public void TheWorldBossScreenShowsTheBossItsCooldownRankingAndHistory()
	{
		using (GameRun run = InWorld())
		{
			int now = (int)(Game.GetServerTimeSeconds() / 1000);
			// The formation's aircraft 11 is the productId of the cooldown pushed below.
			PushFleet(run, 11);
			S2CWorldBossCDs cds = new S2CWorldBossCDs();
			// The last cooldown started 100 s before now.
			cds.worldBossCDs.Add(new PBWorldBossCD { productId = 11, worldBossId = 3, lastCD = now - 100 });
			run.Push(S2C_ActionEnumEnum.S2C_ALL_WORLD_BOSS_CD, cds);
			run.RunUntil(() => Game.WorldBossMgr.WorldBossCDList.Count == 1);

			WorldBossUI boss = OpenWorldBoss(run);
			// The tables are asked for their rows as a list: a lookup of one row on a placeholder
			// table would give the table a row script of its own.
			Assert.True(run.RunUntil(() => boss.RankTable.GetComponentsInChildren<WorldBossHistroyItem>().Length > 1
				&& boss.HistoryTable.GetComponentsInChildren<WorldBossHistroyItem>().Length == 1, 100, 5));
			Assert.Equal("World boss 1", boss.NameLabel.text);
			Assert.Equal(ExlDataMgr.GetText(2000185), boss.StateLabel.text);
			// 600 s of cooldown (GameConfig 155) from 100 s before the pushes, less the frames since.
			Assert.StartsWith("0d 00:08:", boss.CDLabel.text);
			// The ranking is asked for boss id 3.
			Assert.Equal(3, run.Request<PBInt>(C2S_ActionEnumEnum.C2S_WORLD_BOSS_RANKING).value);
			WorldBossHistroyItem[] ranks = boss.RankTable.GetComponentsInChildren<WorldBossHistroyItem>();
			// The first rank row joins Rival's alliance tag and name; the second shows the
			// player's value, 4000.
			Assert.Equal("(AB)Rival", ranks[0].Dec2.text);
			Assert.Equal("4000", ranks[1].Dec3.text);
			WorldBossHistroyItem history = boss.HistoryTable.GetComponentsInChildren<WorldBossHistroyItem>()[0];
			Assert.Equal("World boss 1", history.Dec1.text);
			// The history row shows the boss and its killer from the all-bosses answer.
			Assert.Equal("Rival", history.Dec2.text);
			Assert.True(boss.AttackBtn.activeSelf);

			// The boss is killed: the screen shows it over and offers no attack any more.
			run.Push(S2C_ActionEnumEnum.S2C_UPDATE_WORLD_BOSS, new PBWorldBoss { worldBossId = 3, gdId = 1, state = 1, killerName = "Rival" });
			run.RunUntil(() => boss.KillerLabel.text == "Rival");
			Assert.Equal(ExlDataMgr.GetText(2000183), boss.StateLabel.text);
			Assert.False(boss.AttackBtn.activeSelf);
			NoExceptions();
		}
	}

	[Fact]
	public void TheScreenHostStacksPanelsAndKeepsOneWindow()
	{
		// Stays in the city, so the full panels below cover the city scene.
		using (GameRun run = new GameRun(WorldAnswers))
		{
			WorldUIMain host = WorldUIMain.Instance;
			// A full panel goes under CenterCityUI and hides the city scene.
			ComponentBase first = host.OpenCommonUIPanelBase("Prefabs/Miracle/MiracleDesNameUI");
			run.RunFrames(3);
			// A full panel hides the city behind it; a second one goes on top of the first.
			Assert.Same(host.CenterCityUI.transform, first.transform.parent);
			Assert.False(WorldInit.Instance.My2DCitySceneMainObj.activeSelf);
			// A second panel is pushed onto the panel stack, and the first is hidden under it.
			ComponentBase second = host.OpenCommonUIPanelBase(GameAssetCache.MiracleRewardPre);
			Assert.Equal(2, host.uiPanelStack.Count);
			Assert.False(first.gameObject.activeSelf);
			// Each one's close button closes the panel on top.
			UICamera.Click(second.transform.Find("CloseBtn").gameObject);
			Assert.True(first.gameObject.activeSelf);
			Assert.False(second.gameObject.activeSelf);
			UICamera.Click(first.transform.Find("CloseBtn").gameObject);
			Assert.False(first.gameObject.activeSelf);
			// With no panel left, the host reports none open and shows the city again.
			Assert.False(host.getPanelOpen());
			Assert.True(WorldInit.Instance.My2DCitySceneMainObj.activeSelf);

			// One window at a time: a new one closes the last; pop-ups stack over it.
			ComponentBase window = host.OpenUIWindowBase("Prefabs/WorldUI/WorldLandCityUIInfo");
			host.OpenUIWindowBase("Prefabs/WorldUI/WorldLandResUIInfo");
			Assert.False(window.gameObject.activeSelf);
			ComponentBase popup = host.OpenWindowsBase("Prefabs/WorldUI/WorldScoutUI");
			Assert.Equal(2, host.GetWindowCount());
			// Closing the pop-up leaves just the window below it.
			host.CloseWindowsBase(popup);
			Assert.False(popup.gameObject.activeSelf);
			Assert.Equal(1, host.GetWindowCount());
			NoExceptions();
		}
	}

	[Fact]
	public void AFadedPanelOpensOverAnotherAfterAPopUp()
	{
		// Runs without server answers; the exceptions are cleared by hand because InCity is not
		// used.
		using (GameRun run = new GameRun())
		{
			Engine.Exceptions.Clear();
			WorldUIMain host = WorldUIMain.Instance;
			// A pop-up opened and closed first, before the panels.
			ComponentBase popup = host.OpenWindowsBase("Prefabs/WorldUI/WorldScoutUI");
			run.RunFrames(3);
			host.CloseWindowsBase(popup);
			run.RunFrames(3);
			host.OpenCommonUIPanelBase("Prefabs/Miracle/MiracleDesNameUI");
			run.RunFrames(3);
			ComponentBase second = host.OpenCommonUIPanelBase(GameAssetCache.MiracleRewardPre);
			run.RunFrames(3);
			UICamera.Click(second.transform.Find("CloseBtn").gameObject);
			run.RunFrames(3);
			// An alpha of 0.5 leaves the closed panel part-way faded.
			second.PanelUI.alpha = 0.5f;
			// Reopening the same prefab returns the same instance and shows it again, putting the
			// stack back at two.
			Assert.Same(second, host.OpenCommonUIPanelBase(GameAssetCache.MiracleRewardPre));
			run.RunFrames(3);
			Assert.True(second.gameObject.activeSelf);
			Assert.Equal(2, host.uiPanelStack.Count);
			NoExceptions();
		}
	}

	[Fact]
	public void AJumpFromTheCityWithAPanelOpenShowsTheWorld()
	{
		using (GameRun run = new GameRun())
		{
			WorldUIMain host = WorldUIMain.Instance;
			host.OpenCommonUIPanelBase("Prefabs/Miracle/MiracleDesNameUI");
			run.RunFrames(3);
			// A jump to a unit position from the city with a panel open still switches to the
			// world.
			host.GotoPositionByUnit(150, 160);
			run.RunFrames(5);
			Assert.True(host.isInWorld);
			// The world scene is shown and the city scene hidden, even though a panel had been
			// open over the city.
			Assert.True(WorldInit.Instance.MyWorldSceneMainObj.activeSelf);
			Assert.False(WorldInit.Instance.My2DCitySceneMainObj.activeSelf);
		}
	}

	[Fact]
	public void ThePirateFinderGivesTwoSlotsWantingOnePirateTwoCamps()
	{
		using (GameRun run = InWorld())
		{
			// Base level 8 (GameConfig 75): the slots want the server's wanted pirates, the first two
			// both pirate 1 (level 1), as the camps at 106 and 110 hold.
			run.Push(S2C_ActionEnumEnum.S2C_BUILDING_INFO, new S2CBuildingInfo { id = 1, type = 1, level = 8, unlock = 1, state = 1 });
			PBIntMap wanted = new PBIntMap();
			wanted.entry.Add(new PBIntKeyValue { key = 1, value = 1 });
			wanted.entry.Add(new PBIntKeyValue { key = 2, value = 1 });
			run.Push(S2C_ActionEnumEnum.S2C_PIRATE_WANTED_ALL, wanted);
			List<PirateFindItem> slots = OpenPirateFinder(run);
			// The two slots take the two level-1 camps, nearest first: (106,100), then (110,100).
			Assert.Equal(Distance(106, 100), slots[0].Dis.text);
			Assert.Equal(Distance(110, 100), slots[1].Dis.text);
			// At that level a slot's edit button opens its level editor; the close button closes
			// the finder.
			PirateFindUI finder = WorldUIMain.Instance.GetComponentInChildren<PirateFindUI>();
			// At this level each slot has an edit button; the editor's title names the slot's
			// level, 1.
			UICamera.Click(slots[0].transform.Find("EditBtn").gameObject);
			Assert.Equal(ExlDataMgr.GetText(2147) + 1, finder.GetComponentInChildren<PirateFindEditUI>().TitleLabel.text);
			UICamera.Click(finder.transform.Find("CloseBtn").gameObject);
			// Closing the finder takes it out of the hierarchy.
			Assert.False(finder.gameObject.activeInHierarchy);
			NoExceptions();
		}
	}

	/// <summary>
	/// Taps material 50001's go-to-pirate with three camps next door and three far off toward its
	/// pirate cell 1 (x 1, y 0); none has today the pirate of that id.
	/// </summary>
	static void GoToMaterialsPirate(GameRun run)
	{
		S2CRangePirate camps = new S2CRangePirate();
		// Pairs of land x and y: three camps beside the city and three around (50,150).
		int[] lands = { 103, 100, 106, 100, 110, 100, 50, 150, 52, 150, 50, 152 };
		// The loop steps by two to read each pair. Every camp is saved as level 2, so none holds
		// the material's pirate.
		for (int i = 0; i < lands.Length; i += 2)
		{
			camps.points.Add(new PBPoint { x = lands[i], y = lands[i + 1] });
			Game.PirateMgr.SavePirateInfo(Unit(lands[i], lands[i + 1]).x, Unit(lands[i], lands[i + 1]).y, 2, 0);
		}
		// The camps are pushed as the range answer, so the client knows all six.
		run.Push(S2C_ActionEnumEnum.S2C_GET_RANGE_PIRATES, camps);
		AirTipsUI.AddAirTips(50001);
		// The tip for material 50001 is added to the city UI, and its go-to-pirate button is
		// tapped.
		UICamera.Click(WorldUIMain.Instance.CenterCityUI.GetComponentInChildren<AirTipsUI>().transform.Find("GoToPirateBtn").gameObject);
	}

	static void AssertOnAFarCamp()
	{
		// Reads the map position back in land coordinates.
		WorldUnit land = World.TransformUnitToLand(World.Instance.GetCurrentUnitX(), World.Instance.GetCurrentUnitY());
		// The far camps are (50,150), (52,150) and (50,152); only they satisfy x ≤ 52 and y ≥ 150.
		// On failure the message shows the actual position.
		Assert.True(land.x <= 52 && land.y >= 150, land.x + "," + land.y);
	}

	[Fact]
	public void AMaterialsGoToPirateWithNoCampOfItsPirateTakesOneOfTheThreeCampsNearestItsCell()
	{
		using (GameRun run = InWorld())
		{
			GoToMaterialsPirate(run);
			// Already on the map, five frames are enough for the move.
			run.RunFrames(5);
			AssertOnAFarCamp();
			NoExceptions();
		}
	}

	[Fact]
	public void AMaterialsGoToPirateFromTheCityEndsOnTheCampOnceTheWorldIsShown()
	{
		using (GameRun run = new GameRun(WorldAnswers))
		{
			Engine.Exceptions.Clear();
			GoToMaterialsPirate(run);
			// From the city the world loads first; the 60 frames after it let the map reach the
			// camp.
			run.RunUntil(() => WorldUIMain.Instance.isInWorld, 200);
			run.RunFrames(60);
			AssertOnAFarCamp();
			NoExceptions();
		}
	}

	/// <summary>
	/// A button of the window on top of the world's windows.
	/// </summary>
	static GameObject WindowButton(string name)
	{
		// Names a child of the top window. If there is no such child, Find gives null and reading
		// gameObject throws.
		return WorldUIMain.Instance.uiWindowsStack.Peek().MyComp.transform.Find(name).gameObject;
	}

	/// <summary>
	/// Selects the rival's oil field at (102,101) once its info is in; returns its buttons.
	/// </summary>
	static WorldRseInfoObj SelectOilField(GameRun run)
	{
		UICamera.Click(Land(102, 101).worldLandObj.gameObject);
		// Waits for the info answer so the action buttons act on the owned oil field.
		run.RunUntil(() => Land(102, 101).res.roleName == "Rival", 100);
		return World.Instance.GetComponentInChildren<WorldRseInfoObj>(true);
	}

	[Fact]
	public void AScoutIsSentAtTheSelectedTile()
	{
		using (GameRun run = InWorld())
		{
			UICamera.Click(SelectOilField(run).ScoutBtn);
			run.RunFrames(5);
			// The scout window's own button sends the scout.
			UICamera.Click(WindowButton("ScoutBtn"));
			run.RunUntil(() => run.Sent(C2S_ActionEnumEnum.C2S_MARCH), 100);
			C2SMarchInfo sent = run.Request<C2SMarchInfo>(C2S_ActionEnumEnum.C2S_MARCH);
			Assert.Equal((int)WorldMarchEnum.Scout, sent.marchType);
			Assert.Equal(Unit(102, 101).x, sent.x);
			Assert.Equal(Unit(102, 101).y, sent.y);
			// The target role is Rival's id from the oil field's info.
			Assert.Equal(6001, sent.targetRoleId);
			// Sending closes the scout window.
			Assert.Equal(0, WorldUIMain.Instance.GetWindowCount());
			NoExceptions();
		}
	}

	[Fact]
	public void TheSearchMovesTheMapToTheTypedPoint()
	{
		using (GameRun run = InWorld())
		{
			UICamera.Click(WorldUIMain.Instance.WorldTopUI.transform.Find("SearchBtn").gameObject);
			run.RunFrames(3);
			WorldSearchUI search = WorldUIMain.Instance.GetComponentInChildren<WorldSearchUI>();
			// The inputs take land coordinates; the map moves to their unit position.
			search.XInput.value = "150";
			search.YInput.value = "160";
			UICamera.Click(WindowButton("GotoBtn"));
			run.RunFrames(5);
			Assert.Equal(Unit(150, 160).x, World.Instance.GetCurrentUnitX());
			Assert.Equal(Unit(150, 160).y, World.Instance.GetCurrentUnitY());
			// Going to the point closes the search window.
			Assert.Equal(0, WorldUIMain.Instance.GetWindowCount());
			NoExceptions();
		}
	}

	[Fact]
	public void TheMiniMapButtonShowsTheCityOnTheMiniMapAndZoomsTheWorldOut()
	{
		using (GameRun run = InWorld())
		{
			UICamera.Click(WorldUIMain.Instance.WorldTopUI.transform.Find("LittleDiTuBtn").gameObject);
			run.RunFrames(2);
			WorldLittleDiTuUI map = WorldLittleDiTuUI.Instance;
			Assert.True(map.gameObject.activeInHierarchy);
			// The city at (100,100) on the 512-pixel picture of the 1024 lands.
			Assert.Equal(new Vector3(-206, -206, 0), map.MyCityMark.transform.localPosition);
			// While the mini-map is open, the world camera is zoomed out to CameraSizeSmall.
			Assert.Equal(World.Instance.CameraSizeSmall, World.Instance.WorldCamera.orthographicSize);
			// Its close button takes it away and zooms the world back in.
			UICamera.Click(map.transform.Find("CloseBtn").gameObject);
			run.RunFrames(2);
			// Closing destroys the mini-map, and Unity's == then gives true for null.
			Assert.True(map == null);
			// The camera returns to its normal size.
			Assert.Equal(World.Instance.CameraSize, World.Instance.WorldCamera.orthographicSize);
			NoExceptions();
		}
	}

	[Fact]
	public void AClosedWindowIsGone()
	{
		using (GameRun run = InWorld())
		{
			UICamera.Click(WorldUIMain.Instance.WorldTopUI.transform.Find("SearchBtn").gameObject);
			run.RunFrames(3);
			WorldSearchUI search = WorldUIMain.Instance.GetComponentInChildren<WorldSearchUI>();
			UICamera.Click(WindowButton("CloseBtn"));
			run.RunFrames(3);
			// Closing hides the window and leaves the stack empty.
			Assert.False(search.gameObject.activeSelf);
			Assert.Equal(0, WorldUIMain.Instance.GetWindowCount());
			NoExceptions();
		}
	}

	/// <summary>
	/// Bookmarks the oil field under that name from its bookmark button.
	/// </summary>
	static void Bookmark(GameRun run, string name)
	{
		// The bookmark button opens the edit window; the typed name is saved with the window's
		// save button.
		UICamera.Click(SelectOilField(run).CollectBtn);
		run.RunFrames(3);
		WorldUIMain.Instance.GetComponentInChildren<WorldCollectEditUI>().NameInput.value = name;
		UICamera.Click(WindowButton("SaveBtn"));
	}

	[Fact]
	public void ABookmarkIsAddedForANewPointAndRenamedOnceSaved()
	{
		using (GameRun run = InWorld())
		{
			Bookmark(run, "Oil");
			// The BookMarkInfo answer adds bookmark 5 at (102,101), so the manager finds it.
			run.RunUntil(() => Game.BookMarkMgr.GetByPoint(102, 101) != null, 100);
			S2CBookMarkInfo added = run.Request<S2CBookMarkInfo>(C2S_ActionEnumEnum.C2S_BOOKMARK_ADD);
			// A new point goes out as an add with id 0.
			Assert.Equal(0, added.id);
			Assert.Equal(102, added.x);
			Assert.Equal(101, added.y);
			Assert.Equal("Oil", added.name);

			// The point is now bookmarked, so the second save sends an edit with the id the server
			// gave, 5.
			Bookmark(run, "Rig");
			run.RunUntil(() => run.Sent(C2S_ActionEnumEnum.C2S_BOOKMARK_EDIT), 100);
			S2CBookMarkInfo renamed = run.Request<S2CBookMarkInfo>(C2S_ActionEnumEnum.C2S_BOOKMARK_EDIT);
			Assert.Equal(5, renamed.id);
			Assert.Equal("Rig", renamed.name);
			NoExceptions();
		}
	}

	[Fact]
	public void TheBossAttackSendsAMarchAtTheBoss()
	{
		using (GameRun run = InWorld())
		{
			PushFleet(run, 0);
			// The boss window's attack button opens the fleet window.
			UICamera.Click(OpenWorldBoss(run).AttackBtn);
			run.RunFrames(5);
			C2SMarchInfo sent = SendFleet(run);
			// The march is a world-boss attack at the boss's unit point.
			Assert.Equal((int)WorldMarchEnum.WorldBossAttack, sent.marchType);
			Assert.Equal(Unit(104, 104).x, sent.x);
			Assert.Equal(Unit(104, 104).y, sent.y);
			NoExceptions();
		}
	}

	[Fact]
	public void TheWonderFightPanelOpensTheBattleHistoryOverIt()
	{
		using (GameRun run = InCity(3))
		{
			// Fought for (state 3): the history button opens the fight panel, and its own history
			// button the history.
			TapWonderButton(OpenWonder(run), 1, 0);
			run.RunFrames(5);
			MiracleActioningUI fight = WorldUIMain.Instance.GetComponentInChildren<MiracleActioningUI>();
			UICamera.Click(fight.transform.Find("HistoryBtn").gameObject);
			run.RunUntil(() => MiracleHistoryUI.Single != null && MiracleHistoryUI.Single.LastAttckVideo != null);
			Assert.Equal(0, run.Request<PBInt>(C2S_ActionEnumEnum.C2S_GET_WONDER_WAR_VIDEOS).value);
			Assert.Equal(2, MiracleHistoryUI.Single.HistoryList.GetComponentsInChildren<MiracleHistoryItem>().Length);
			// The history opens over the fight panel, which stays active.
			Assert.True(fight.gameObject.activeInHierarchy);
			UICamera.Click(MiracleHistoryUI.Single.transform.Find("CloseBtn").gameObject);
			Assert.False(MiracleHistoryUI.Single.gameObject.activeInHierarchy);
			// Closing the history leaves the fight panel shown.
			Assert.True(fight.gameObject.activeInHierarchy);
			NoExceptions();
		}
	}

	[Fact]
	public void TheWorldsTopBarWorksOnTheMapOnly()
	{
		using (GameRun run = InCity())
		{
			WorldUIMain host = WorldUIMain.Instance;
			Transform top = host.WorldTopUI.transform;
			// In the city the world's top bar and view switch are hidden: a tap does nothing.
			Assert.False(UICamera.Click(top.Find("SearchBtn").gameObject));
			Assert.False(UICamera.Click(top.Find("CollectListBtn").gameObject));
			Assert.False(UICamera.Click(host.WorldTopUI.FindPirateBtn.gameObject));
			Assert.False(UICamera.Click(host.MenuView));
			Assert.Equal(0, host.GetWindowCount());

			TapSwitch();
			Assert.True(run.RunUntil(() => host.isInWorld && Land(102, 101) != null, 200));
			// The bookmark list shows the bookmark; its row goes there.
			S2CBookmark marks = new S2CBookmark();
			marks.info.Add(new S2CBookMarkInfo { id = 5, x = 150, y = 160, name = "Far" });
			run.Push(S2C_ActionEnumEnum.S2C_BOOKMARK_INFOS, marks);
			// Waits until the list holds exactly the one pushed bookmark.
			Assert.True(run.RunUntil(() => Game.BookMarkMgr.BookMarks.Count == 1));
			Assert.True(UICamera.Click(top.Find("CollectListBtn").gameObject));
			run.RunFrames(3);
			// The bookmark list opens as the host's current window.
			WorldCollectUI list = (WorldCollectUI)host.winObj.MyComp;
			WorldCollectItemUI row = list.Grid.GetComponentInChildren<WorldCollectItemUI>();
			Assert.Equal("Far", row.NameLabel.text);
			// The row shows the name and the land point in brackets.
			Assert.Equal("(150,160)", row.PosLabel.text);
			UICamera.Click(row.gameObject);
			run.RunFrames(5);
			Assert.Equal(Unit(150, 160).x, World.Instance.GetCurrentUnitX());
			Assert.Equal(Unit(150, 160).y, World.Instance.GetCurrentUnitY());
			// Choosing a row moves the map there and closes the list.
			Assert.True(run.RunUntil(() => !list.gameObject.activeSelf));
			// With no alliance tower, my position only says so.
			GameRun.WithMessages(shown =>
			{
				UICamera.Click(top.Find("MyPositionBtn").gameObject);
				Assert.Equal(new List<int> { -19319 }, shown);
			});
			// The wonder button moves the map to the wonder.
			UICamera.Click(top.Find("WonderBtn").gameObject);
			run.RunFrames(20);
			Assert.Equal(Unit(512, 512).x, World.Instance.GetCurrentUnitX());
			Assert.Equal(Unit(512, 512).y, World.Instance.GetCurrentUnitY());
			// The view switch slides the bars away, and back.
			UICamera.Click(host.MenuView);
			run.RunFrames(40);
			Assert.Equal(new Vector3(0, 120, 0), host.TopWorldPanel.transform.localPosition);
			Assert.Equal(new Vector3(0, -150, 0), host.BottomCityPanel.transform.localPosition);
			// A second tap brings both back to zero and leaves the world UI in view.
			UICamera.Click(host.MenuView);
			run.RunFrames(40);
			Assert.Equal(Vector3.zero, host.TopWorldPanel.transform.localPosition);
			Assert.Equal(Vector3.zero, host.BottomCityPanel.transform.localPosition);
			Assert.True(host.isWorldUIView);

			TapSwitch();
			Assert.True(run.RunUntil(() => !host.isInWorld, 200));
			// Back in the city, the top bar's wonder button takes no tap.
			Assert.False(UICamera.Click(top.Find("WonderBtn").gameObject));
			NoExceptions();
		}
	}

	[Fact]
	public void TheBattleLightOpensTheAlertOfAnAttackOnTheCity()
	{
		using (GameRun run = InCity())
		{
			// A radar building is needed before a watch shows the battle light.
			run.Push(S2C_ActionEnumEnum.S2C_BUILDING_INFO, new S2CBuildingInfo { id = 4, type = (int)BuildingType.Radar, level = 1, unlock = 1, state = 1 });
			run.RunUntil(() => Game.CityMgr.IfUnlock(BuildingType.Radar));
			S2CWatchInfo watch = new S2CWatchInfo { id = 1, type = 1, hint = new PBWatchHint { target = new PBWatchTarget { intent = 1, target = 1 } } };
			run.Push(S2C_ActionEnumEnum.S2C_WATCH_RESP, watch);
			// The pushed watch lights the red light and adds one entry to the watch list.
			Assert.True(run.RunUntil(() => WorldUIMain.Instance.RedLight.activeSelf && Game.MyMarchListMgr.WatchTowerInfoList.Count == 1));

			UICamera.Click(WorldUIMain.Instance.RedLight);
			run.RunFrames(3);
			DockRedLightAlert alert = Assert.IsType<DockRedLightAlert>(WorldUIMain.Instance.uiWindowsStack.Peek().MyComp);
			// The alert counts one march and no pirates.
			Assert.Equal("1", alert.MarchLabel.text);
			Assert.Equal("0", alert.PirateLabel.text);
			NoExceptions();
		}
	}

	[Fact]
	public void TheWonderPanelBookmarksAndSharesTheWonder()
	{
		using (GameRun run = InCity())
		{
			WorldMiralceUI panel = OpenWonder(run);
			UICamera.Click(panel.transform.Find("BookmarkBtn").gameObject);
			WorldUIMain host = WorldUIMain.Instance;
			// The bookmark button opens the edit window, possibly after some frames, hence the
			// wait.
			Assert.True(run.RunUntil(() => host.GetWindowCount() > 0 && host.uiWindowsStack.Peek().MyComp is WorldCollectEditUI, 60));
			WorldCollectEditUI edit = (WorldCollectEditUI)host.uiWindowsStack.Peek().MyComp;
			// The name is filled in with the wonder's text, 2000163.
			Assert.Equal(ExlDataMgr.GetText(2000163), edit.NameInput.value);
			UICamera.Click(WindowButton("SaveBtn"));
			Assert.True(run.RunUntil(() => run.Sent(C2S_ActionEnumEnum.C2S_BOOKMARK_ADD), 100));
			S2CBookMarkInfo added = run.Request<S2CBookMarkInfo>(C2S_ActionEnumEnum.C2S_BOOKMARK_ADD);

			UICamera.Click(panel.transform.Find("ShareBtn").gameObject);
			// Sharing sends the same text with the wonder's land point, 512, 512, and closes the
			// panel.
			C2SShareLandInfo shared = run.Request<C2SShareLandInfo>(C2S_ActionEnumEnum.C2S_SHARE_LAND);
			Assert.Equal(ExlDataMgr.GetText(2000163), shared.text);
			Assert.Equal(512, shared.x);
			Assert.Equal(512, shared.y);
			Assert.False(panel.gameObject.activeSelf);

			// Listed as added, the bookmark's row takes the map from a point searched back to the
			// wonder.
			S2CBookmark marks = new S2CBookmark();
			// The sent bookmark is pushed back as the server's list, so the manager finds it at
			// (512,512).
			marks.info.Add(added);
			run.Push(S2C_ActionEnumEnum.S2C_BOOKMARK_INFOS, marks);
			Assert.True(run.RunUntil(() => Game.BookMarkMgr.GetByPoint(512, 512) != null));
			UICamera.Click(host.WorldTopUI.transform.Find("SearchBtn").gameObject);
			run.RunFrames(3);
			host.GetComponentInChildren<WorldSearchUI>().XInput.value = "150";
			host.GetComponentInChildren<WorldSearchUI>().YInput.value = "160";
			UICamera.Click(WindowButton("GotoBtn"));
			run.RunFrames(5);
			// The search first moves the map away, so the row's jump back to the wonder can be
			// seen.
			Assert.Equal(Unit(150, 160).x, World.Instance.GetCurrentUnitX());
			UICamera.Click(host.WorldTopUI.transform.Find("CollectListBtn").gameObject);
			run.RunFrames(3);
			UICamera.Click(((WorldCollectUI)host.winObj.MyComp).Grid.GetComponentInChildren<WorldCollectItemUI>().gameObject);
			run.RunFrames(5);
			// Choosing the bookmark's row moves the map back to the wonder.
			Assert.Equal(Unit(512, 512).x, World.Instance.GetCurrentUnitX());
			Assert.Equal(Unit(512, 512).y, World.Instance.GetCurrentUnitY());
			NoExceptions();
		}
	}
}

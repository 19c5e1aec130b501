/*
 * Drives the alliance screens (the alliance card, the tower and its research, the hall of war and
 * its rally rows) through a GameRun fed with scripted server answers, then checks labels, rows and
 * outgoing requests. World builds each run's answers from the shipped world.json with the alliance
 * init and two city buildings added, and merges in the test's own answers. Tests push further
 * server messages with run.Push, advance with Wait or RunFrames, and read what the client sent
 * with run.Sent and run.Request. Every test ends by asserting that Engine.Exceptions stayed empty,
 * so a logged exception fails it even when every label matched.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json.Nodes;
using net_pb;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class AllianceTests : IDisposable
{
	/// <summary>
	/// The managers outlive a run: the alliance a test joined is left again, so the runs after it
	/// start without one, as the shipped world has it.
	/// </summary>
	public void Dispose()
	{
		Game.AlliancesMgr.AllianceDisMiss();
	}

	// The player's alliance as the server sends it after entering the game: gift level 2, its
	// tower at (102, 100) beside the player's city at (100, 100), a leader and the player.
	const string Alliance = @"{ ""id"": 9, ""name"": ""Fleet"", ""tag"": ""FL"", ""power"": 1234567, ""gift_level"": 2,
		""desc"": ""We sail"", ""towerPoint"": { ""x"": 102, ""y"": 100 },
		""members"": [ { ""role_id"": 700, ""role_name"": ""Lead"", ""rank"": 5 }, { ""role_id"": 5001, ""role_name"": ""Harbour"", ""rank"": 1 } ] }";

	/// <summary>
	/// The shipped world with the alliance init (12011) among the enter-game answers, and in the
	/// city the arti dock (type 3, which the hall of war's list needs unlocked) and the hall of war
	/// (type 40), plus the test's own answers.
	/// </summary>
	static string World(string extra = "{}")
	{
		// The enter-game answers (key "10003") are edited in place: the two buildings go into the
		// city_info of the answer at index 1, and the alliance message is inserted at index 2, so
		// it comes after that city answer.
		JsonObject world = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "world.json"))).AsObject();
		JsonArray enter = world["10003"].AsArray();
		JsonArray buildings = enter[1]["body"]["city_info"]["building_info"].AsArray();
		buildings.Add(JsonNode.Parse(@"{ ""id"": 3, ""type"": 3, ""level"": 1, ""unlock"": 1 }"));
		buildings.Add(JsonNode.Parse(@"{ ""id"": 40, ""type"": 40, ""level"": 1, ""unlock"": 1 }"));
		enter.Insert(2, JsonNode.Parse(@"{ ""id"": 12011, ""type"": ""PBAlliance"", ""body"": " + Alliance + " }"));
		JsonObject answers = JsonNode.Parse(extra).AsObject();
		// DeepClone is needed because the array still has the parsed world as its parent, and
		// System.Text.Json refuses to attach a node that already has a parent; if extra carries
		// its own "10003", it is replaced here.
		answers["10003"] = enter.DeepClone();
		return answers.ToJsonString();
	}

	static void Wait(GameRun run, Func<bool> done)
	{
		// RunUntil returns false when the condition never holds within its limit, and that fails
		// the test at once instead of letting later asserts read stale UI.
		Assert.True(run.RunUntil(done));
	}

	/// <summary>
	/// The row's clock shows the time left, as of its last refresh (once a second).
	/// </summary>
	static void ShowsLeft(WarItemList row, long left)
	{
		// Either value is accepted because the label may be up to one refresh behind: with 250 s
		// left, "250" or "251" seconds in hour-minute-second form both pass.
		Assert.Contains(row.TimeLab.text, new[] { DateTimeExtend.ToHourMinuteSecondString(left), DateTimeExtend.ToHourMinuteSecondString(left + 1) });
	}

	/// <summary>
	/// Taps the hall of war in the city: its screen opens on the hall's plot.
	/// </summary>
	static HallOfWarUI OpenHallOfWar(GameRun run)
	{
		UICamera.Click(CityMainManager.Instance.GetBuildingById(40).GetComponentInChildren<UIButtonMessage>().gameObject);
		HallOfWarUI hall = null;
		// The lambda assigns the found screen to hall as a side effect, so the value returned
		// below is the one that ended the wait.
		Wait(run, () => (hall = UnityEngine.Object.FindObjectOfType<HallOfWarUI>()) != null);
		return hall;
	}

	/// <summary>
	/// Collects the label text of the parent's active children in order; inactive children are
	/// skipped, and each active child must carry a UILabel or the call throws.
	/// </summary>
	static List<string> Texts(Transform parent)
	{
		List<string> texts = new List<string>();
		foreach (Transform child in parent)
		{
			if (child.gameObject.activeSelf)
			{
				texts.Add(child.GetComponent<UILabel>().text);
			}
		}
		return texts;
	}

	[Fact]
	public void TheAllianceScreenShowsTheAllianceTheServerSends()
	{
		using (GameRun run = new GameRun(World()))
		{
			// Set by the alliance init that World inserts among the enter-game answers, before any
			// screen is opened.
			Assert.True(Game.AlliancesMgr.AllianceState);
			// What the profile's alliance button (RoleAttrbute.ClickAllianceBtn) opens.
			AllianceInformation card = (AllianceInformation)WorldUIMain.Instance.OpenWindowsBase("Prefabs/Alliance/AllianceInformation", false);
			card.InitAllianceInfo(Game.AlliancesMgr.AllianceInfo, 0);
			Assert.Equal("(FL)Fleet", card.NameLab.text);
			Assert.Equal("Lead", card.LeaderLab.text);
			// The power 1234567 from the Alliance constant is shown with group separators as
			// "1,234,567".
			Assert.Equal("1,234,567", card.PowerLab.text);
			// Counts the two entries of the members array.
			Assert.Equal("2", card.MemberNumLab.text);
			Assert.Equal("We sail", card.DescLab.text);

			PBAllianceMember joined = new PBAllianceMember();
			joined.role_id = 701;
			joined.role_name = "New";
			// A member pushed while the card is open must raise the count from 2 to 3 without
			// reopening the card.
			run.Push(12006, joined);
			Wait(run, () => card.MemberNumLab.text == "3");
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void TheTowerShowsItsRangeRepairAndBuffsByGiftLevel()
	{
		using (GameRun run = new GameRun(World()))
		{
			AllianceTowerUI tower = (AllianceTowerUI)WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/Alliance/AllianceTowerUI", 0);
			// Both values depend on the alliance's gift level, which is 2 here.
			Assert.Equal("6", tower.RadiuLab.text);
			Assert.Equal("200", tower.RepairNumLab.text);
			Transform rows = tower.AllianceTowerTable.transform;
			Assert.Equal(2, rows.childCount);
			AllianceTowerList open = rows.GetChild(0).GetComponent<AllianceTowerList>();
			AllianceTowerList locked = rows.GetChild(1).GetComponent<AllianceTowerList>();
			// The first buff is open at gift level 2, so its name stays white and its needed-level
			// label is hidden.
			Assert.Equal("AllianceBuff 1 name", open.NameLab.text);
			Assert.False(open.NeedLevelLab.gameObject.activeSelf);
			Assert.Equal(Color.white, open.NameLab.color);
			Assert.Equal("AllianceBuff 2 name", locked.NameLab.text);
			// The second buff needs level 3, above the alliance's 2, so it shows the needed level
			// and its name takes another colour.
			Assert.True(locked.NeedLevelLab.gameObject.activeSelf);
			// "Lv." followed by the level the buff needs.
			Assert.Equal("Lv.3", locked.NeedLevelLab.text);
			Assert.NotEqual(Color.white, locked.NameLab.color);
			Assert.Empty(Engine.Exceptions);
		}
	}

	// The research 101 at level 1 (old level 1: the next level needs 2000 exp) with 500 exp, the
	// player's own totals and one donation of Ann's; the ranking the server keeps.
	const string Tech = @"{
		""12061"": [ { ""id"": 12061, ""type"": ""PBAllianceSciencePanleInfo"", ""body"": {
			""scienceInfo"": { ""scienceId"": 101, ""scienceLv"": 1, ""scienceOldLv"": 1, ""scienceExp"": 500 },
			""selfDonate"": { ""donateNum"": 2, ""loyalty"": 30, ""exp"": 40 },
			""records"": [ { ""roleName"": ""Ann"", ""donateNum"": 3, ""donateTime"": 1780000000 } ] } } ],
		""12062"": [ { ""id"": 12062, ""type"": ""S2CAllianceScienceRank"", ""body"": { ""rank"": [
			{ ""roleName"": ""Ann"", ""donateNum"": 3000, ""exp"": 45000 }, { ""roleName"": ""Harbour"", ""donateNum"": 2, ""exp"": 40 } ] } } ]
	}";

	[Fact]
	public void TechIsShownDonatedToAndItsRankShown()
	{
		using (GameRun run = new GameRun(World(Tech)))
		{
			S2CItemUpdate item = new S2CItemUpdate();
			item.item_id = 201;
			item.num = 5;
			// Five of item 201 are pushed before the panel opens, so its donate count reads "5/5"
			// further down.
			run.Push(10370, item);
			Wait(run, () => Game.ItemsMgr.ItemOwnCount(201) == 5);
			AllianceTowerTechUI tech = (AllianceTowerTechUI)WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/Alliance/AllianceTowerTechUI", 0);
			// The exp label pairs the 500 exp from Tech with the 2000 the next level needs, and
			// the slider is 500 / 2000 = 0.25.
			Wait(run, () => tech.TechExpLabel.text == "500/2000");
			Assert.Equal("1/5", tech.TechLvLabel.text);
			Assert.Equal("SkillTypeCVP 101 name", tech.TechNameLabel.text);
			Assert.Equal(0.25f, tech.TechExpSlider.value);
			Assert.Equal("Donations: 2", tech.MyDonateLabel1.text);
			List<string> records = Texts(tech.RecordTable.transform);
			Assert.Single(records);
			// Only the end of the record line is checked, since it starts with more text ahead of
			// the name.
			Assert.EndsWith("【Ann】 donated 3", records[0]);

			S2CAllianceScienceNoticDonate other = new S2CAllianceScienceNoticDonate();
			other.scienceInfo = new PBAllianceScienceInfo();
			other.scienceInfo.scienceId = 101;
			other.scienceInfo.scienceLv = 1;
			other.scienceInfo.scienceOldLv = 1;
			other.scienceInfo.scienceExp = 800;
			other.donate = new PBAllianceScienceDonate();
			other.donate.roleName = "Bob";
			other.donate.donateNum = 1;
			other.donate.donateTime = 1780000000;
			// The donate notice carries new research info (exp 800) and Bob's donation; both the
			// exp label and the record list must follow it.
			run.Push(12065, other);
			Wait(run, () => tech.TechExpLabel.text == "800/2000");
			records = Texts(tech.RecordTable.transform);
			Assert.Equal(2, records.Count);
			// The newer record comes first: Bob at index 0, Ann after him.
			Assert.EndsWith("【Bob】 donated 1", records[0]);

			tech.OnClickRecordRank();
			AllianceTowerDoanteRankUI rank = null;
			Wait(run, () => (rank = UnityEngine.Object.FindObjectOfType<AllianceTowerDoanteRankUI>()) != null);
			// Rank rows join place, name, count and exp with two spaces, the numbers grouped, e.g.
			// 3000 as "3,000".
			Assert.Equal(new[] { "1. Ann  3,000  45,000", "2. Harbour  2  40" }, Texts(rank.RankTable.transform));

			Assert.Equal("5/5", tech.DonateNumLab.text);
			tech.OnClickDonateBtn();
			Wait(run, () => run.Sent(25100));
			// The donation goes out as a march request whose count equals the 5 items owned.
			C2SMarchInfo march = run.Request<C2SMarchInfo>(25100);
			Assert.Equal((int)WorldMarchEnum.Donate, march.marchType);
			Assert.Equal(5, march.donateNum);
			Assert.Empty(Engine.Exceptions);
		}
	}

	// The server's clock starts at 1780000000 s (the shipped world's answer to 101): Lead's rally
	// on (150, 160) gathers until 300 s later, joined by one troop; no defences.
	const string Marches = @"{
		""25006"": [ { ""id"": 25006, ""type"": ""S2CAllianceMarches"", ""body"": {
			""rally_marches"": [ { ""marchId"": 1, ""rallyId"": 77, ""roleId"": 700, ""heroName"": ""Lead"", ""originAllianceTag"": ""FL"",
				""target"": { ""x"": 150, ""y"": 160 }, ""origin"": { ""x"": 120, ""y"": 130 },
				""startTime"": 1780000000, ""targetTime"": 1780000300, ""troop"": [ { ""key"": 1, ""value"": 1000 } ] } ],
			""rally_troops"": [ { ""marchId"": 2, ""rallyId"": 77, ""roleId"": 702, ""troop"": [ { ""key"": 1, ""value"": 500 } ] },
				{ ""marchId"": 3, ""rallyId"": 77, ""roleId"": 703, ""troop"": [ { ""key"": 1, ""value"": 600 } ] } ] } } ]
	}";

	[Fact]
	public void TheHallOfWarListsRalliesJoinsOneAndCountsDown()
	{
		using (GameRun run = new GameRun(World(Marches)))
		{
			HallOfWarUI hall = OpenHallOfWar(run);
			Wait(run, () => hall.HallWarListParents.transform.childCount > 0);
			Assert.Equal(1, hall.HallWarListParents.transform.childCount);
			WarItemList row = hall.HallWarListParents.transform.GetChild(0).GetComponent<WarItemList>();
			// The row name is the rally's alliance tag in brackets followed by its hero name.
			Assert.Equal("(FL)Lead", row.NameLab.text);
			// Three troops: the rally march plus the two rally_troops, with 1000 + 500 + 600 =
			// 2,100 soldiers.
			Assert.Equal("3  2,100", row.TroopNumLab.text);
			Assert.False(hall.NoHallWarLab.gameObject.activeSelf);
			Assert.Equal(1, Game.AlliancesMgr.AllianceWarCount.key);

			long left = row.GetLeftTime();
			// The rally gathers until 300 s past the server's start time; part of that has already
			// gone by when the run reaches here, hence the range.
			Assert.InRange(left, 200, 300);
			ShowsLeft(row, left);
			// Moving the server clock 100 s on must lower the time left by 100 s, with up to 2 s
			// extra for the frames run in between.
			Game.UpdateLocalServerTime(100f);
			run.RunFrames(31);
			Assert.InRange(row.GetLeftTime(), left - 102, left - 100);
			ShowsLeft(row, row.GetLeftTime());
			Assert.True(row.JoinBtn.activeSelf);

			UICamera.Click(row.JoinBtn);
			Wait(run, () => run.Sent(25100));
			C2SMarchInfo march = run.Request<C2SMarchInfo>(25100);
			Assert.Equal((int)WorldMarchEnum.JoinRally, march.marchType);
			// Joining names the rally (77) and its leader's role (700), both from the rally march
			// in Marches.
			Assert.Equal(77, march.rallyId);
			Assert.Equal(700, march.targetRoleId);
			// Once the join request is out, the row hides its join button.
			Assert.False(row.JoinBtn.activeSelf);

			Game.UpdateLocalServerTime(300f);
			run.RunFrames(31);
			// 300 s more passes the gathering end, so the clock stops at zero and the rally can no
			// longer be joined.
			Assert.Equal("00:00:00", row.TimeLab.text);
			Assert.False(row.CanJoin());
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void ATappedHallOfWarRowListsTheRallysTroopsWhoseButtonsSendThemHome()
	{
		using (GameRun run = new GameRun(World(Marches)))
		{
			HallOfWarUI hall = OpenHallOfWar(run);
			Wait(run, () => hall.HallWarListParents.transform.childCount > 0);
			WarItemList row = hall.HallWarListParents.transform.GetChild(0).GetComponent<WarItemList>();
			UICamera.Click(row.gameObject);
			// Tapping the row opens its troop table, one entry per joined troop (marches 2 and 3).
			Assert.True(row.TroopTable.activeSelf);
			HallRallyItemList[] troops = row.TroopTable.GetComponentsInChildren<HallRallyItemList>();
			Assert.Equal(2, troops.Length);
			Assert.Equal("+ 500", troops[0].TroopNum.text);
			// One troop under another.
			Assert.Equal(troops[0].transform.localPosition.x, troops[1].transform.localPosition.x);
			Assert.True(troops[1].transform.localPosition.y < troops[0].transform.localPosition.y);
			// Its arrow turns down, then up.
			UICamera.Click(troops[0].OpenSprite.gameObject);
			Assert.Equal("TY-ANxiala_xia", troops[0].OpenSprite.spriteName);
			UICamera.Click(troops[0].OpenSprite.gameObject);
			Assert.Equal("TY-ANxiala_shang", troops[0].OpenSprite.spriteName);

			// The troop's buttons ask for its march (2) to go home: from the embassy, from the
			// wonder (recalled by the holder, or going back of itself).
			foreach (KeyValuePair<string, int> button in new Dictionary<string, int> {
				{ "SendHomeBtn", C2S_ActionEnumEnum.C2S_SEND_REINFORCE_HOME },
				{ "WonderSendHomeBtn", C2S_ActionEnumEnum.C2S_WONDER_SEND_HOME },
				{ "WonderGoHomeBtn", C2S_ActionEnumEnum.C2S_MARCH_GO_HOME } })
			{
				UICamera.Click(troops[0].transform.Find(button.Key).gameObject);
				// The value sent is 2, the march id of the first troop, for each of the three
				// buttons.
				Assert.Equal(2, run.Request<PBInt>(button.Value).value);
			}
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void ADonationIsRefusedSoonAfterJoiningWithoutItemsOrWithNoneLeft()
	{
		List<int> notices = new List<int>();
		// Records the id of each centre prompt; it is attached to the game singleton, so it is
		// detached again before the run ends.
		Game.DisplayPromptCenterDelegate onNotice = delegate(int id, string text, int color) { notices.Add(id); };
		// The same panel, but the player joined the alliance just now.
		using (GameRun run = new GameRun(World(Tech.Replace("\"selfDonate\"", "\"joinTime\": 1780000000, \"selfDonate\""))))
		{
			Singleton<Game>.Instance.DisplayPromptCenterEvt += onNotice;
			AllianceTowerTechUI tech = (AllianceTowerTechUI)WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/Alliance/AllianceTowerTechUI", 0);
			Wait(run, () => Game.AlliancesMgr.SelfJoinTime == 1780000000);
			tech.OnClickDonateBtn();
			// The last prompt id shows which refusal the tap produced: here the one given while a
			// join time is set.
			Assert.Equal(-127035, notices[notices.Count - 1]);

			PBAllianceSciencePanleInfo panel = new PBAllianceSciencePanleInfo();
			panel.scienceInfo = new PBAllianceScienceInfo();
			panel.scienceInfo.scienceId = 101;
			panel.scienceInfo.scienceOldLv = 1;
			// A panel sent without joinTime resets the stored join time to 0.
			run.Push(12061, panel);
			Wait(run, () => Game.AlliancesMgr.SelfJoinTime == 0);
			tech.OnClickDonateBtn();
			// With no join time but no items of 201 in this run, the tap is refused with another
			// prompt.
			Assert.Equal(-127025, notices[notices.Count - 1]);

			S2CItemUpdate item = new S2CItemUpdate();
			item.item_id = 201;
			item.num = 5;
			run.Push(10370, item);
			PBInt trafficEnd = new PBInt();
			// The server time is divided by 1000 and made an int; a donation traffic end 12000 s
			// ahead leaves no donation possible, as the count of 0 below shows.
			trafficEnd.value = (int)(Game.GetServerTimeSeconds() / 1000) + 12000;
			run.Push(12066, trafficEnd);
			// The 12063 message brings the donate count down to "1/5".
			run.Push(12063, new PBAllianceScienceDonate());
			Wait(run, () => tech.DonateNumLab.text == "1/5");
			Assert.Equal(0, Game.AlliancesMgr.GetCanDonateNum());
			tech.OnClickDonateBtn();
			Assert.Equal(-127024, notices[notices.Count - 1]);
			Assert.Equal("TY-ANhong_da_01", tech.DonateBtn.normalSprite);
			// A bounded run without asserting on the result, just long enough to show that no
			// march request goes out.
			run.RunUntil(() => run.Sent(25100), 20);
			Assert.False(run.Sent(25100));

			// Moving the traffic end to 1200 s ahead lets 18 donations through.
			trafficEnd.value = (int)(Game.GetServerTimeSeconds() / 1000) + 1200;
			run.Push(12066, trafficEnd);
			Wait(run, () => Game.AlliancesMgr.DonateTrafficEnd == trafficEnd.value);
			Assert.Equal(18, Game.AlliancesMgr.GetCanDonateNum());
			Singleton<Game>.Instance.DisplayPromptCenterEvt -= onNotice;
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void TheHallOfWarsInfoButtonShowsTheRallyCapacityAndExtraOfEachLevel()
	{
		using (GameRun run = new GameRun(World()))
		{
			HallOfWarUI hall = OpenHallOfWar(run);
			UICamera.Click(hall.transform.Find("InfoBtn").gameObject);
			InformationUI info = UnityEngine.Object.FindObjectOfType<InformationUI>();
			Assert.Equal("Information", info.HeadingLabel.text);
			// Each info row's cells are joined with "|", so a heading row stays one cell and a
			// table row becomes "level|value".
			List<string> rows = info.Rows.ConvertAll(cells => string.Join("|", cells));
			Assert.Equal(new[] { "Rally capacity", "Level|Capacity", "1|10,000", "2|20,000", "Extra effect", "Level|Effect", "2|1" }, rows.ToArray());
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void TheHallOfWarLeavesPirateRalliesOutButCountsThemAndDefencesCannotBeJoined()
	{
		const string marches = @"{
			""25006"": [ { ""id"": 25006, ""type"": ""S2CAllianceMarches"", ""body"": {
				""rally_marches"": [ { ""marchId"": 1, ""rallyId"": 77, ""roleId"": 700, ""pirateId"": 4, ""targetTime"": 1780000300 } ],
				""defend_marches"": [ { ""marchId"": 3, ""rallyId"": 78, ""roleId"": 900, ""heroName"": ""Raider"", ""targetTime"": 1780000300 } ] } } ]
		}";
		using (GameRun run = new GameRun(World(marches)))
		{
			HallOfWarUI hall = OpenHallOfWar(run);
			Wait(run, () => hall.HallWarListParents.transform.childCount > 0);
			Assert.Equal(1, hall.HallWarListParents.transform.childCount);
			WarItemList row = hall.HallWarListParents.transform.GetChild(0).GetComponent<WarItemList>();
			// Only the defence is listed: the pirate rally is left out of the rows.
			Assert.Equal("Raider", row.NameLab.text);
			Assert.Equal(1, row.Type);
			// A defence row has Type 1 and no join button.
			Assert.False(row.JoinBtn.activeSelf);
			// The war count includes both marches, the unlisted pirate rally as well.
			Assert.Equal(2, Game.AlliancesMgr.GetWarCount());
			Assert.Empty(Engine.Exceptions);
		}
	}
}

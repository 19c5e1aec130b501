/*
 * Each test starts the program at a chosen server time with canned server answers, opens
 * CrossServerUI from the activity list, then checks labels, the requests the stub server received
 * and the state of Game.CrossServerMgr. The phase test instead sets the server time and calls
 * InitMeleeActivity on a fresh CrossServerMgr. The tests share the Game singleton and its
 * managers, so a test that sets march or cross-server state puts it back in a finally block for
 * later tests in the same process.
 */
using System;
using net_pb;
using UnityEngine;
using Xunit;

/// <summary>
/// The cross-server war's screen, joining and leaving it, its details and records, run
/// from the program's start; and the weekly schedule its phase comes from.
/// </summary>
[Collection("Engine")]
public class CrossServerTests
{
	/// <summary>Tuesday 2026-06-02 01:00:00 UTC: hour 25 of the week; the war runs from 24 to 144.</summary>
	const long TuesdayOne = ActivityTests.MondayOne + 24 * 3600 * 1000L;

	/// <summary>
	/// Three rankers, with the player (role_id 5001) second on 300 points and selfRank 2; the
	/// screen, detail and all-rewards checks read these values back.
	/// </summary>
	const string Ranking = @"{ ""ranking"": [ { ""role_id"": 7, ""role_name"": ""Ann"", ""value"": 900 },
		{ ""role_id"": 5001, ""role_name"": ""Me"", ""value"": 300 }, { ""role_id"": 8, ""role_name"": ""Bob"", ""value"": 100 } ],
		""selfRank"": 2, ""selfData"": { ""role_id"": 5001, ""role_name"": ""Me"", ""value"": 300 } }";

	/// <summary>
	/// The war's card of the activity list opens the screen.
	/// </summary>
	static CrossServerUI OpenFromActivityList(GameRun run)
	{
		// Goes through the activity list's card as a player would, so the screen opens by the same
		// path as in the game.
		ActivityNewUI list = ActivityTests.OpenActivityList(run);
		UICamera.Click(ActivityTests.Card(list, "Cross-server war").gameObject);
		// The click only starts opening the screen; the frames let it appear before Find looks for
		// it.
		run.RunFrames(3);
		return ActivityTests.Find<CrossServerUI>();
	}

	[Fact]
	public void ScreenShowsTheWarOpenWithItsScoreAndRanking()
	{
		// Hour 25 falls inside the war, so opening the screen asks for a ranking, which the stub
		// answers with Ranking.
		using (GameRun run = ActivityTests.Start(TuesdayOne, ActivityTests.Answer(50335, "S2CCommonRanking", Ranking)))
		{
			CrossServerUI ui = OpenFromActivityList(run);
			// The score block is what the assertions below read, so the test waits for it to show.
			run.RunUntil(() => ui.ScoreObj.activeSelf);

			Assert.Equal(MeleeActivityEnum.Start, Game.CrossServerMgr.CrossState);
			Assert.True(ui.ActivityOn.activeSelf);
			// The war ends at hour 144 and this start is at hour 25, so 144 - 25 = 119 hours
			// remain.
			ActivityTests.AssertCountdown("Ends in  ", 119 * 3600, ui.TimeLabel.text);
			// The ranking of the default zone 3 was asked.
			Assert.Equal(3, run.Request<PBInt>(C2S_ActionEnumEnum.C2S_UNIVERSE_WAR_RANKING_SHOW).value);
			Assert.Equal("My points 300", ui.MyPoint.text);
			Assert.Equal("Enter the war", ui.TransFerBtnLabel.text);
			CrossScoreItem[] rows = ui.ScoreParent.GetComponentsInChildren<CrossScoreItem>();
			// Four rows for three rankers puts the player's entry, the second ranker, at index 2.
			Assert.Equal(4, rows.Length);
			Assert.Equal("Me", rows[2].Dec2.text);
			Assert.Equal("300", rows[2].Dec3.text);

			// The help buttons show the war's and the rewards' help; all rewards lists the rank
			// ranges of the zone's rewards.
			UICamera.Click(ui.transform.Find("TitleTipsBtn").gameObject);
			// The help text is compared with the text table's entry rather than a literal, so
			// wording changes in the table don't break the test.
			Assert.Equal(ExlDataMgr.GetText(2000425), CvJobs.PressTip());
			UICamera.Click(ui.transform.Find("RewardTipsBtn").gameObject);
			Assert.Equal(ExlDataMgr.GetText(2000432), CvJobs.PressTip());
			UICamera.Click(ui.transform.Find("AllRewardBtn").gameObject);
			ActivityRewardInformation all = ActivityTests.Find<ActivityRewardInformation>();
			Assert.Equal(ExlDataMgr.GetText(2703), all.Title.text);
			ActivityHistroyitemTitle[] ranges = all.Table.GetComponentsInChildren<ActivityHistroyitemTitle>();
			Assert.Equal(2, ranges.Length);
			// Two rank-range titles sit among the table's seven children.
			Assert.Equal(7, all.Table.transform.childCount);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void ARankingThatArrivesAfterTheZoneChangedIsKeptForItsOwnZone()
	{
		using (GameRun run = ActivityTests.Start(TuesdayOne))
		{
			CrossServerUI ui = OpenFromActivityList(run);
			// This pushed answer fills the default zone 3 view.
			run.Push(S2C_ActionEnumEnum.S2C_UNIVERSE_WAR_RANKING_SHOW, Top("Ann"));
			// Index 1 holds the top ranker, as the row counts in the previous test show.
			CrossScoreItem first = ui.ScoreParent.GetComponentsInChildren<CrossScoreItem>()[1];
			Assert.Equal("Ann", first.Dec2.text);

			// Zone 4 is asked, and zone 3 chosen again before its answer comes.
			UICamera.Click(ui.CompetitionAreaBtns[1].gameObject);
			UICamera.Click(ui.CompetitionAreaBtns[0].gameObject);
			// Kim's answer comes while zone 3 is shown again, so zone 3 keeps Ann and zone 4 shows
			// Kim once it is picked.
			run.Push(S2C_ActionEnumEnum.S2C_UNIVERSE_WAR_RANKING_SHOW, Top("Kim"));
			Assert.Equal("Ann", first.Dec2.text);
			UICamera.Click(ui.CompetitionAreaBtns[1].gameObject);
			Assert.Equal("Kim", first.Dec2.text);
			// Only the first zone 3 request and the first zone 4 request are sent; returning to
			// either zone reuses the ranking already held.
			Assert.Equal(2, CvJobs.Count(run, C2S_ActionEnumEnum.C2S_UNIVERSE_WAR_RANKING_SHOW));
		}
	}

	/// <summary>
	/// One ranker whose name alone changes, so a test can tell which answer a view is showing.
	/// </summary>
	static S2CCommonRanking Top(string name)
	{
		S2CCommonRanking ranking = new S2CCommonRanking();
		ranking.ranking.Add(new PBRanker { role_id = 7, role_name = name, value = 900 });
		ranking.selfRank = 9;
		return ranking;
	}

	[Fact]
	public void ScreenBeforeTheWarShowsItClosedAndAsksNoRanking()
	{
		// This start is 24 hours before hour 25, i.e. hour 1, so 24 - 1 = 23 hours are left before
		// the war.
		using (GameRun run = ActivityTests.Start(ActivityTests.MondayOne))
		{
			CrossServerUI ui = OpenFromActivityList(run);

			Assert.True(ui.ActivityOff.activeSelf);
			Assert.False(ui.ActivityOn.activeSelf);
			ActivityTests.AssertCountdown("Starts in  ", 23 * 3600, ui.TimeLabel.text);
			// While the war is closed, opening the screen sends no ranking request.
			Assert.False(run.Sent(C2S_ActionEnumEnum.C2S_UNIVERSE_WAR_RANKING_SHOW));
		}
	}

	[Fact]
	public void PlayerJoinsAndLeavesTheWar()
	{
		// Two world-point answers follow the ranking: zone 3 at (50, 60), which the join checks
		// read, and zone 0 at (100, 100), read after leaving.
		string answers = ActivityTests.Answer(50335, "S2CCommonRanking", Ranking)
			+ ActivityTests.Answer(50330, "S2CWorldPoint", @"{ ""zone"": 3, ""point"": { ""x"": 50, ""y"": 60 } }")
			+ ActivityTests.Answer(50331, "S2CWorldPoint", @"{ ""zone"": 0, ""point"": { ""x"": 100, ""y"": 100 } }");
		using (GameRun run = ActivityTests.Start(TuesdayOne, answers))
		{
			// The server's list of the player's marches: none out.
			run.Push(S2C_ActionEnumEnum.S2C_PLAYER_MARCHES, new S2CMarches());
			run.RunUntil(() => Game.MyMarchListMgr.MyBattleMarchInfoList.Count == 0);
			CrossServerUI ui = OpenFromActivityList(run);
			// Joining uses an item: its window's button sends the request.
			UICamera.Click(ui.TransFerBtn.gameObject);
			// Joining goes through the item window, and its use button sends the join request.
			UICamera.Click(ActivityTests.Find<ItemSingle>().transform.Find("UseBtn").gameObject);
			run.RunUntil(() => Game.CrossServerMgr.IsCrossServer);

			Assert.Equal(1, run.Request<PBInt>(C2S_ActionEnumEnum.C2S_JOIN_UNIVERSE_WAR).value);
			Assert.Equal(3, Game.CrossServerMgr.CurrentWorldServer);
			Assert.Equal(50, Singleton<Game>.Instance.ClientRoleInfo.point.x);
			Assert.Equal(60, Singleton<Game>.Instance.ClientRoleInfo.point.y);
			// After joining, the screen is no longer shown, so it is reopened below.
			Assert.False(ui.gameObject.activeSelf);

			Game.CrossServerMgr.OpenCrossServerUI(false);
			run.RunFrames(3);
			Assert.Equal("Leave the war", ui.TransFerBtnLabel.text);
			UICamera.Click(ui.TransFerBtn.gameObject);
			GameObject center = WorldUIMain.Instance.CenterCityUI;
			// The confirmation box is the last child added to the centre UI, and its OKBtn
			// confirms the leave.
			UICamera.Click(center.transform.GetChild(center.transform.childCount - 1).Find("OKBtn").gameObject);
			run.RunUntil(() => !Game.CrossServerMgr.IsCrossServer);

			Assert.False(Game.CrossServerMgr.IsCrossServer);
			Assert.Equal(100, Singleton<Game>.Instance.ClientRoleInfo.point.x);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void LeavingIsRefusedWhileABattleMarchIsOut()
	{
		using (GameRun run = ActivityTests.Start(TuesdayOne, ActivityTests.Answer(50335, "S2CCommonRanking", Ranking)))
		{
			CrossServerUI ui = OpenFromActivityList(run);
			// Set directly, so the button acts as leave without a join first.
			Game.CrossServerMgr.IsCrossServer = true;
			S2CMarches marches = new S2CMarches();
			marches.marches.Add(new PBMarchInfo { marchId = 1, state = 1 });
			run.Push(S2C_ActionEnumEnum.S2C_PLAYER_MARCHES, marches);
			// The one pushed march must show up in the battle march list before the click for the
			// refusal to apply.
			run.RunUntil(() => Game.MyMarchListMgr.MyBattleMarchInfoList.Count == 1);
			try
			{
				// Counting the children shows that the click adds no confirmation box.
				int boxes = WorldUIMain.Instance.CenterCityUI.transform.childCount;
				Assert.True(UICamera.Click(ui.TransFerBtn.gameObject));
				run.RunFrames(2);

				Assert.Equal(boxes, WorldUIMain.Instance.CenterCityUI.transform.childCount);
				Assert.False(run.Sent(C2S_ActionEnumEnum.C2S_LEAVE_UNIVERSE_WAR));
			}
			finally
			{
				// Puts back the shared managers so later tests start outside the war with no
				// marches.
				Game.MyMarchListMgr.MyBattleMarchInfoList.Clear();
				Game.CrossServerMgr.IsCrossServer = false;
			}
		}
	}

	[Fact]
	public void DetailsAndRecordsShow()
	{
		string answers = ActivityTests.Answer(50335, "S2CCommonRanking", Ranking)
			+ ActivityTests.Answer(50332, "S2CCommonRanking", Ranking)
			+ ActivityTests.Answer(50333, "S2CUniverseWarRankingRecords", @"{ ""records"": [ { ""gdId"": 1,
				""beginTime"": ""2026-05-26 00:00:00"", ""endTime"": ""2026-05-31 00:00:00"" } ] }")
			+ ActivityTests.Answer(50334, "S2CUniverseWarRankingTop", @"{ ""ranking"": [ { ""role_id"": 7, ""role_name"": ""Ann"", ""value"": 800 } ] }");
		using (GameRun run = ActivityTests.Start(TuesdayOne, answers))
		{
			CrossServerUI ui = OpenFromActivityList(run);
			run.RunUntil(() => ui.ScoreObj.activeSelf);

			UICamera.Click(ui.transform.Find("RankBtn").gameObject);
			CrossServerDetail detail = ActivityTests.Find<CrossServerDetail>();
			// Three rankers plus one other row make four children, with Bob last at index 3.
			run.RunUntil(() => detail.table.transform.childCount == 4);
			// The detail asks for the zone the screen shows, 3.
			Assert.Equal(3, run.Request<PBIntKeyValue>(C2S_ActionEnumEnum.C2S_UNIVERSE_WAR_RANKING).key);
			Assert.Equal(1, run.Request<PBIntKeyValue>(C2S_ActionEnumEnum.C2S_UNIVERSE_WAR_RANKING).value);
			// Self rank 2: the player's row and the one above; there is none two above.
			Assert.Equal("Me", detail.MyRanks[0].Dec2.text);
			Assert.Equal("1", detail.MyRanks[1].Dec1.text);
			Assert.False(detail.MyRanks[2].gameObject.activeSelf);
			Assert.Equal("Bob", detail.table.transform.GetChild(3).GetComponent<WorldBossHistroyItem>().Dec2.text);
			UICamera.Click(detail.transform.Find("CloseBtn").gameObject);
			Assert.True(run.RunUntil(() => !detail.gameObject.activeSelf));

			// The records list the past wars; the latest one's top opens at once.
			UICamera.Click(ui.transform.Find("HistroyBtn").gameObject);
			ActivityHistroyDetai history = ActivityTests.Find<ActivityHistroyDetai>();
			// One record row and one row of the latest war's top make two children.
			run.RunUntil(() => history.RanktableOb.transform.childCount == 2);
			ActivityHistroyItem[] rows = history.RanktableOb.GetComponentsInChildren<ActivityHistroyItem>();
			Assert.Equal("2026-05-26 00:00:00 - 2026-05-31 00:00:00", rows[0].TimeLabel.text);
			// The top request carries the record's start string, so the latest war's top is
			// fetched without a click on its row.
			Assert.Equal("2026-05-26 00:00:00", run.Request<C2SUniverseWarTop>(C2S_ActionEnumEnum.C2S_UNIVERSE_WAR_RANKING_TOP).startTime);
			Assert.Equal("Ann", rows[1].PlayerNameLab.text);
			Assert.Equal("800", rows[1].PlayerPointLab.text);
			UICamera.Click(history.transform.Find("CloseBtn").gameObject);
			Assert.False(history.gameObject.activeInHierarchy);
			Assert.True(ui.gameObject.activeInHierarchy);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void WarPhaseFollowsTheWeeklySchedule()
	{
		// Server id 1 is taken to be in the war's server list; the test sets id 9 below to show
		// the other case.
		Singleton<Game>.Instance.ClientRoleInfo = new PBRoleInfo { serverId = 1 };
		CrossServerMgr cross = new CrossServerMgr();
		// Schedule: shown from hour 0, on from 24 for 120 hours, results for 24 more.
		Game.SetServerTime(TuesdayOne);
		cross.InitMeleeActivity();
		Assert.Equal(MeleeActivityEnum.Start, cross.CrossState);
		// Hour 25 again gives 144 - 25 = 119 hours left.
		Assert.Equal(119 * 3600f, cross.CountDowm, 0);

		// Hour 149 lies after the war's end at hour 144, so the phase is End.
		Game.SetServerTime(ActivityTests.MondayOne + 149 * 3600 * 1000L);
		cross.InitMeleeActivity();
		Assert.Equal(MeleeActivityEnum.End, cross.CrossState);
		Assert.Equal(18 * 3600f, cross.CountDowm, 0);

		// A server outside the war's list never sees it.
		Singleton<Game>.Instance.ClientRoleInfo.serverId = 9;
		// Only the role's server id changed, and that alone moves the state to Unshow.
		cross.InitMeleeActivity();
		Assert.Equal(MeleeActivityEnum.Unshow, cross.CrossState);
	}
}

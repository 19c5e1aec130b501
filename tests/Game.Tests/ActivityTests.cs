using System;
using System.IO;
using System.Text.Json.Nodes;
using net_pb;
using UnityEngine;
using Xunit;

/// <summary>
/// The activity list and an event's detail, the daily activity, the login reward, the
/// online reward and its helicopter, and the pop-up queue, each run from the program's start.
/// </summary>
[Collection("Engine")]
public class ActivityTests
{
	/// <summary>Monday 2026-06-01 01:00:00 UTC, hour 1 of the events' week.</summary>
	internal const long MondayOne = 1780275600000;

	/// <summary>
	/// A run whose device clock agrees with the server's: the server's answers to the time
	/// requests (101 at login, 102 for the activity list) and the clock the managers read at entry.
	/// </summary>
	internal static GameRun Start(long ms, string answers = "")
	{
		Game.SetServerTime(ms);
		string clock = "\"101\": [ { \"id\": 101, \"type\": \"PBLongKeyValue\", \"body\": { \"value\": " + ms + " } } ], "
			+ "\"102\": [ { \"id\": 102, \"type\": \"PBLongKeyValue\", \"body\": { \"value\": " + ms + " } } ]";
		return new GameRun("{" + clock + answers + "}");
	}

	internal static string Answer(int code, string type, string body)
	{
		return ", \"" + code + "\": [ { \"id\": " + code + ", \"type\": \"" + type + "\", \"body\": " + body + " } ]";
	}

	internal static T Find<T>() where T : UnityEngine.Object
	{
		return UnityEngine.Object.FindObjectOfType<T>();
	}

	/// <summary>
	/// A countdown label: prefix and the time left, less the time the frames took (up to a minute).
	/// </summary>
	internal static void AssertCountdown(string prefix, int seconds, string label)
	{
		for (int s = seconds + 1; s >= seconds - 60; s--)
		{
			if (label == prefix + DateTimeExtend.ToSmartTimeFormatString(s))
			{
				return;
			}
		}
		Assert.Equal(prefix + DateTimeExtend.ToSmartTimeFormatString(seconds), label);
	}

	/// <summary>
	/// A tap on the activity building's entry (on its plot among the city's buildings) asks the
	/// server's time and the list opens on the answer.
	/// </summary>
	internal static ActivityNewUI OpenActivityList(GameRun run)
	{
		UICamera.Click(Find<ActivityEnter>().gameObject);
		run.RunUntil(() => Find<ActivityNewUI>() != null);
		run.RunFrames(2);
		return Find<ActivityNewUI>();
	}

	/// <summary>
	/// The big card of that title (the world bosses the server reports come first).
	/// </summary>
	internal static ActivityBlock Card(ActivityNewUI list, string title)
	{
		return Array.Find(list.BlockParent.GetComponentsInChildren<ActivityBlock>(), b => b.TitleLabel.text == title);
	}

	static PBIntKeyValue Kv(int key, int value)
	{
		return new PBIntKeyValue { key = key, value = value };
	}

	/// <summary>
	/// The shipped enter-game answers (10003) with the online reward's seconds left until the gift.
	/// </summary>
	static string EnterWithOnlineReward(int seconds)
	{
		JsonNode enter = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "world.json")))["10003"];
		enter[1]["body"]["onlineReward"] = JsonNode.Parse("{ \"lef_time\": " + seconds + " }");
		return ", \"10003\": " + enter.ToJsonString();
	}

	/// <summary>
	/// Login info 30 hours after the event began, day 1 claimed: day 2 is due for 18 more hours.
	/// </summary>
	static S2CContinueRewardInfo DayTwoDue()
	{
		S2CContinueRewardInfo info = new S2CContinueRewardInfo { beginTime = (int)(MondayOne / 1000) - 30 * 3600, receiveId = 1, isUnlock = true };
		info.receiveList.Add(1);
		return info;
	}

	[Fact]
	public void ActivityListShowsTheServersEventsWithCountdowns()
	{
		using (GameRun run = Start(MondayOne))
		{
			ActivityNewUI list = OpenActivityList(run);

			Assert.True(run.RunUntil(() => run.Sent(C2S_ActionEnumEnum.C2S_GET_ACT_SERVER_TIME)));
			// The bosses the server reports open, the three events and the war.
			Assert.Equal(Game.WorldBossMgr.WorldBossActivityList.Count + 4, list.BlockParent.GetComponentsInChildren<ActivityBlock>().Length);
			// Hour 1: the first half-week rows of the three events run until hour 84.
			ActivityBlock gathering = Card(list, "Event 1 name");
			Assert.Equal("Resources", gathering.TypeLabel.text);
			AssertCountdown("Ends in ", 83 * 3600, gathering.CountDownLabel.text);
			Assert.Equal("Alliance", Card(list, "Event 3 name").TypeLabel.text);
			// The war is shown until it starts at hour 24.
			ActivityBlock war = Card(list, "Cross-server war");
			Assert.Equal(MeleeActivityEnum.show, Game.CrossServerMgr.CrossState);
			AssertCountdown("Starts in ", 23 * 3600, war.CountDownLabel.text);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void AnEventAboutToStartCountsDownToItsStart()
	{
		// Thursday 12:05, hour 84: the second rows started 5 minutes ago, inside the 600 s grace
		// (GameConfig 39), so they count as not started until 12:10.
		using (GameRun run = Start(MondayOne + (83 * 3600 + 5 * 60) * 1000L))
		{
			ActivityNewUI list = OpenActivityList(run);

			AssertCountdown("Starts in ", 300, Card(list, "Event 2 name").CountDownLabel.text);
		}
	}

	/// <summary>
	/// The text of the tip's label that a press on go shows; the tip is gone when the press ends.
	/// </summary>
	static string PressTip(GameObject go, string label)
	{
		CvJobs.Press(go, true);
		string text = CvJobs.PressTip(label);
		CvJobs.Press(go, false);
		Assert.Null(CvJobs.PressTip(label));
		return text;
	}

	[Fact]
	public void EventDetailShowsPointsRankingHistoryAndRewards()
	{
		string answers = @", ""26000"": [ { ""id"": 26000, ""type"": ""S2CEventInfo"", ""body"": { ""user_point"": 250 } },
				{ ""id"": 26004, ""type"": ""S2CEventRewards"", ""body"": {
					""rankRewards"": [ { ""ranking_range"": ""1,1"", ""reward_gift"": -1, ""rewards"": [ { ""type"": 7, ""arg1"": 1001, ""arg2"": 3 } ] },
						{ ""ranking_range"": ""2,10"", ""reward_gift"": -1, ""rewards"": [ { ""type"": 7, ""arg1"": 1002, ""arg2"": 1 } ] } ],
					""rewards"": [ { ""target_point"": 100, ""target_reward"": { ""type"": 7, ""arg1"": 1001, ""arg2"": 2 } },
						{ ""target_point"": 300, ""target_reward"": { ""type"": 7, ""arg1"": 1002, ""arg2"": 4 } },
						{ ""target_point"": 600, ""target_reward"": { ""type"": 7, ""arg1"": 1001, ""arg2"": 9 } } ] } } ]"
			+ Answer(26003, "S2CEventRanking", @"{ ""ranking"": [ { ""role_id"": 9, ""role_name"": ""Ann"", ""value"": 900 },
				{ ""role_id"": 5001, ""role_name"": ""Me"", ""value"": 250 } ] }")
			+ Answer(26002, "S2CEventRecords", @"{ ""activityType"": 1, ""record"": [ { ""activity_type"": 1, ""event_type"": 1,
				""event_time"": ""2026-05-25"", ""ranking"": [ { ""role_id"": 9, ""role_name"": ""Ann"", ""value"": 700 } ] } ] }");
		using (GameRun run = Start(MondayOne, answers))
		{
			ActivityNewUI list = OpenActivityList(run);
			UICamera.Click(Card(list, "Event 1 name").gameObject);
			Assert.True(run.RunUntil(() => Find<ActivityDetail>() != null && Find<ActivityDetail>().MyPointLable.text == "250" && Find<ActivityDetail>().TargetLabel3.text == "600"));
			ActivityDetail detail = Find<ActivityDetail>();

			Assert.Equal(1, run.Request<PBInt>(C2S_ActionEnumEnum.C2S_EVENT_INFO).value);
			Assert.Equal("600", detail.TargetLabel3.text);
			// 250 points between the targets 100 and 300: half of the second third.
			Assert.Equal(0.5833f, detail.slider.value, 3);
			Assert.Equal("Item 1001 name\n× 2", detail.prize1.text);
			AssertCountdown("Ends in ", 83 * 3600, detail.CountDownLable.text);
			// A press on a help button or a prize icon shows its tip until the press ends.
			Assert.Equal("Event 1 description", PressTip(detail.EventTypeDesBtn, "DesLabel"));
			Assert.Equal("Event 1 description", PressTip(detail.EventRankTotalDesBtn, "DesLabel"));
			Assert.Equal("Reach the point goals to earn these rewards", PressTip(detail.EventGetWayDesBtn, "DesLabel"));
			Assert.Equal("The top players earn these rewards when the event ends", PressTip(detail.EventRankDesBtn, "DesLabel"));
			Assert.Equal("Item 1001 name\n× 2", PressTip(detail.prizeIcon1.gameObject, "TitleLabel"));
			Assert.Equal("Item 1002 name\n×  4", PressTip(detail.prizeIcon2.gameObject, "TitleLabel"));
			Assert.Equal("Item 1001 name\n×  9", PressTip(detail.prizeIcon3.gameObject, "TitleLabel"));

			UICamera.Click(detail.EventRankingBtn.gameObject);
			Assert.True(run.RunUntil(() => detail.MyRankLab.text == "My rank:2"));
			// A tap on another player's photo in the ranking opens the player's profile.
			UICamera.Click(detail.RanktableOb.GetComponentInChildren<ActivityRankList>().Iconimage.gameObject);
			Assert.IsType<RoleOtherAttrbute>(WorldUIMain.Instance.uiWindowsStack.Peek().MyComp);
			Assert.Equal(9, run.Request<PBLongKeyValue>(C2S_ActionEnumEnum.C2S_SHOW_OTHER_ATTRIBUTE).key);
			// The event tab goes back to the points and prizes.
			UICamera.Click(detail.EventDetailBtn.gameObject);
			Assert.True(detail.EventDetailPanel.activeSelf);
			Assert.False(detail.EventRankingPanel.activeSelf);

			UICamera.Click(detail.transform.Find("HistroyBtn").gameObject);
			run.RunUntil(() => Find<ActivityHistroyDetai>() != null && Find<ActivityHistroyDetai>().RanktableOb.GetComponentsInChildren<ActivityHistroyItem>().Length > 1);
			ActivityHistroyItem[] history = Find<ActivityHistroyDetai>().RanktableOb.GetComponentsInChildren<ActivityHistroyItem>();
			Assert.Equal("Event 1 name", history[0].TypeNameLab.text);
			Assert.Equal("Ann", history[1].PlayerNameLab.text);
			Assert.Equal("700", history[1].PlayerPointLab.text);

			UICamera.Click(detail.transform.Find("AllPrizesBtn").gameObject);
			ActivityRewardInformation prizes = Find<ActivityRewardInformation>();
			// A title and a reward row for each rank range.
			Assert.Equal(4, prizes.Table.transform.childCount);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void AllianceEventAsksAPlayerWithoutAllianceToJoinOne()
	{
		using (GameRun run = Start(MondayOne))
		{
			Game.AlliancesMgr.AllianceInfo = new PBAlliance();
			ActivityNewUI list = OpenActivityList(run);
			UICamera.Click(Card(list, "Event 3 name").gameObject);
			run.RunFrames(3);

			Assert.Null(Find<ActivityDetail>());
			Assert.False(run.Sent(C2S_ActionEnumEnum.C2S_EVENT_INFO));
			Assert.NotNull(Find<AllianceJoinTipUI>());
		}
	}

	[Fact]
	public void DailyActivityShowsScoreAndClaimsAChest()
	{
		using (GameRun run = Start(MondayOne, Answer(30601, "PBInt", "{ \"value\": 1 }")))
		{
			S2CAnimateInfo info = new S2CAnimateInfo { lef_time = 3600 };
			info.scores.AddRange(new[] { Kv(1, 30), Kv(2, 15), Kv(3, 4), Kv(4, 1) });
			info.boxes.AddRange(new[] { Kv(1, 0), Kv(2, 0), Kv(3, 0), Kv(4, 0) });
			// The day's tasks, as the login brings them, fill the list when it opens.
			run.Push(30600, info);
			Assert.True(run.RunUntil(() => Game.ActiveDailyMgr.ScoreList.Count == 4));
			// The main screen's daily activity button.
			UICamera.Click(WorldUIMain.Instance.transform.Find("ActiveDailyBtn").gameObject);
			ActiveDailyUI ui = Find<ActiveDailyUI>();
			run.RunFrames(1);

			Assert.Equal("50", ui.MyScoreLab.text);
			// Chests at 20, 40, 60, 80: two reached, half way to the third.
			Assert.Equal(0.625f, ui.Progress.value, 4);
			Assert.True(ui.Rows[1].activeSelf);
			Assert.False(ui.Rows[2].activeSelf);
			Assert.Contains("00:59:5", ui.RefreshLab.text);
			ActiveDailyScoreItem[] chests = ui.ScoreParent.GetComponentsInChildren<ActiveDailyScoreItem>();
			ActiveDailyScoreItem first = Array.Find(chests, c => c.TargetScore == 20);
			Assert.Equal(2, first.State);

			// Three tasks a row: task 2 (10 points a time, 5 times) at 15 points.
			ActiveDailyGetItem task = ui.ThreeItems[0].DailyGetItems[1];
			Assert.Equal("Daily task 2", task.title.text);
			Assert.Equal("30%", task.ProgressLab.text);
			Assert.True(ui.ThreeItems[1].DailyGetItems[0].gameObject.activeSelf);
			Assert.False(ui.ThreeItems[1].DailyGetItems[1].gameObject.activeSelf);
			// The next update refreshes the rows shown.
			info.scores[1] = Kv(2, 20);
			run.Push(30600, info);
			Assert.True(run.RunUntil(() => task.ProgressLab.text == "40%"));
			// A task's tap opens its detail on the points got; its close button closes it.
			UICamera.Click(task.gameObject);
			ActiveDailyGetDetail detail = Find<ActiveDailyGetDetail>();
			Assert.Equal("Tasks done: 2/5", detail.GotCounts.text);
			Assert.Equal("Points: 20/50", detail.GotScore.text);
			UICamera.Click(detail.transform.Find("CloseBtn").gameObject);
			Assert.False(detail.gameObject.activeSelf);

			// A chest not reached shows its rewards, with the claim off; its close button closes it.
			UICamera.Click(Array.Find(chests, c => c.TargetScore == 60).gameObject);
			ActiveDailyReward reward = Find<ActiveDailyReward>();
			Assert.False(reward.GetBtn.isEnabled);
			UICamera.Click(reward.transform.Find("CloseBtn").gameObject);
			Assert.False(reward.gameObject.activeSelf);

			UICamera.Click(first.gameObject);
			reward = Find<ActiveDailyReward>();
			Assert.True(reward.GetBtn.isEnabled);
			UICamera.Click(reward.GetBtn.gameObject);
			run.RunUntil(() => first.State == 1);

			Assert.Equal(1, run.Request<PBInt>(C2S_ActionEnumEnum.C2S_ANIMATE_RECEIVE).value);
			Assert.Equal(1, first.State);
			// A new day: the chests are unclaimed again, and the one reached can be claimed.
			S2CAnimateInfo day = new S2CAnimateInfo { lef_time = 3600 };
			day.scores.AddRange(new[] { Kv(1, 30), Kv(2, 15), Kv(3, 4), Kv(4, 1) });
			day.boxes.AddRange(new[] { Kv(1, 0), Kv(2, 0), Kv(3, 0), Kv(4, 0) });
			run.Push(30600, day);
			run.RunFrames(2);
			Assert.Equal(2, first.State);

			// Task 1's go-to closes the screens and leads to its building, type 1.
			UICamera.Click(ui.ThreeItems[0].DailyGetItems[0].gameObject);
			UICamera.Click(Find<ActiveDailyGetDetail>().transform.Find("GotoBtn").gameObject);
			Assert.True(run.RunUntil(() => !ui.gameObject.activeInHierarchy));
			Assert.Equal(Game.CityMgr.MainCityInfo.building_info.Find(b => b.type == 1).id, AjustQuest.Instance.TargetMgr.ID);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void DailyChestsAreClaimableOnlyWhenReachedAndNotClaimed()
	{
		ActiveDailyMgr daily = new ActiveDailyMgr();
		S2CAnimateInfo info = new S2CAnimateInfo { lef_time = 60 };
		info.scores.AddRange(new[] { Kv(1, 30), Kv(2, 15) });
		info.boxes.AddRange(new[] { Kv(1, 1), Kv(2, 0), Kv(3, 0) });
		daily.InitActiveDaily(info);
		Assert.True(daily.IfCanGetReward());

		daily.AddActiveDailyBox(2);
		Assert.False(daily.IfCanGetReward());

		// A task's points pushed (30602) raise the score to 60: the third chest opens.
		daily.ChangeScoreList(Kv(2, 30));
		Assert.True(daily.IfCanGetReward());
	}

	[Fact]
	public void LoginRewardClaimsTheDaysReward()
	{
		Game.LoginRewardMgr = new LoginRewardMgr();
		using (GameRun run = Start(MondayOne, Answer(30201, "PBReward", "{ \"type\": 7, \"arg1\": 1002, \"arg2\": 2 }")))
		{
			// The city screen's login reward button.
			LoginRewardBtn button = LoginRewardBtn.Instance;
			run.Push(30200, DayTwoDue());
			run.RunUntil(() => Game.LoginRewardMgr.HaveMsgCount == 1);
			Assert.True(button.gameObject.activeSelf);
			Assert.True(button.Effectobj.activeSelf);

			UICamera.Click(button.gameObject);
			run.RunFrames(1);
			LoginRewardUI ui = Find<LoginRewardUI>();
			LoginRewardItem day2 = ui.ItemParent.transform.Find("LoginReward02").GetComponent<LoginRewardItem>();
			Assert.True(ui.ItemParent.transform.Find("LoginReward01").GetComponent<LoginRewardItem>().AlreadyGot.activeSelf);
			Assert.True(day2.CanGetBtn.activeSelf);
			AssertCountdown("", 18 * 3600, day2.CountDownLabel.text);

			// A day not due yet has no claim button.
			Assert.False(ui.ItemParent.transform.Find("LoginReward03").GetComponent<LoginRewardItem>().CanGetBtn.activeSelf);

			UICamera.Click(day2.CanGetBtn);
			run.RunUntil(() => Game.LoginRewardMgr.LastRewardDay == 2);

			Assert.Equal(2, run.Request<PBInt>(C2S_ActionEnumEnum.C2S_CONTINUE_REWARD_REWARD).value);
			Assert.False(day2.CanGetBtn.activeSelf);
			Assert.True(day2.AlreadyGot.activeSelf);
			Assert.False(button.Effectobj.activeSelf);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void LoginRewardDueDayFollowsTheHoursSinceTheStart()
	{
		Game.SetServerTime(MondayOne);
		int now = (int)(MondayOne / 1000);
		LoginRewardMgr login = new LoginRewardMgr();
		S2CContinueRewardInfo info = new S2CContinueRewardInfo { beginTime = now - 50 * 3600, receiveId = 0, isUnlock = true };
		login.InitRewardTime(info);
		// Nothing claimed yet: day 1 is due whatever the time.
		Assert.Equal(1, login.ShoudGetRewardID());

		info.receiveId = 2;
		login.InitRewardTime(info);
		Assert.Equal(3, login.ShoudGetRewardID());
		Assert.Equal(22 * 3600, login.GetCountDown(), 0);
		Assert.True(login.GetIfShow());

		info.isUnlock = false;
		login.InitRewardTime(info);
		Assert.False(login.GetIfShow());

		info.isUnlock = true;
		info.receiveId = 7;
		login.InitRewardTime(info);
		Assert.False(login.GetIfShow());
	}

	[Fact]
	public void OnlineRewardArrivesByHelicopterAndIsShownWhenClaimed()
	{
		Game.RewardMgr = new RewardMgr();
		using (GameRun run = Start(MondayOne, Answer(10701, "PBRewardList", "{ \"reward\": [ { \"type\": 7, \"arg1\": 1001, \"arg2\": 5 } ] }") + EnterWithOnlineReward(20)))
		{
			RewardHelicopter heli = CityMainManager.Instance.rewardHelicopter;
			// The gift on its plot among the city's buildings.
			RewardUI gift = Find<RewardUI>();

			// Too early: the pop-up tells the time left and nothing is claimed.
			UICamera.Click(gift.gameObject);
			Assert.True(Find<RewardGet>().CountDownLabel.gameObject.activeSelf);
			Assert.False(run.Sent(C2S_ActionEnumEnum.C2S_ONLINE_REWARD_DELIVER));
			UnityEngine.Object.Destroy(Find<RewardGet>().gameObject);

			// 11 seconds before the end the helicopter sets off.
			run.RunUntil(() => heli.gameObject.activeSelf, 400);
			Assert.True(Game.RewardMgr.CountDown <= 11f && Game.RewardMgr.CountDown > 10f);
			Assert.True(CityMainManager.Instance.CanGetGift);

			// At zero the client tells the server, which answers that the reward can be delivered.
			int asked = run.Server.Received.FindAll(r => r.Code == C2S_ActionEnumEnum.C2S_ONLINE_REWARD_INFO).Count;
			run.RunUntil(() => run.Server.Received.FindAll(r => r.Code == C2S_ActionEnumEnum.C2S_ONLINE_REWARD_INFO).Count > asked, 600);
			S2COnlineRewardInfo ready = new S2COnlineRewardInfo { can_deliver = true, rewards = new PBRewardList() };
			ready.rewards.reward.Add(new PBReward { type = 7, arg1 = 1001, arg2 = 5 });
			run.Push(10700, ready);
			run.RunUntil(() => Game.RewardMgr.CanGetReward);
			run.RunUntil(() => Game.RewardMgr.isStop, 300);
			// It stands over the drop spot.
			Assert.True((heli.transform.localPosition - new Vector3(0, 100, 100)).magnitude < 1f);

			UICamera.Click(gift.gameObject);
			run.RunUntil(() => Find<RewardGet>() != null);
			Assert.True(run.RunUntil(() => run.Sent(C2S_ActionEnumEnum.C2S_ONLINE_REWARD_DELIVER)));
			Assert.Equal("Item 1001 name:5", Find<RewardGet>().RewardLabel.text.Trim());
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void PopupsOpenOneAtATimeInKindOrderAndCloseToTheNext()
	{
		Game.LoginRewardMgr = new LoginRewardMgr();
		Game.PopupControlMgr = new PopupControlMgr();
		using (GameRun run = Start(MondayOne))
		{
			PlayerPrefs.DeleteKey("SevenDayLogin");
			// A full-screen pay offer waits (FullScreenReward queues it); then the login reward info
			// comes and the button queues its panel and starts the queue.
			Game.PopupControlMgr.SetPopInfo(new object[] { 4, 1001 });
			run.Push(30200, DayTwoDue());
			run.RunUntil(() => Find<LoginRewardUI>() != null);

			LoginRewardUI login = Find<LoginRewardUI>();
			Assert.True(login.gameObject.activeSelf);
			Assert.Null(Find<FullScreenPop>());

			UICamera.Click(login.transform.Find("CloseBtn").gameObject);
			run.RunFrames(3);
			FullScreenPop offer = Find<FullScreenPop>();
			Assert.True(offer.gameObject.activeSelf);
			Assert.True(Game.PopupControlMgr.NowOpen);

			UICamera.Click(offer.transform.Find("CloseBtn").gameObject);
			run.RunFrames(3);
			Assert.False(offer.gameObject.activeSelf);
			Assert.False(Game.PopupControlMgr.NowOpen);
			Assert.True(Game.PopupControlMgr.IsGoOn());
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void EventsClockReadsTheServerTimeAsAMomentOfTheWeek()
	{
		// Tuesday 02:30:15.
		Game.SetServerTime(MondayOne + (25 * 3600 + 30 * 60 + 15) * 1000L);
		Assert.Equal(95415, Game.ActivityMgr.GetTime(0));
		Assert.Equal(26, Game.ActivityMgr.GetTime(1));
		Assert.Equal(30, Game.ActivityMgr.GetTime(2));
		Assert.Equal(15, Game.ActivityMgr.GetTime(3));
		// Sunday 23:00 is the week's last hour.
		Game.SetServerTime(MondayOne + 166 * 3600 * 1000L);
		Assert.Equal(167, Game.ActivityMgr.GetTime(1));
	}
}

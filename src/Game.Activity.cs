using System;
using System.Collections.Generic;
using net_pb;
using UnityEngine;

/// <summary>
/// The activity part of the hub: the managers of the events, the daily activity, the login and
/// online rewards, the pop-up queue, the wishing turntable and the cross-server war, the events'
/// clock helpers, and the raisers through which they and the handlers of GameProcessMsg tell the
/// activity screens.
/// </summary>
public partial class Game
{
	#region Managers

	public static ActivityMgr ActivityMgr = new ActivityMgr();
	public static ActiveDailyMgr ActiveDailyMgr = new ActiveDailyMgr();
	public static LoginRewardMgr LoginRewardMgr = new LoginRewardMgr();
	public static RewardMgr RewardMgr = new RewardMgr();
	public static PopupControlMgr PopupControlMgr = new PopupControlMgr();
	public static LotteryMgr LotteryMgr = new LotteryMgr();
	public static CrossServerMgr CrossServerMgr = new CrossServerMgr();
	public static TaskMgr TaskMgr = new TaskMgr();

	#endregion

	#region The player

	/// <summary>
	/// Days since the player's server opened (S2C_SERVER_OPEN_DAYS); the events pick their ranges
	/// by it.
	/// </summary>
	public int GameStartDays = 0;

	#endregion

	#region Events the activity screens listen to

	public event Action OnS2CCrossWorldEve;
	public event Action OnS2CCrossWorldActivityUpdateEve;
	public event Action<S2CCommonRanking> OnS2CCrossServerRankEve;
	public event Action<S2CCommonRanking> OnS2CCrossServerRankShowEve;
	public event Action<S2CNewWishInfo> WishingRespEvt;
	public event Action<S2CNewWishInfo> WishBoxRespEvt;

	#endregion

	#region Time

	private static readonly DateTime ServerTimeStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	/// <summary>
	/// Day of the year (1 to 366) of a server time in milliseconds, on the server's clock (UTC).
	/// </summary>
	public static int FormationDayOfYear(long time)
	{
		return ServerTimeStart.AddMilliseconds(time).DayOfYear;
	}

	/// <summary>
	/// Weekday of the first day of that time's year, Monday 1 to Sunday 7.
	/// </summary>
	public static int GetFirstDayOfWeek(long time)
	{
		DateTime firstDay = new DateTime(ServerTimeStart.AddMilliseconds(time).Year, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		int day = (int)firstDay.DayOfWeek;
		if (day == 0)
		{
			day = 7;
		}
		return day;
	}

	/// <summary>
	/// Asks the server's time before the activity list opens: the answer (S2C 102) sets the clock
	/// and raises ActivityServerTimes.
	/// </summary>
	public void GetActivityServerTime_bw()
	{
		GameSendMsg.C2SActivityGetServerTime(GetServerTimeSeconds());
	}

	public static void OnS2CGameStartDays()
	{
		if (Instance.OnS2CGameStartDaysEvt != null)
		{
			Instance.OnS2CGameStartDaysEvt();
		}
	}

	#endregion

	#region Tabs

	/// <summary>
	/// Shows a tab button chosen (state 0) or not (1) and gives it the width of that state.
	/// </summary>
	public void ChangeRadioButton(int state, GameObject button, int width)
	{
		if (button == null)
		{
			return;
		}
		UIRadioButton radio = button.GetComponent<UIRadioButton>();
		if (radio != null)
		{
			radio.Set(state == 0);
		}
		UIWidget widget = button.GetComponent<UIWidget>();
		if (widget != null)
		{
			widget.width = width;
		}
	}

	#endregion

	#region Events

	public static void S2CEventInfo(S2CEventInfo info)
	{
		if (Instance.EventInfo != null)
		{
			Instance.EventInfo(info);
		}
	}

	public static void S2CEventRecord(S2CEventRecords info)
	{
		if (Instance.EventRecord != null)
		{
			Instance.EventRecord(info);
		}
	}

	public static void S2CEventRank(S2CEventRanking info)
	{
		if (Instance.S2CEventRankHandle != null)
		{
			Instance.S2CEventRankHandle(info);
		}
	}

	public static void S2CEventRewards(S2CEventRewards info)
	{
		if (Instance.S2CEventRewardsHandle != null)
		{
			Instance.S2CEventRewardsHandle(info);
		}
	}

	#endregion

	#region Daily activity

	public static void S2CActiveDailyScore()
	{
		if (Instance.ActiveDailyScoreEve != null)
		{
			Instance.ActiveDailyScoreEve();
		}
	}

	public static void S2CActiveDailyBox()
	{
		if (Instance.ActiveDailyBoxEve != null)
		{
			Instance.ActiveDailyBoxEve();
		}
	}

	#endregion

	#region Login and online rewards

	/// <summary>
	/// The login reward state changed (new info, or a countdown ran out): the button and the panel
	/// redraw.
	/// </summary>
	public static void S2CLoginReward()
	{
		if (Instance.LoginRewardResp != null)
		{
			Instance.LoginRewardResp();
		}
	}

	/// <summary>
	/// The server granted the claimed day's reward: the claimed day becomes the last one (the tile
	/// recorded it when the claim was sent), the reward is shown flying in, and the login reward
	/// screens redraw.
	/// </summary>
	public static void S2CGetLoginRewardResp(PBReward reward)
	{
		LittleLoading.Close();
		List<int> claimed = LoginRewardMgr.GetRewardList;
		for (int i = 0; i < claimed.Count; i++)
		{
			if (claimed[i] > LoginRewardMgr.LastRewardDay)
			{
				LoginRewardMgr.LastRewardDay = claimed[i];
			}
		}
		List<PBReward> rewards = new List<PBReward>();
		rewards.Add(reward);
		Singleton<GetResAndGoosMgr>.Instance.ItemUpDate(rewards);
		S2CLoginReward();
	}

	public static void S2COnlineRewardInfo(S2COnlineRewardInfo info)
	{
		if (Instance.OnlineRewardInfo != null)
		{
			Instance.OnlineRewardInfo(info);
		}
	}

	public static void S2COnlineRewardDeliverResp(PBRewardList info)
	{
		LittleLoading.Close();
		if (Instance.OnlineRewardDeliverResp != null)
		{
			Instance.OnlineRewardDeliverResp(info);
		}
	}

	#endregion

	#region Wishing well

	/// <summary>
	/// The answer to a wish (the prize drawn and the wishes left).
	/// </summary>
	public static void S2CWishingResp(S2CNewWishInfo info)
	{
		if (Instance.WishingRespEvt != null)
		{
			Instance.WishingRespEvt(info);
		}
	}

	/// <summary>
	/// The answer to opening a wishing chest (its items and the keys left).
	/// </summary>
	public static void S2CWishBoxResp(S2CNewWishInfo info)
	{
		if (Instance.WishBoxRespEvt != null)
		{
			Instance.WishBoxRespEvt(info);
		}
	}

	#endregion

	#region Cross-server war

	/// <summary>
	/// The player moved between the home world and the cross-server world.
	/// </summary>
	public static void S2CCrossWorld()
	{
		if (Instance.OnS2CCrossWorldEve != null)
		{
			Instance.OnS2CCrossWorldEve();
		}
	}

	/// <summary>
	/// CrossServerMgr worked out the war's phase and countdown again.
	/// </summary>
	public static void S2CCrossActivityUpdateWorld()
	{
		if (Instance.OnS2CCrossWorldActivityUpdateEve != null)
		{
			Instance.OnS2CCrossWorldActivityUpdateEve();
		}
	}

	/// <summary>
	/// A page of a zone's ranking (C2SUniverseRank).
	/// </summary>
	public static void S2CCrossServerRank(S2CCommonRanking info)
	{
		if (Instance.OnS2CCrossServerRankEve != null)
		{
			Instance.OnS2CCrossServerRankEve(info);
		}
	}

	/// <summary>
	/// The wars of a zone in the past (C2SUniverseRankRecord).
	/// </summary>
	public static void S2CCrossServerRankRecord(S2CUniverseWarRankingRecords info)
	{
		if (Instance.OnS2CCrossServerRankRecordEve != null)
		{
			Instance.OnS2CCrossServerRankRecordEve(info);
		}
	}

	/// <summary>
	/// The top of one past war (C2SUniverseRankTop).
	/// </summary>
	public static void S2CCrossServerRankDetail(S2CUniverseWarRankingTop info)
	{
		if (Instance.OnS2CCrossServerRankDetailEve != null)
		{
			Instance.OnS2CCrossServerRankDetailEve(info);
		}
	}

	/// <summary>
	/// The head of a zone's ranking and the player's place (C2SUniverseRankShow).
	/// </summary>
	public static void S2CCrossServerRankShow(S2CCommonRanking info)
	{
		if (Instance.OnS2CCrossServerRankShowEve != null)
		{
			Instance.OnS2CCrossServerRankShowEve(info);
		}
	}

	#endregion
}

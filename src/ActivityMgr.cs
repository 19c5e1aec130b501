using System;
using System.Collections.Generic;
using net_pb;

/// <summary>
/// The events' clock and the server's event answers. The schedules (Event, WorldBoss,
/// MeleeWorldOpen) give hours into the week, so GetTime reads the server time as a moment of the
/// week: the week starts on Monday 00:00 (UTC, the server's clock), hour 0 to 167. The event
/// answers (info, ranking, records, rewards) are passed on to the open screens.
/// </summary>
public class ActivityMgr
{
	private static readonly DateTime UnixStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	/// <summary>
	/// Points of the alliance members in the running alliance event, by role id.
	/// </summary>
	public Dictionary<long, long> MemberPoints = new Dictionary<long, long>();

	/// <summary>
	/// Starts a new session: the points of the last one are dropped.
	/// </summary>
	public void InitActivityMgr()
	{
		MemberPoints.Clear();
	}

	/// <summary>
	/// The server time (milliseconds) as a moment of the week.
	/// </summary>
	private DateTime ServerTime()
	{
		return UnixStart.AddMilliseconds(Game.GetServerTimeSeconds());
	}

	/// <summary>
	/// Seconds since Monday 00:00, Monday 0 to Sunday 6.
	/// </summary>
	private int WeekSeconds()
	{
		DateTime now = ServerTime();
		int day = ((int)now.DayOfWeek + 6) % 7;
		return day * 86400 + now.Hour * 3600 + now.Minute * 60 + now.Second;
	}

	/// <summary>
	/// type 0: seconds into the week; 1: hour of the week (0 to 167); 2: minute of the hour;
	/// 3: second of the minute. Example: Tuesday 02:30:15 gives 95415, 26, 30, 15.
	/// </summary>
	public int GetTime(int type)
	{
		int seconds = WeekSeconds();
		switch (type)
		{
			case 1:
				return seconds / 3600;
			case 2:
				return seconds % 3600 / 60;
			case 3:
				return seconds % 60;
			default:
				return seconds;
		}
	}

	/// <summary>
	/// Hours into the week with their fraction: Tuesday 02:30:00 gives 26.5.
	/// </summary>
	public float GetThisTime()
	{
		return WeekSeconds() / 3600f;
	}

	public void EventInfo(S2CEventInfo info)
	{
		Game.S2CEventInfo(info);
	}

	public void EventMemberPoint(PBLongIntMap info)
	{
		MemberPoints.Clear();
		foreach (PBLongIntKeyValue point in info.entry)
		{
			MemberPoints[point.key] = point.value;
		}
	}

	public void EventRecord(S2CEventRecords info)
	{
		Game.S2CEventRecord(info);
	}

	public void S2CEventRank(S2CEventRanking info)
	{
		Game.S2CEventRank(info);
	}

	public void S2CEventRewards(S2CEventRewards info)
	{
		Game.S2CEventRewards(info);
	}
}

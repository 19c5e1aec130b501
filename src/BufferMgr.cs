using System.Collections.Generic;
using net_pb;

/// <summary>
/// The player's time-limited boosts (limit boosts, e.g. the city shield or an item's production
/// boost): each by id with the server time (seconds) it ends at and the value it adds to its
/// boost; an end time of 0 means it is off.
/// </summary>
public class BufferMgr
{
	/// <summary>
	/// The limit boost that shields the player's city from attacks and scouts.
	/// </summary>
	public const int ProtectBufferId = 1;

	public Dictionary<int, PBBoostsLimitCount> Buffers = new Dictionary<int, PBBoostsLimitCount>();

	public void Init(List<PBBoostsLimitCount> limits)
	{
		Buffers.Clear();
		foreach (PBBoostsLimitCount limit in limits)
		{
			UpdateBuffer(limit);
		}
	}

	public void UpdateBuffer(PBBoostsLimitCount limit)
	{
		Buffers[limit.id] = limit;
	}

	/// <summary>
	/// Seconds left on a limit boost; 0 when it is off.
	/// </summary>
	public int GetBufferTime(int id)
	{
		PBBoostsLimitCount limit;
		if (!Buffers.TryGetValue(id, out limit))
		{
			return 0;
		}
		int left = limit.end_time - (int)(Game.GetServerTimeSeconds() / 1000);
		return left > 0 ? left : 0;
	}

	public bool IsMyCityInProtect()
	{
		return GetBufferTime(ProtectBufferId) > 0;
	}

	/// <summary>
	/// What the player's running limit boosts add to a boost.
	/// </summary>
	public static int GetSumValueByID(int boostId)
	{
		if (Game.BufferMgr.GetBufferTime(boostId) <= 0)
		{
			return 0;
		}
		return Game.BufferMgr.Buffers[boostId].value;
	}
}

using System.Collections.Generic;
using net_pb;

/// <summary>
/// The player's own marches by march id, and the watch-tower hints (marches and scouts coming at
/// the player, tracked players) the radar shows.
/// </summary>
public class MyMarchListMgr
{
	public Dictionary<int, PBMarchInfo> MyBattleMarchInfoList = new Dictionary<int, PBMarchInfo>();

	public List<S2CWatchInfo> WatchTowerInfoList = new List<S2CWatchInfo>();

	public void Init(List<PBMarchInfo> marches)
	{
		MyBattleMarchInfoList.Clear();
		foreach (PBMarchInfo march in marches)
		{
			if (march.state != 100)
			{
				MyBattleMarchInfoList[march.marchId] = march;
			}
		}
	}

	/// <summary>
	/// A march changed; one back home (state 100) leaves the list.
	/// </summary>
	public void UpdateMyBattleMarchInfo(PBMarchInfo march)
	{
		if (march.state == 100)
		{
			MyBattleMarchInfoList.Remove(march.marchId);
			return;
		}
		MyBattleMarchInfoList[march.marchId] = march;
	}

	public PBMarchInfo GetMarchByID(int marchId)
	{
		PBMarchInfo march;
		MyBattleMarchInfoList.TryGetValue(marchId, out march);
		return march;
	}

	/// <summary>
	/// The first march of a march type; null when none is out.
	/// </summary>
	public PBMarchInfo GetBattleMarchByMarchType(int marchType)
	{
		foreach (PBMarchInfo march in MyBattleMarchInfoList.Values)
		{
			if (march.marchType == marchType)
			{
				return march;
			}
		}
		return null;
	}

	/// <summary>
	/// Ships of one kind out on marches.
	/// </summary>
	public int GetMarchShipNumById(int shipId)
	{
		int count = 0;
		foreach (PBMarchInfo march in MyBattleMarchInfoList.Values)
		{
			foreach (PBIntKeyValue ship in march.troop)
			{
				if (ship.key == shipId)
				{
					count += ship.value;
				}
			}
		}
		return count;
	}

	/// <summary>
	/// A hint arrived or changed: the one with the same id is replaced.
	/// </summary>
	public void UpdateWatchTowerInfoList(S2CWatchInfo info)
	{
		for (int i = 0; i < WatchTowerInfoList.Count; i++)
		{
			if (WatchTowerInfoList[i].id == info.id)
			{
				WatchTowerInfoList[i] = info;
				return;
			}
		}
		WatchTowerInfoList.Add(info);
	}

	public void OnWatchTowerInfoRemove(int id)
	{
		for (int i = 0; i < WatchTowerInfoList.Count; i++)
		{
			if (WatchTowerInfoList[i].id == id)
			{
				S2CWatchInfo removed = WatchTowerInfoList[i];
				WatchTowerInfoList.RemoveAt(i);
				Game.S2CWatchTowerInfoRemove(removed);
				Game.OnWathTowerInfoTriggerSt();
				return;
			}
		}
	}
}

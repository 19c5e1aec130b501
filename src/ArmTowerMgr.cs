using System.Collections.Generic;
using net_pb;

/// <summary>
/// The arm tower (building 35): its energy, as the server last counted it, and the PVE rallies the
/// tower's attacks gather.
/// </summary>
public class ArmTowerMgr
{
	private int _CurEnergy;
	private int _MaxEnergy;
	/// <summary>
	/// Server time of the last energy refresh, as the server sends it.
	/// </summary>
	public long LastRefreshTime;

	private List<PBMarchInfo> _PveRallyList = new List<PBMarchInfo>();
	public List<PBMarchInfo> PveRallyList
	{
		get { return _PveRallyList; }
	}

	public int GetEnergy()
	{
		return _CurEnergy;
	}

	public int GetAllEnergy()
	{
		return _MaxEnergy;
	}

	/// <summary>
	/// The login snapshot (PBRoleInfo's pve_tower fields).
	/// </summary>
	public void RefreshTowerEnergy(int cur, int max, long lastRefreshTime)
	{
		_CurEnergy = cur;
		_MaxEnergy = max;
		LastRefreshTime = lastRefreshTime;
		Game.UpdateArmTower();
	}

	public void RefreshTowerEnergy(S2CRefreshPveTower info)
	{
		RefreshTowerEnergy(info.cur_energy, info.max_energy, info.last_refresh_time);
	}

	public void IntiPVERallyList(S2CMarches marches)
	{
		_PveRallyList.Clear();
		_PveRallyList.AddRange(marches.marches);
		Game.UpdateArmTower();
	}

	/// <summary>
	/// One rally changed: it replaces the entry with its march id, or is added. A rally whose march
	/// is back home (state 6) leaves the list.
	/// </summary>
	public void UpdatePveRally(PBMarchInfo march)
	{
		for (int i = 0; i < _PveRallyList.Count; i++)
		{
			if (_PveRallyList[i].marchId == march.marchId)
			{
				_PveRallyList.RemoveAt(i);
				break;
			}
		}
		if (march.state != 6)
		{
			_PveRallyList.Add(march);
		}
		Game.UpdateArmTower();
	}
}

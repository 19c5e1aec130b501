using System.Collections.Generic;
using net_pb;

/// <summary>
/// The role's ships at home, by ship id (S2CTroopInfo: id and count), and the ship weapon fragments
/// the shipyards need; the troop handlers store the server's lists here.
/// </summary>
public class BarrackMgr
{
	private List<S2CTroopInfo> _BarrackInfo = new List<S2CTroopInfo>();
	public List<S2CTroopInfo> BarrackInfo
	{
		get { return _BarrackInfo; }
	}

	/// <summary>
	/// key: fragment item id, value: count held.
	/// </summary>
	private Dictionary<int, int> _ShipWeaponPatchList = new Dictionary<int, int>();
	public Dictionary<int, int> ShipWeaponPatchList
	{
		get { return _ShipWeaponPatchList; }
	}

	/// <summary>
	/// The number of ships the server counts for the role, wherever they are (S2C_TROOP_REALCOUNT).
	/// </summary>
	public int RealCount;

	public void InitBarrackInfo(List<S2CTroopInfo> troops)
	{
		_BarrackInfo.Clear();
		_BarrackInfo.AddRange(troops);
	}

	/// <summary>
	/// The whole list again: it replaces the stored one.
	/// </summary>
	public void UpdateBarrackAll(S2CTroop troop)
	{
		InitBarrackInfo(troop.troops);
	}

	/// <summary>
	/// Several ship counts at once (the six ranks of a build); each replaces its entry.
	/// </summary>
	public void UpdateBarrack6(S2CTroop troop)
	{
		foreach (S2CTroopInfo info in troop.troops)
		{
			SetTroop(info);
		}
	}

	/// <summary>
	/// One ship count, after a build finished: stored, then the aprons are told a ship was made.
	/// </summary>
	public void BarrackTroopUpdate(S2CTroopInfo info)
	{
		SetTroop(info);
		Game.S2CBarracksTroopAdd(info);
	}

	/// <summary>
	/// A built ship waits at its apron to be collected (the daily free delivery ship too).
	/// </summary>
	public void DeliverShip(S2CTroopInfo info)
	{
		Game.S2CDeliverShip(info);
	}

	public void BarrackRealCount(PBInt count)
	{
		RealCount = count.value;
	}

	public int GetTroopCount(int shipId)
	{
		foreach (S2CTroopInfo info in _BarrackInfo)
		{
			if (info.id == shipId)
			{
				return info.count;
			}
		}
		return 0;
	}

	private void SetTroop(S2CTroopInfo info)
	{
		for (int i = 0; i < _BarrackInfo.Count; i++)
		{
			if (_BarrackInfo[i].id == info.id)
			{
				_BarrackInfo[i] = info;
				return;
			}
		}
		_BarrackInfo.Add(info);
	}

	/// <summary>
	/// An item changed: when it is a fragment that a ship weapon unlock asks for (its Necessary3ID),
	/// its count is kept here and the weapon screens are told.
	/// </summary>
	public void WeaponDebrisUpdate(S2CItemUpdate item)
	{
		if (!IsWeaponDebris(item.item_id))
		{
			return;
		}
		if (item.num > 0)
		{
			_ShipWeaponPatchList[item.item_id] = item.num;
		}
		else
		{
			_ShipWeaponPatchList.Remove(item.item_id);
		}
		Game.S2CWeaponDebris();
	}

	public static bool IsWeaponDebris(int itemId)
	{
		ExlData weapons = ExlDataMgr.ShipWeapon;
		if (weapons == null)
		{
			return false;
		}
		for (int i = 0; i < weapons.GetRowCount(); i++)
		{
			ExlRow weapon = weapons.GetRowByIndex(i);
			ExlRow unlock = ExlDataMgr.Unlock.GetRowById((int)weapon.GetRowField(ExlField_ShipWeapon.WeaponUnlockId));
			if (unlock != null && int.Parse(unlock.GetRowField(ExlField_Unlock.Necessary3ID).ToString()) == itemId)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// How many of an item the role holds, from its bag.
	/// </summary>
	public int ItemOwnCount(int itemId)
	{
		return Game.ItemsMgr.ItemOwnCount(itemId);
	}

	/// <summary>
	/// Ships collected at an apron sail out along the harbour path of their class (1 BB, 2 CC,
	/// 3 DD).
	/// </summary>
	public void PlayShipAnim(int shipType)
	{
		if (CityOutSortMgr.Instance == null)
		{
			return;
		}
		ShipWalkControl walk = null;
		if (shipType == (int)SHIP_TYPE.MOTHERSHIP)
		{
			walk = CityOutSortMgr.Instance.BBShipWalkControl;
		}
		else if (shipType == (int)SHIP_TYPE.MISSILE)
		{
			walk = CityOutSortMgr.Instance.CCShipWalkControl;
		}
		else if (shipType == (int)SHIP_TYPE.WARSHIP)
		{
			walk = CityOutSortMgr.Instance.DDShipWalkControl;
		}
		if (walk != null)
		{
			walk.PlayWalk();
		}
	}
}

using System.Collections.Generic;
using net_pb;

/// <summary>
/// The aircraft factory's stock: the planes the player owns (items carrying a PBPlaneInfo), the
/// plane materials (items with a Material row) and the plane chips (items with a PlaneMake row).
/// Planes come with S2C_BATTLE_PLANE_ADD/UPDATE/DELETE, materials and chips with S2CItemUpdate; the
/// factory screens read the lists and the counts here and ask whether anything can be made,
/// upgraded or raised in quality.
/// </summary>
public class AirPlaneMgr
{
	private List<PBItem> _AirItemList = new List<PBItem>();
	private List<PBItem> _AirMaterialList = new List<PBItem>();
	private List<PBItem> _AirChipList = new List<PBItem>();

	public List<PBItem> AirItemList
	{
		get { return _AirItemList; }
	}

	/// <summary>
	/// Sorts the bag of the login into planes, materials and chips; other items are left to ItemMgr.
	/// </summary>
	public void InitAirItem(PBAllBags bags)
	{
		_AirItemList.Clear();
		_AirMaterialList.Clear();
		_AirChipList.Clear();
		if (bags == null)
		{
			return;
		}
		foreach (PBItem item in bags.items)
		{
			if (item.plane != null)
			{
				_AirItemList.Add(item);
			}
			else if (item.num > 0 && IsAirMaterial(item.item_id))
			{
				_AirMaterialList.Add(item);
			}
			else if (item.num > 0 && IsAirChip(item.item_id))
			{
				_AirChipList.Add(item);
			}
		}
	}

	#region planes

	/// <summary>
	/// A plane made, received or remade. An item already held with that id is replaced.
	/// </summary>
	public void AirItemAdd(PBItem item)
	{
		int index = IndexOf(_AirItemList, item.item_id);
		if (index >= 0)
		{
			_AirItemList[index] = item;
		}
		else
		{
			_AirItemList.Add(item);
		}
		Game.S2CAirItemAdd(item);
	}

	/// <summary>
	/// A plane levelled up or raised in quality: the stored one is replaced and the open plane
	/// windows redraw from it (they listen to the same event as for an added plane).
	/// </summary>
	public void AirItemChanged(PBItem item)
	{
		AirItemAdd(item);
	}

	/// <summary>
	/// A plane resolved or remade away.
	/// </summary>
	public void AirItemDelete(int itemId)
	{
		int index = IndexOf(_AirItemList, itemId);
		if (index >= 0)
		{
			_AirItemList.RemoveAt(index);
		}
		Game.S2CAirItemDelete(itemId);
	}

	/// <summary>
	/// The owned plane with this produce id, or null.
	/// </summary>
	public PBItem GetAirItemByProduceId(int produceId)
	{
		foreach (PBItem item in _AirItemList)
		{
			if (item.plane != null && item.plane.produce_id == produceId)
			{
				return item;
			}
		}
		return null;
	}

	/// <summary>
	/// True when a plane of the kind this chip makes (same PlaneType as its MakePlaneID) is owned
	/// already, whatever its quality.
	/// </summary>
	public bool IsExistPlane(PBItem chip)
	{
		if (chip == null)
		{
			return false;
		}
		ExlRow makeRow = ExlDataMgr.AirPlane.GetRowById(ExlField_AirPlaneMake.GetMakePlaneID(chip.item_id));
		if (makeRow == null)
		{
			return false;
		}
		int planeType = (int)makeRow.GetRowField(ExlField_AirPlane.PlaneType);
		foreach (PBItem item in _AirItemList)
		{
			if (item.plane == null)
			{
				continue;
			}
			ExlRow row = ExlDataMgr.AirPlane.GetRowById(item.plane.plane_id);
			if (row != null && (int)row.GetRowField(ExlField_AirPlane.PlaneType) == planeType)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Some chip can make a plane the player does not have yet.
	/// </summary>
	public bool IfCanMakeAir()
	{
		foreach (PBItem chip in _AirChipList)
		{
			if (AirChipMakeUI.CanMakeAir(chip) && !IsExistPlane(chip))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Some plane can be raised one quality now (containRes: uranium counted too).
	/// </summary>
	public bool IfCanQualityAir(bool containRes)
	{
		foreach (PBItem item in _AirItemList)
		{
			if (item.plane != null && AirQuality.CanQualityUp(item, containRes))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Some plane can be levelled up with the materials and uranium held.
	/// </summary>
	public bool IfCanUpAir()
	{
		foreach (PBItem item in _AirItemList)
		{
			if (item.plane != null && AirUpgrade.CanUpgraade(item, true))
			{
				return true;
			}
		}
		return false;
	}

	#endregion

	#region materials and chips

	public static bool IsAirMaterial(int itemId)
	{
		return ExlDataMgr.Material.GetRowById(itemId) != null;
	}

	public static bool IsAirChip(int itemId)
	{
		return ExlDataMgr.AirPlaneMake.GetRowById(itemId) != null;
	}

	/// <summary>
	/// The item update of S2CItemUpdate, kept when the item is a plane material.
	/// </summary>
	public void UpdateAirMaterialItem(int type, int itemId, int num, int destroyTime)
	{
		if (IsAirMaterial(itemId))
		{
			UpdateStack(_AirMaterialList, itemId, num, destroyTime);
		}
	}

	/// <summary>
	/// The item update of S2CItemUpdate, kept when the item is a plane chip.
	/// </summary>
	public void UpdateAirChipItem(int type, int itemId, int num, int destroyTime)
	{
		if (IsAirChip(itemId))
		{
			UpdateStack(_AirChipList, itemId, num, destroyTime);
		}
	}

	/// <summary>
	/// A count of 0 or less removes the stack.
	/// </summary>
	private static void UpdateStack(List<PBItem> list, int itemId, int num, int destroyTime)
	{
		int index = IndexOf(list, itemId);
		if (num <= 0)
		{
			if (index >= 0)
			{
				list.RemoveAt(index);
			}
			return;
		}
		if (index >= 0)
		{
			list[index].num = num;
			list[index].destroy_time = destroyTime;
			return;
		}
		PBItem item = new PBItem();
		item.item_id = itemId;
		item.num = num;
		item.destroy_time = destroyTime;
		list.Add(item);
	}

	public int GetAirMaterialNum(int materialId)
	{
		int index = IndexOf(_AirMaterialList, materialId);
		return index >= 0 ? _AirMaterialList[index].num : 0;
	}

	#endregion

	/// <summary>
	/// A copy of the planes, materials or chips list, in the order sortType asks for.
	/// </summary>
	public List<PBItem> ShowAirByType(int type, int sortType)
	{
		List<PBItem> list;
		if (type == (int)AirMengType.Material)
		{
			list = new List<PBItem>(_AirMaterialList);
		}
		else if (type == (int)AirMengType.Chip)
		{
			list = new List<PBItem>(_AirChipList);
		}
		else
		{
			list = new List<PBItem>(_AirItemList);
		}
		if (sortType == (int)AirPlaneSortType.Quality)
		{
			list.Sort(CompareQuality);
		}
		else if (sortType == (int)AirPlaneSortType.Level)
		{
			list.Sort(CompareLevel);
		}
		return list;
	}

	/// <summary>
	/// Highest quality first; planes by their PlaneData quality, other items by their Item quality.
	/// </summary>
	private static int CompareQuality(PBItem a, PBItem b)
	{
		int qa = GetQuality(a);
		int qb = GetQuality(b);
		if (qa != qb)
		{
			return qb.CompareTo(qa);
		}
		return a.item_id.CompareTo(b.item_id);
	}

	private static int CompareLevel(PBItem a, PBItem b)
	{
		int la = a.plane != null ? a.plane.level : 0;
		int lb = b.plane != null ? b.plane.level : 0;
		if (la != lb)
		{
			return lb.CompareTo(la);
		}
		return CompareQuality(a, b);
	}

	private static int GetQuality(PBItem item)
	{
		if (item.plane != null)
		{
			return ExlField_AirPlane.GetPlaneQuality(item.plane.plane_id);
		}
		return ExlField_Item.GetItemQua(item.item_id);
	}

	private static int IndexOf(List<PBItem> list, int itemId)
	{
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].item_id == itemId)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Frame of a plane, chip or material icon by quality (1 white .. 5 gold).
	/// </summary>
	public string ShowQualBackgroundSpr(int quality)
	{
		switch (quality)
		{
			case 2:
				return "FJ-tongyong_lv";
			case 3:
				return "FJ-tongyong_lan";
			case 4:
				return "FJ-tongyong_zi";
			case 5:
				return "FJ-tongyong_jin";
			default:
				return "FJ-tongyong_bai";
		}
	}

	/// <summary>
	/// Corner mark over the icon by quality (1 white .. 5 gold).
	/// </summary>
	public string ShowQualForegroundSpr(int quality)
	{
		switch (quality)
		{
			case 2:
				return "FJ-lvsejiao_01";
			case 3:
				return "FJ-lansejiao_01";
			case 4:
				return "FJ-zisejiao_01";
			case 5:
				return "FJ-jinsejiao_01";
			default:
				return "FJ-baisejiao_01";
		}
	}
}

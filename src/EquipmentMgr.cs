using System.Collections.Generic;
using net_pb;

/// <summary>
/// The player's equipment as the server sends it (S2C_EQUIP_ADD/UPDATE/DELETE, put on, put off,
/// panel switch, opened grids), and the forge's hand-over: the screen that picks a recipe leaves
/// its id, row and icon here for the forge screen (EquipmentComBinUI), which takes and clears them,
/// and the forge keeps the ids of the recipe materials it shows here.
/// </summary>
public class EquipmentMgr
{
	private List<PBItem> _EquipmentList = new List<PBItem>();
	/// <summary>
	/// Equipment slot -> item id of the equipment worn there.
	/// </summary>
	private Dictionary<int, int> _PutOnList = new Dictionary<int, int>();
	private List<int> _OpenGridList = new List<int>();

	#region forge hand-over

	/// <summary>
	/// Recipe (EquipmentMake id) picked for the forge; 0 when none is waiting.
	/// </summary>
	public int EquipInfoID = 0;
	public ExlRow LineRow = null;
	public string IconRes = null;
	/// <summary>
	/// Level of the equipment being forged, from the forge queue.
	/// </summary>
	public int EquipLevel = 0;
	/// <summary>
	/// Item ids of the four recipe materials the forge shows, slot 2 to slot 5.
	/// </summary>
	public int _EquipMaterialID2 = 0;
	public int _EquipMaterialID3 = 0;
	public int _EquipMaterialID4 = 0;
	public int _EquipMaterialID5 = 0;
	public int _MaterialQualityId = 0;

	#endregion

	/// <summary>
	/// Item id of the last equipment the server deleted.
	/// </summary>
	public int DeEquipID = 0;
	/// <summary>
	/// The equipment panel (set of worn slots) in use.
	/// </summary>
	public int EquipPanel = 0;

	public List<PBItem> EquipmentList
	{
		get { return _EquipmentList; }
	}

	/// <summary>
	/// The materials held for forging: the items of the bag that have a Material row.
	/// </summary>
	public List<PBItem> EquipmentMakingList
	{
		get
		{
			List<PBItem> list = new List<PBItem>();
			foreach (PBItem item in Game.ItemsMgr.ItemAllList)
			{
				if (item.num > 0 && ExlDataMgr.Material.GetRowById(item.item_id) != null)
				{
					list.Add(item);
				}
			}
			return list;
		}
	}

	public void EquipmentAdd(PBItem equip)
	{
		int index = IndexOf(equip.item_id);
		if (index >= 0)
		{
			_EquipmentList[index] = equip;
		}
		else
		{
			_EquipmentList.Add(equip);
		}
		Game.S2CEquipmentAdd(equip);
	}

	public void EquipmentUpdate(PBItem equip)
	{
		int index = IndexOf(equip.item_id);
		if (index >= 0)
		{
			_EquipmentList[index] = equip;
		}
		else
		{
			_EquipmentList.Add(equip);
		}
		Game.S2CEquipmentUpdate(equip);
	}

	/// <summary>
	/// The equipment leaves the list and any slot it was worn in.
	/// </summary>
	public void EquipmentDelete(int equipId)
	{
		int index = IndexOf(equipId);
		if (index >= 0)
		{
			_EquipmentList.RemoveAt(index);
		}
		List<int> slots = new List<int>();
		foreach (KeyValuePair<int, int> kv in _PutOnList)
		{
			if (kv.Value == equipId)
			{
				slots.Add(kv.Key);
			}
		}
		foreach (int slot in slots)
		{
			_PutOnList.Remove(slot);
		}
		Game.S2CEquipmentDelete(equipId);
	}

	/// <summary>
	/// putOn 1 wears the equipment (value, item id) in the slot (key); 0 takes it off.
	/// </summary>
	public void EquipmentChange(int putOn, int slot, int equipId)
	{
		if (putOn == 1)
		{
			_PutOnList[slot] = equipId;
		}
		else
		{
			_PutOnList.Remove(slot);
		}
		int index = IndexOf(equipId);
		if (index >= 0)
		{
			Game.S2CEquipmentUpdate(_EquipmentList[index]);
		}
	}

	public void EquipmentSwitch(int panel)
	{
		EquipPanel = panel;
	}

	public void OpenLockEquip(List<int> ids)
	{
		foreach (int id in ids)
		{
			if (!_OpenGridList.Contains(id))
			{
				_OpenGridList.Add(id);
			}
		}
	}

	/// <summary>
	/// True when every material of the equipment's recipe (EquipmentMake, the ids in columns 5, 7,
	/// 9 and 11) is held at a level at least that of the quality asked.
	/// </summary>
	public bool IsContentMaterial(int equipId, int quality)
	{
		ExlRow line = ExlDataMgr.EquipmentMake.GetRowById(equipId);
		if (line == null)
		{
			return false;
		}
		List<PBItem> held = EquipmentMakingList;
		for (int i = 5; i < 12; i += 2)
		{
			int materialId = int.Parse(line.GetRowField(i).ToString());
			ExlRow material = ExlDataMgr.Material.GetRowById(materialId);
			if (material == null)
			{
				continue;
			}
			if (!HaveMaterial(held, material, quality))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// A held material of the same kind (MaterialID) and of a level not below the quality asked
	/// (or not below the recipe's own level when quality is 0) counts.
	/// </summary>
	private static bool HaveMaterial(List<PBItem> held, ExlRow material, int quality)
	{
		string kind = material.GetRowField(ExlField_EquipMaterial.MaterialID).ToString();
		int level = quality > 0 ? quality : int.Parse(material.GetRowField(ExlField_EquipMaterial.MaterialLevel).ToString());
		foreach (PBItem item in held)
		{
			ExlRow row = ExlDataMgr.Material.GetRowById(item.item_id);
			if (row == null)
			{
				continue;
			}
			if (row.GetRowField(ExlField_EquipMaterial.MaterialID).ToString() == kind
				&& int.Parse(row.GetRowField(ExlField_EquipMaterial.MaterialLevel).ToString()) >= level)
			{
				return true;
			}
		}
		return false;
	}

	private int IndexOf(int itemId)
	{
		for (int i = 0; i < _EquipmentList.Count; i++)
		{
			if (_EquipmentList[i].item_id == itemId)
			{
				return i;
			}
		}
		return -1;
	}
}

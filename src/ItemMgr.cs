/*
 * Mirrors the player's bag: ItemAllList holds every item ordered by rank from the item table, and
 * six group lists are rebuilt from it by InitItemGroup using each item's ItemGroup column.
 * ItemUpdate applies one server change, editing, removing or inserting an entry, then rebuilds the
 * groups and notifies Game. C2S_OPEN_ITEM_GROUP works on the group chosen by TagIndex, clearing
 * is_new flags and telling the server once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using net_pb;

public class UpdataItem
{
    public int ItemID;
    public int addOrdel;
    public UnityEngine.GameObject ItemParent;
    public UnityEngine.GameObject ItemPos;
    public bool TreasureChests;

}

public class ItemMgr
{
    /// <summary>
    /// Selects the group for C2S_OPEN_ITEM_GROUP: 1 to 5 and 10 map to a list; other values select
    /// none.
    /// </summary>
    public int TagIndex;
    #region 字段
    List<PBItem> _ItemAll = new List<PBItem>();
    List<PBItem> _SpecialItem = new List<PBItem>();
    List<PBItem> _ResourcesItem = new List<PBItem>();
    List<PBItem> _SpeedUpItem = new List<PBItem>();
    List<PBItem> _WarItem = new List<PBItem>();
    List<PBItem> _TreasuresItem = new List<PBItem>();
	List<PBItem> _AirMaterialItem = new List<PBItem>();
    #endregion
    PBItem NewItem;
    UpdataItem _updataItem;
    #region 属性
    public List<PBItem> ItemAllList
    {
        get { return _ItemAll; }
        set { _ItemAll = value; }
    }
    /// <summary>
    /// Ids of 0 or below are never reported as held; null entries are skipped.
    /// </summary>
    public bool ContainsItemById(int itemId)
    {
        if (itemId <= 0)
        {
            return false;
        }
        foreach (PBItem item in this.ItemAllList)
        {
            if (item != null && item.item_id == itemId)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Returns num of the first entry with the id, or 0 when none is held.
    /// </summary>
    public int ItemOwnCount(int ItemId)
    {
        foreach (PBItem item in ItemAllList)
        {
            if (item.item_id == ItemId)
            {
                return item.num;
            }
        }
        return 0;
    }
    #endregion
    public void ItemUpdate(S2CItemUpdate itemUpdate)
	{
        bool haveItem = false;
		NewItem = new PBItem();
		NewItem.item_id = itemUpdate.item_id;
		NewItem.num = itemUpdate.num;
        NewItem.destroy_time = itemUpdate.destroy_time;
        NewItem.is_new = itemUpdate.is_new;
        // A held entry is changed by UpdateItems, which also rebuilds the groups and notifies, so
        // the method returns at once.
        foreach (PBItem item in ItemAllList)
        {
            if (item.item_id == NewItem.item_id)
            {
                haveItem = true;
                UpdateItems(item,NewItem);
                return;
            }
        }
        // An id not held yet is inserted whatever its num, even 0.
        if (!haveItem)
        {
            AddItemAllList(NewItem);
            InitItemGroup();
            Game.S2CItemUpdate(NewItem.item_id);
        }
    }
    private void AddItemAllList(PBItem item)
    {
        if (item == null)
        {
            return;
        }

        int rank = ExlField_Item.GetRankById(item.item_id);

        PBItem itemOther = null;

        // The item goes in front of the first entry with a strictly higher rank, so equal ranks
        // keep arrival order: ranks 1, 3, 3, 5 plus a new rank 3 place it at index 3, before the
        // 5; with no higher rank it is appended.
        for (int i = 0; i < ItemAllList.Count; i++)
        {
            itemOther = ItemAllList[i];

            if (itemOther == null)
            {
                continue;
            }

            int otherRank = ExlField_Item.GetRankById(itemOther.item_id);

            if (otherRank > rank)
            {
                ItemAllList.Insert(i, item);
                return;
            }
        }

        ItemAllList.Add(item);
    }

    private void UpdateItems(PBItem itemOne,PBItem newItem)
    {
        // A num of 0 or below removes the held entry; otherwise destroy_time, num and is_new are
        // copied onto it.
        if (NewItem.num <= 0)
        {
            ItemAllList.Remove(itemOne);
        }
        else
        {
            itemOne.destroy_time = newItem.destroy_time;
            itemOne.num = newItem.num;
            itemOne.is_new = newItem.is_new;
        }
        InitItemGroup();
        Game.S2CItemUpdate(NewItem.item_id);
    }
    public void ClearItemAllList()
    {
        if (ItemAllList.Count != 0)
        {
            ItemAllList.Clear();
        }
    } 
    /// <summary>
    /// Appends each bag entry through the rank insert without clearing first or rebuilding groups,
    /// so the group lists stay as they were until InitItemGroup runs; entries that are not PBItem
    /// become null and are skipped.
    /// </summary>
    public void InitItem(PBAllBags allBags)
    {
        PBItem tem = null;
        for (int i = 0; i < allBags.items.Count; i++)
        {
            tem=allBags.items[i] as PBItem;
            AddItemAllList(tem);
        }
    }

    /// <summary>
    /// Clears all six group lists and refills them in ItemAllList order, so each group stays in
    /// rank order; items with no table row, or an ItemGroup outside 1 to 5 and 7, appear only in
    /// ItemAllList.
    /// </summary>
    public void InitItemGroup()
    {
        // 特殊
        if (SpecialItem.Count != 0)
        {
            SpecialItem.Clear();
        }
        // 资源
        if (ResourcesItem.Count != 0)
        {
            ResourcesItem.Clear();
        }
        // 加速
        if (SpeedUpItem.Count != 0)
        {
            SpeedUpItem.Clear();
        }
        // 战争
        if (WarItem.Count != 0)
        {
            WarItem.Clear();
        }
        // 宝箱
        if (TreasuresItem.Count != 0)
        {
            TreasuresItem.Clear();
        }
		//飞艇材料
		if (AirMaterialItem.Count !=0)
		{
			AirMaterialItem.Clear();
			
		}

        foreach (PBItem item in ItemAllList)
        {
            ExlRow row = ExlDataMgr.Item.GetRowById(item.item_id);
            if (row != null)
            {
                int type = (int)row.GetRowField(ExlField_Item.ItemGroup);
                if (type == 1)
                {
                    SpecialItem.Add(item);
                }
                else if (type == 2)
                {
                    ResourcesItem.Add(item);
                }
                else if (type == 3)
                {
                    SpeedUpItem.Add(item);
                }
                else if (type == 4)
                {
                    WarItem.Add(item);
                }
                else if (type == 5)
                {
                    TreasuresItem.Add(item);
                }
				else if (type == 7)
				{
					AirMaterialItem.Add(item);//飞艇材料
				}
            }
        }

        GameDebug.Log("ItemAllList:" + ItemAllList.Count, "MyDebug=");
        GameDebug.Log("SpecialItem:" + SpecialItem.Count, "MyDebug=");
        GameDebug.Log("ResourcesItem:" + ResourcesItem.Count, "MyDebug=");
        GameDebug.Log("SpeedUpItem:" + SpeedUpItem.Count, "MyDebug=");
        GameDebug.Log("WarItem:" + WarItem.Count, "MyDebug=");
        GameDebug.Log("TreasuresItem:" + TreasuresItem.Count, "MyDebug=");
		GameDebug.Log("AirMaterialItem" + AirMaterialItem.Count, "MyDebug=");
    }

    public List<PBItem> SpecialItem
    {
        get { return _SpecialItem; }
        set { _SpecialItem = value; }
    }


    public List<PBItem> ResourcesItem
    {
        get { return _ResourcesItem; }
        set { _ResourcesItem = value; }
    }


    public List<PBItem> SpeedUpItem
    {
        get { return _SpeedUpItem; }
        set { _SpeedUpItem = value; }
    }


    public List<PBItem> WarItem
    {
        get { return _WarItem; }
        set { _WarItem = value; }
    }


    public List<PBItem> TreasuresItem
    {
        get { return _TreasuresItem; }
        set { _TreasuresItem = value; }
    }
	
	public List<PBItem> AirMaterialItem
	{
		get { return _AirMaterialItem; }
		set { _AirMaterialItem= value; }
	}

    public UpdataItem UpdataItem
    {
        get { return _updataItem; }
        set { _updataItem = value; }
    }
    public void C2S_OPEN_ITEM_GROUP()
    {
        List<PBItem> item = null;
        if (Game.ItemsMgr.TagIndex == 1)
        {
            item = Game.ItemsMgr.SpecialItem;
        }
        if (Game.ItemsMgr.TagIndex == 2)
        {
            item = Game.ItemsMgr.ResourcesItem;
        }
        if (Game.ItemsMgr.TagIndex == 3)
        {
            item = Game.ItemsMgr.SpeedUpItem;
        }
        if (Game.ItemsMgr.TagIndex == 4)
        {
            item = Game.ItemsMgr.WarItem;
        }
        if (Game.ItemsMgr.TagIndex == 5)
        {
            item = Game.ItemsMgr.TreasuresItem;
        }
		// TagIndex 10 maps to AirMaterialItem, which InitItemGroup fills from ItemGroup 7.
		if (Game.ItemsMgr.TagIndex == 10)
		{
            item = Game.ItemsMgr.AirMaterialItem;
		}
        bool ifHaveNew = false;
        if (item != null)
        {
            // Each flagged item is cleared and reported to the UI one by one, but the server gets
            // one message and only when at least one flag was set; an unmapped TagIndex leaves
            // item null and sends nothing.
            item.ForEach((item1) =>
            {
                if (item1.is_new)
                {
                    item1.is_new = false;
                    Game.C2CItemUpdate(item1.item_id);
                    ifHaveNew = true;
                }
            });
        }

        if (ifHaveNew)
        {
            GameSendMsg.C2S_OPEN_ITEM_GROUP(Game.ItemsMgr.TagIndex);
        }
    }

    /// <summary>
    /// 是否包含通过宝箱id得到的物品
    /// </summary>
    /// <param name="boxId"></param>
    /// <returns></returns>
    public bool ContainsItemByBoxId(int boxId)
    {
        if (boxId <= 0)
        {
            return false;
        }
        ExlRow box = ExlDataMgr.ItemBox.GetRowById(boxId);
        if (box == null)
        {
            return false;
        }
        // TypeOrID is read as a comma-separated id list; an empty value, "0" or "-1" means the box
        // names no items.
        string names = box.GetRowField(ExlField_ItemBox.TypeOrID).ToString();
        if (string.IsNullOrEmpty(names) || names == "0" || names == "-1")
        {
            return false;
        }
        string[] itemIdArray = names.Split(',');
        int ruleType = (int)box.GetRowField(ExlField_ItemBox.BoxRule);
        for (int i = 0; i < itemIdArray.Length; i++)
        {
            // int.Parse throws on a fragment that is not a whole number; ids below 1 are skipped.
            int itemId = int.Parse(itemIdArray[i]);
            if (itemId < 1)
            {
                continue;
            }
            for (int j = 0; j < this.ItemAllList.Count; j++)
            {
                // Only BoxRule 1 compares ids, so any other rule returns false; with "12,0,34" and
                // rule 1 the result is true if 12 or 34 is held.
                if (ruleType == 1)
                {
                    if (this.ItemAllList[j].item_id == itemId)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
}

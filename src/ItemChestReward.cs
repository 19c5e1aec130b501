/*
 * Shows the rewards of a chest item as a vertical list of pooled rows under this GameObject.
 * InitItemChestReward hides rows left from an earlier call and checks in the item table that the
 * id is a reward chest whose Arg1 is 1. Only then does it read the chest table row with the same
 * id. CreatChestReward places one row per filled slot, taking each from GetFreeChestReward, which
 * reuses an inactive row or instantiates the ItemChestList prefab.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ItemChestReward : MonoBehaviour
{
    private List<ItemChestList> _ItemChestList = new List<ItemChestList>();

    private int ItemId;
    private GameObject RewardListObj;
    private GameObject RewardListPrefab;

    public ItemChestReward()
    {
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void InitItemChestReward(int itemId)
    {
        ItemId = itemId;
        // Hiding every row first returns all of them to the pool, so a later chest reuses them and
        // an item that is not a chest shows no rows.
        SetChestRewardActive(false);
        ExlRow line = ExlDataMgr.Item.GetRowById(itemId);

        if (line != null)
        {
            if ((int)line.GetRowField(ExlField_Item.ItemType) == (int)BagItemSelect.RewardChest)
            {
                if ((int)line.GetRowField(ExlField_Item.Arg1) == 1)
                {
                    CreatChestReward();
                }
            }
        }
    }
    void CreatChestReward()
    {
        ExlRow line = ExlDataMgr.Chest.GetRowById(ItemId);
        if (line == null)
        {
            return;
        }
        // The chest row holds 20 GetItem/GetNum slot pairs; an item id of -1 marks an empty slot,
        // which is skipped.
        int num = 20;
        for (int i = 0;i < num;i++)
        {
            int itemId = (int)line.GetRowField(ExlField_Chest.GetItem[i]);
            int itemNum = (int)line.GetRowField(ExlField_Chest.GetNum[i]);
            if (itemId != -1)
            {
                ItemChestList itemReward = GetFreeChestReward();
                itemReward.gameObject.name = "reward" + String.Format("{0:d2}", i);
                // Position follows the slot index, not the count of shown rows: slot 0 sits at y
                // -15 and slot 3 at -150, so a skipped slot leaves a 45-unit gap.
                itemReward.gameObject.transform.localPosition = new Vector3(0, -15 - 45 * i, 0);
                itemReward.InitLevelUpRewardUIList(itemId, itemNum);
                // Activating here matters: GetFreeChestReward hands out inactive rows, so without
                // this the next slot would get the same row back.
                itemReward.gameObject.SetActive(true);
            }
        }
    }

    void SetChestRewardActive(bool active)
    {
        foreach (ItemChestList itemList in _ItemChestList)
        {
            if (itemList != null)
            {
                if (itemList.gameObject.activeSelf != active)
                    itemList.gameObject.SetActive(active);
            }
        }
    }
    ItemChestList GetFreeChestReward()
    {
        //先找未使用对象
        foreach (ItemChestList itemList in _ItemChestList)
        {
            if (itemList != null)
            {
                if (!itemList.gameObject.activeSelf)
                {
                    return itemList;
                }
            }
        }
        //未找到创建新对象
        if (RewardListPrefab == null)
        {
            // The prefab is loaded once and kept for later rows.
            RewardListPrefab = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Items/ItemChestList");
        }
        RewardListObj = NGUITools.AddChild(gameObject, RewardListPrefab);
        ItemChestList itemReward = RewardListObj.GetComponent<ItemChestList>();
        _ItemChestList.Add(itemReward);
        return itemReward;
    }

}

/*
 * Shows an airplane sale entry. AddStoreAir instantiates the prefab under a parent at height y,
 * and InitStoreAir turns a SaleRandom row into a one-piece item handed to AirUI. Each enable
 * starts a countdown shown in CountDownLabel.
 */
using System;
using net_pb;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StoreAir : MonoBehaviour
{
    public AirChipItemBigList AirUI;
    public UILabel CountDownLabel;

    public static StoreAir AddStoreAir(GameObject parent,float y)
    {
        GameObject Oj = GameAssetCache.LoadPrefab("Prefabs/Store/StoreAir") as GameObject;
        GameObject obj = NGUITools.AddChild(parent, Oj);
        obj.transform.localPosition = new Vector3(0, y, 0);
        StoreAir storeItem = obj.GetComponent<StoreAir>();
        return storeItem;

    }

    private void OnEnable()
    {
        SetRefreshTime();
    } 

    

    private void SetRefreshTime()
    {
        StartCoroutine(CountSeconds());
    } 

    /// <summary>
    /// Counts down from the store countdown using unscaled frame time until the value drops below
    /// zero, then holds it. For example, 0.01 minus a 0.016 frame gives -0.006, which is shown as
    /// 0. The loop never exits on its own.
    /// </summary>
    IEnumerator CountSeconds()
    {
        
        float seconds = Game.StoreMgr.GetCountDown(); 

        while (true)
        {
            if (seconds >= 0)
            {
                seconds -= RealTime.deltaTime;
            }
            if (CountDownLabel)
            { 
                CountDownLabel.text = DateTimeExtend.ToSmartTimeFormatString((int)seconds);
            }
            yield return 0;
        }
    }


    public void InitStoreAir(ExlRow line)
    {
        int itemId = (int)line.GetRowField(ExlField_SaleRandom.Item_ID);
        ExlRow exlRow = ExlDataMgr.AirPlaneMake.GetRowById(itemId);

        PBItem pbItem = new PBItem();
        pbItem.item_id = itemId;
        pbItem.num = 1;
        // Expiry is server time divided by 1000 plus the countdown. For example, 5,000,000 becomes
        // 5000, and adding a 120 countdown gives 5120.
        pbItem.destroy_time = (int)(Game.GetServerTimeSeconds() / 1000 + Game.StoreMgr.GetCountDown());

        int cur = (int)line.GetRowField(ExlField_SaleRandom.Cost);
        int saleItemID = (int)line.GetRowField(ExlField_SaleRandom.ID);
        int originalCost = (int)line.GetRowField(ExlField_SaleRandom.Qrginal_Cost);



        int currency = (int)line.GetRowField(ExlField_SaleRandom.currency);

        AirUI.InitAirChipItemBig(pbItem, exlRow, itemId, saleItemID, cur, originalCost, currency);

    }

}

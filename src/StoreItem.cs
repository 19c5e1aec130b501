/*
 * Shows one random-sale entry and handles its purchase. InitStoreItem takes one of two paths based
 * on the row's currency. Any value other than 100 is an in-game item priced from the row. A value
 * of 100 is a paid offer, matched to a pay reward by goods ID, whose icon and real-money price
 * InitSPromotion fills in. Btn_PayToPopuForWindow later reads back the visible price labels when
 * the paid offer is bought. Each enable starts a countdown in CountDownLabel.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using net_pb;

public class StoreItem : MonoBehaviour
{
    public UITexture ItemIcon;
    public UISprite ItemQualitySpr;
    public UILabel ItemName;
    public UILabel ItemCount;
    public UILabel CountDownLabel;
    public UILabel Price;
    public UILabel OriginalCost;
    public UILabel Cost;
    public GameObject DiscountObj;
    public GameObject PriceObj;
    public UIButton BuyBtn;
    public GameObject[] GoldIcons;
    public UISprite[] ResSprs;
    /// <summary>
    /// Currency from the row. A value of 100 selects the paid-offer path, and InitSPromotion may
    /// reset it from the sale ID.
    /// </summary>
    private int curCurrency;
    private int thisPayID;
    /// <summary>
    /// payItemInfo is the product looked up from salePromotion, which is the pay reward matched by
    /// goods ID and is null when none matched.
    /// </summary>
    private Product_Pay payItemInfo;
    private S2CPayReward salePromotion;   
    private int SaleItemID;
    private int ItemId;
    string namedes = string.Empty;
    string Dec = string.Empty;
    public static StoreItem AddStoreItem(GameObject parent)
    {
        GameObject Oj = GameAssetCache.LoadPrefab("Prefabs/Store/StoreItem") as GameObject;
        GameObject obj = NGUITools.AddChild(parent, Oj);
        obj.name = "0000";
        obj.transform.localPosition = new Vector3(0, -72, 0);
        StoreItem storeItem = obj.GetComponent<StoreItem>();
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
    /// Decrements by unscaled frame time until the value goes negative, then holds it.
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


    /// <summary>
    /// A null row leaves the entry untouched. The button style is set before the branch, so it
    /// follows the row's currency on both paths.
    /// </summary>
    public void InitStoreItem(ExlRow line)
    {
        if (line != null)
        {
          
            curCurrency = (int)line.GetRowField(ExlField_SaleRandom.currency);
            SaleItemID = (int)line.GetRowField(ExlField_SaleRandom.ID);
            SetBuyBtn(curCurrency);
            if (curCurrency != 100)
            {

                ItemId = (int)line.GetRowField(ExlField_SaleRandom.Item_ID);

                ExlRow exlRow = ExlDataMgr.Item.GetRowById(ItemId);
                if (exlRow != null)
                {
                    try
                    {

                        // A bad format string is logged, and namedes then keeps its earlier value.
                        namedes = string.Format(ExlDataMgr.GetTranslation(exlRow.GetRowField(ExlField_Item.ItemDescription).ToString()), GameCoinUtil.ToQianFenHaoString(Game.ItemsMgr.ItemOwnCount(ItemId)));
                    }
                    catch
                    {
                        GameDebug.Log("有异常了     ItemId: " + ItemId, "MyDebug=");
                    }
                    Dec = ExlDataMgr.GetTranslation(exlRow.GetRowField(ExlField_Item.ItemDescription).ToString());
                    // A translation of "0" means the item has no description.
                    if (Dec == "0")
                    {
                        Dec = string.Empty;
                    }

                }
                int itemCount = (int)line.GetRowField(ExlField_SaleRandom.Item_Count);
                ExlField_Item.GetSaleItemName(ItemName, ItemCount, ItemId, itemCount);
                ItemIcon.mainTexture = GameAssetCache.LoadTexture(ExlField_Item.GetItemRes(ItemId));
                int temp = ExlField_Item.GetItemQua(ItemId);
                ItemQualitySpr.spriteName = GameAssetCache.GetQualityTipBg(temp);
                SetDiscount((int)line.GetRowField(ExlField_SaleRandom.Cost), (int)line.GetRowField(ExlField_SaleRandom.Qrginal_Cost));
            }
            else
            {

               
                // On the paid path, the icon comes from the row and the background is the
                // quality-5 one; InitSPromotion may replace the icon.
                ItemIcon.mainTexture = GameAssetCache.LoadTexture(line.GetRowField(ExlField_SaleRandom.Goods_Icon).ToString());
                ItemQualitySpr.spriteName = GameAssetCache.GetQualityTipBg((int)5);
                string goodsid = string.Empty;
                goodsid = (string)line.GetRowField(ExlField_SaleRandom.Goods_ID);
                // With no matching reward, the name and count are blanked and no price is set.
                salePromotion = Game.PayMsg.GetPayRewardByGoodsId(goodsid);
                if (salePromotion != null)
                {
                    InitSPromotion();
                    ItemName.text = ExlDataMgr.GetTranslation(salePromotion.heading);
                    ItemCount.text = string.Empty;
                }
                else
                {
                    ItemName.text = string.Empty;
                    ItemCount.text = string.Empty;

                }


            }
        }
    }

    public void InitSPromotion()
    {
        // Sale IDs 0 and -1 stop here, leaving the icon and price as InitStoreItem left them.
        if (SaleItemID == 0 || SaleItemID == -1)
        {
            return;
        }
        //截止时间,计算活动开启日期
        long nowTimer = Game.GetServerTimeSeconds() / 1000;
        string activeStartStr = DateTimeExtend.ToTimeFormatStringByQuan((int)nowTimer, 1);
        string endTime = activeStartStr + " 23:59:59";
        double Timer = Double.Parse(PayAcvitityList.endDateSeconds(endTime));

        // The currency is read again from the sale ID; any value but 100 ends the method after
        // these reads.
        curCurrency = ExlField_SaleRandom.GetSPCurrency(SaleItemID);
        float originalCost = ExlField_SaleRandom.GetSPOrginalAmount(SaleItemID);
        int cur = ExlField_SaleRandom.GetSPAmount(SaleItemID);
        if (curCurrency == 100)
        {
            int _itemID = ExlField_SaleRandom.GetSPItemId(SaleItemID);

            if (salePromotion == null)
            {
                return;
            }
            thisPayID = salePromotion.id;

            // Only saleIcon 0 or 1 replaces the icon, chosen by res values 1 to 5 under
            // Textures/Pay/. Other res values keep the current icon, and a non-numeric res makes
            // int.Parse throw.
            if (salePromotion.saleIcon == (int)1 || salePromotion.saleIcon == (int)0)
            {
                string _url = "Textures/Pay/";
                switch (int.Parse(salePromotion.res))
                {
                    case 1:
                        ItemIcon.mainTexture = GameAssetCache.LoadTexture(_url + "CZ-hd-zhandou");

                        break;
                    case 2:
                        ItemIcon.mainTexture = GameAssetCache.LoadTexture(_url + "CZ-hd-Power");
                        break;
                    case 3:
                        ItemIcon.mainTexture = GameAssetCache.LoadTexture(_url + "CZ-hd-hangmu");

                        break;
                    case 4:
                        ItemIcon.mainTexture = GameAssetCache.LoadTexture(_url + "CZ-hd-feiji");

                        break;
                    case 5:
                        ItemIcon.mainTexture = GameAssetCache.LoadTexture(_url + "CZ-hd-heping");
                        break;
                }
            }

            payItemInfo = Game.PayMsg.getProductItem(salePromotion.goodsId);
            string moneySign = string.Empty;
            string cost = string.Empty;
            
            if (payItemInfo != null)
            {
                cost = payItemInfo.GetFormat_Price();
                // Collects every character that is not an ASCII digit or '.', so "US$4.99" yields
                // the sign "US$".
                for (var i = 0; i < cost.Length; i++)
                {
                    var n = (int)cost[i];
                    if ((n >= 48 && n <= 57) || n == 46)
                        continue;
                    else
                        moneySign += cost[i];
                }


                // An original of -1 or 0 shows the formatted price alone.
                if (originalCost == -1 || originalCost == 0)
                {
                    DiscountObj.SetActive(false);
                    PriceObj.SetActive(true);
                    Price.text = cost;
                }
                else
                {
                    DiscountObj.SetActive(true);
                    PriceObj.SetActive(false);
                    // The struck-out price is the product price times payShould divided by
                    // 1,000,000, shown to two decimals. For example, 4.99 with payShould "2000000"
                    // gives "US$9.98".
                    OriginalCost.text = moneySign + string.Format("{0:f2}", (payItemInfo.GetPrice() * float.Parse(salePromotion.payShould) / 1000000));
                    Cost.text = cost;
                }
            }
            else
            {
                // Without product info, the price is built from the reward's pay field with a
                // fixed US$ sign.
                cost = string.Format("US${0}", salePromotion.pay);
                for (var i = 0; i < cost.Length; i++)
                {
                    var n = (int)cost[i];
                    if ((n >= 48 && n <= 57) || n == 46)
                        continue;
                    else
                        moneySign += cost[i];
                }


                // float.Parse throws if pay or payShould is not numeric.
                float OldPrice = float.Parse(salePromotion.pay);
                float NewPrice = float.Parse(salePromotion.payShould);

                if (originalCost == -1 || originalCost == 0)
                {
                    DiscountObj.SetActive(false);
                    PriceObj.SetActive(true);
                    Price.text = cost;
                }
                else
                {
                    DiscountObj.SetActive(true);
                    PriceObj.SetActive(false);
                    if (payItemInfo != null)
                    {
                        OriginalCost.text = moneySign + string.Format("{0:f2}", (payItemInfo.GetPrice() * float.Parse(salePromotion.payShould) / 1000000));
                    }
                    
                    Cost.text = cost;

                }
            }
        }
    }



    //是否钻石购买
    private void SetBuyBtn(int resType = 0)
    {

        // Currencies 1 and 100 get the yellow button and hide the resource sprites, with gold
        // icons shown only for 1. All other currencies get the blue button, hide the gold icons,
        // and show resource sprites for that type.
        if (resType == 1 || resType == 100)
        {
            BuyBtn.normalSprite = "TY-ANhuang_da_01";
            BuyBtn.hoverSprite = "TY-ANhuang_da_01";
            BuyBtn.pressedSprite = "TY-ANhuang_da_01";
            BuyBtn.disabledSprite = "TY-ANhuang_da_01";
            if (resType == 1)
            {
                SetGoldIcon(true);
            }
            else
            {
                SetGoldIcon(false);
            }
            SetResIcon(false);
        }
        else
        {
            BuyBtn.normalSprite = "TY-ANlan_da_01";
            BuyBtn.hoverSprite = "TY-ANlan_da_01";
            BuyBtn.pressedSprite = "TY-ANlan_da_02";
            BuyBtn.disabledSprite = "TY-ANlan_da_02";
            SetGoldIcon(false);
            SetResIcon(true, resType);

        }


    }

    //价格评估
    private void SetDiscount(int costNum, int original)
    {

        // The discount block is shown only when the original is positive and differs from the
        // cost. For example, cost 50 with original 80 shows both, while an original of 0 or 50
        // shows the plain price.
        if (original > 0 && costNum != original)
        {
            DiscountObj.SetActive(true);
            PriceObj.SetActive(false);
            SetDiscountPrice(costNum, original);
        }
        else
        {
            DiscountObj.SetActive(false);
            PriceObj.SetActive(true);
            Price.text = GameCoinUtil.ToQianFenHaoString(costNum);
        }
    }

    private void SetDiscountPrice(int costNum, int original)
    {
        OriginalCost.text = GameCoinUtil.ToQianFenHaoString(original);
        Cost.text = GameCoinUtil.ToQianFenHaoString(costNum);
    }

    /// <summary>
    /// Both icon setters call SetActive only when the state differs.
    /// </summary>
    private void SetGoldIcon(bool visable)
    {
        for (int i = 0; i < GoldIcons.Length; i++)
        {
            if (GoldIcons[i].activeSelf != visable)
                GoldIcons[i].SetActive(visable);
        }
    }

    private void SetResIcon(bool visable, int resType = 0)
    {
        for (int i = 0; i < ResSprs.Length; i++)
        {
            if (ResSprs[i].gameObject.activeSelf != visable)
            {
                ResSprs[i].gameObject.SetActive(visable);
            }
            if (visable)
            {
                ResSprs[i].spriteName = Game.StoreMgr.GetResSprName(resType);
            }
        }
    }


    //购买代码块
    public void ClickBuyItem()
    {
        // Non-paid entries call BuySaleItem and record ItemId with CenterCityUI as the pending
        // item's parent and position. Paid entries open the pay popup instead.
        if (curCurrency != 100)
        {
            Game.StoreMgr.BuySaleItem();
            GetRes();
        }
        else
        {
            Btn_PayToPopuForWindow();
        }
    }

    public void Btn_PayToPopuForWindow()
    {
        
        // Returns if the window does not open; otherwise the cast requires the window to be a
        // Pay_ToPopup.
        ComponentBase com = WorldUIMain.Instance.OpenWindowsBase("Prefabs/Pay/PayPopupPayUI");

        if ( com == null )
            return;
        Pay_ToPopup m_wnd = (Pay_ToPopup)com;
        // Passes whichever price is on screen: the plain price with an empty original, or the
        // discounted cost with its original.
        if (PriceObj.activeSelf)
        {
            m_wnd.InitStoreSale(salePromotion, Price.text,string.Empty);
        }
        else
        {
            m_wnd.InitStoreSale(salePromotion, Cost.text, OriginalCost.text);
        }



    }

    private void GetRes()
    {
        Game.ItemsMgr.UpdataItem = new UpdataItem();
        Game.ItemsMgr.UpdataItem.ItemID = ItemId;
        Game.ItemsMgr.UpdataItem.ItemParent = WorldUIMain.Instance.CenterCityUI;
        Game.ItemsMgr.UpdataItem.ItemPos = WorldUIMain.Instance.CenterCityUI;
    }


    /// <summary>
    /// Non-paid entries get the same tip rules as the black market item. For paid entries, pressing
    /// the picture opens the pay popup.
    /// </summary>
    public void ClickPhotoDown()
    {
        if (curCurrency != 100)
        {
            if (Dec == string.Empty)
            {
                if (namedes != "0")
                {
                    DesTipMgr.OnenTip(string.Empty, namedes, this.gameObject, new Vector3(10, -30, 0));
                }
                else
                {
                    DesTipMgr.OnenTip(string.Empty, ItemName.text, this.gameObject, new Vector3(10, -30, 0));
                }
            }
            else
            {
                DesTipMgr.OnenTip(ItemName.text, (namedes != string.Empty) ? namedes : Dec, this.gameObject, new Vector3(0, -50, 0), true);
            }
        }
        else
        {
            Btn_PayToPopuForWindow();
        }
    }

    public void ClickPhotoUp()
    {
        DesTipMgr.CloseTip();
    }


}

/*
 * Keeps the black-market state (refresh countdown, paid refresh count and item slots) and the
 * current promotion row. Update counts the countdown down and asks the server for a timed refresh
 * once it expires. InitBlackMarket resets the countdown and refills the items, which re-arms that
 * request. InitPromotion stores a SaleRandom row that GetPromotionLine, GetRedPoint and
 * BuySaleItem use to match it to shop groups and to buy it.
 */
using System;
using System.Collections.Generic;
using net_pb;

public class StoreMgr 
{
	/// <summary>
	/// Seconds until the next timed black-market refresh, counted down by Update.
	/// </summary>
	private float RefreshCountDown = 0;
	private int RefreshCount;

    /// <summary>
    /// Set once the timed refresh request has been sent, so it goes out only once per countdown
    /// until InitCountDown clears it.
    /// </summary>
    private bool seconds;
    private ExlRow SaleLine;
    private int PromotionID = -1;

    private List<int> _BlackMarketItemList = new List<int>();

    public List<int> BlackMarketItemList
    {
        get
        {
            return _BlackMarketItemList;
        }
        set
        {
            _BlackMarketItemList = value;
        }
    }
	public StoreMgr()
	{
	}

    public void Update()
    {
        if (RefreshCountDown > 0)
        {
            RefreshCountDown -= RealTime.deltaTime;
        }
        else if (!seconds)
        {
            seconds = true;
            // Sent a single time after the countdown reaches zero; a later InitBlackMarket re-arms
            // it.
            GameSendMsg.C2SRefreshBlackItemsByTime();
        }
    }

	private void InitCountDown(int countdown)
	{
		RefreshCountDown = countdown;
        if (RefreshCountDown <= 0)
        {
            // A refresh time already in the past is clamped to 1 second, so the request still
            // fires about one second later instead of at once.
            RefreshCountDown = 1;
        }
        seconds = false;
	}

    public float GetCountDown()
    {
        return RefreshCountDown;
    }

	public int GetRefreshCount()
	{
		return RefreshCount;
	}

    public int GetCost(out bool canbuy)
    {
        // Config 141 holds prices separated by '|' and indexed by how many refreshes have been
        // used. For example, "10|20|50" with count 1 costs 20. Count 3 gives canbuy false and 0.
        // int.Parse throws on a non-numeric price.
        string pricestring = ExlField_GameConfig.GetArg1(141);
        string[] prices = pricestring.Split(new char[] { '|' });
        int refreshcount = Game.StoreMgr.GetRefreshCount();

        canbuy = true;
        if (refreshcount >= 0 && prices.Length > refreshcount)
        {
            return int.Parse(prices[refreshcount]);
        }
        else
        {
            canbuy = false;
        }
        return 0;
    }

    public void InitBlackMarket(S2CBlackMarket info)
    {
        // Turns the absolute refresh time into seconds left, using the same server time divided by
        // 1000.
        InitCountDown((int)(info.refTime - Game.GetServerTimeSeconds() / 1000));
        RefreshCount = info.refNum;

        InitBlackMarketItemList(info.goodId);
    }

    /// <summary>
    /// 初始化物品信息
    /// </summary>
    private void InitBlackMarketItemList(List<int> itemlist)
    {
        if (_BlackMarketItemList.Count != 0)
        {
            _BlackMarketItemList.Clear();
        }
        // Copies the ids into the existing list object, so references already handed out see the
        // new items.
        _BlackMarketItemList.AddRange(itemlist);
        Game.S2CInitBlackItems();
    }

    /// <summary>
    /// info.key is a 1-based slot; the item at key - 1 is replaced and the others are kept. A key
    /// outside the list leaves the items unchanged, but listeners are still notified.
    /// </summary>
    public void UpdateBlackMarketItem(PBIntKeyValue info)
    {
        List<int> oldlist = new List<int>();
        oldlist.AddRange(_BlackMarketItemList);
        _BlackMarketItemList.Clear();
        for (int i = 0; i < oldlist.Count; i++)
        {
            if (i == info.key - 1)
            {
                _BlackMarketItemList.Add(info.value);
            }
            else
            {
                _BlackMarketItemList.Add(oldlist[i]);
            }
        }
        Game.S2CUpdateBlackItem(info);
    }

    public void InitPromotion(int id)
    {
        PromotionID = id;
        SaleLine = ExlDataMgr.SaleRandom.GetRowById(id);
        Game.S2CShopPromotion(id);
    }
    
    /// <summary>
    /// Returns the promotion row if it belongs to shopGroup, otherwise null. Currency 100 rows
    /// match on Goods_ShopGroup directly. Other rows match when the shop group's item group equals
    /// the promoted item's group. A currency 100 row in another group falls through with itemGroup
    /// 0 and returns null.
    /// </summary>
    public ExlRow GetPromotionLine(int shopGroup)
    {
        if (SaleLine == null)
        {
            return null;
        }

        int itemGroup = 0;
        int itemId = (int)SaleLine.GetRowField(ExlField_SaleRandom.Item_ID);
        if ((int)SaleLine.GetRowField(ExlField_SaleRandom.currency) == 100)
        {
            if ((int)SaleLine.GetRowField(ExlField_SaleRandom.Goods_ShopGroup) == shopGroup)
            {
                return SaleLine;
            }
        }
        else
        {
            itemGroup = ExlField_ShopGroup.GetItemGroup(shopGroup);
        }


        if (itemGroup > 0 && itemGroup == ExlField_Item.GetItemGroup(itemId))
        {
            return SaleLine;
        }

        return null;
    }

    /// <summary>
    /// Returns a 0-based shop group index for the promotion, or -1 when there is no promotion or no
    /// group matches. Currency 100 uses Goods_ShopGroup - 1. Item group 10 maps to 3 - 1 = 2.
    /// Otherwise the last ShopGroup row whose ItemGroup matches gives ID - 1.
    /// </summary>
    public int GetRedPoint()
    {
        int shopgroup = 0;
        if (SaleLine != null)
        {
            if ((int)SaleLine.GetRowField(ExlField_SaleRandom.currency) == 100)
            {
                return (int)SaleLine.GetRowField(ExlField_SaleRandom.Goods_ShopGroup) - 1;
            }
            int group = ExlField_Item.GetItemGroup((int)SaleLine.GetRowField(ExlField_SaleRandom.Item_ID));
            if (group == 10) //资源枪支特殊处理
            {
                shopgroup = 3;
            }
            else
            {
                for (int i = 0; i <= ExlDataMgr.ShopGroup.GetRowCount(); i++)
                {
                    ExlRow line = ExlDataMgr.ShopGroup.GetRowByIndex(i);
                    if (line != null)
                    {
                        int shopgrop = (int)line.GetRowField(ExlField_ShopGroup.ItemGroup);
                        if (shopgrop > 0 && shopgrop == group)
                        {
                            shopgroup = (int)line.GetRowField(ExlField_ShopGroup.ID);
                        }
                    }
                }
            }
        }
        shopgroup--;
        return shopgroup;
    }

	public void BuySaleItem()
	{
        if (SaleLine == null)
        {
            return;
        }
        int sale = (int)SaleLine.GetRowField(ExlField_SaleRandom.currency);
        // Currencies up to gold are bought through a server request by row ID.
        if (sale <= (int)CurrencyType.gold)
        {
            int id = (int)SaleLine.GetRowField(ExlField_SaleRandom.ID);
            GameSendMsg.SendC2SPromotionBuy(id);
        }
        // Currency 100 goes through the payment SDK. It prefers the product id from getProductItem
        // and falls back to goodsId; nothing happens when no pay reward matches Goods_ID.
        if (sale == 100)
        {
            string productID = string.Empty;
            productID = (string)SaleLine.GetRowField(ExlField_SaleRandom.Goods_ID);
            S2CPayReward pay = Game.PayMsg.GetPayRewardByGoodsId(productID);
            if (pay != null)
            {
                Product_Pay t_pp_getp = Game.PayMsg.getProductItem(pay.goodsId);
                if (t_pp_getp != null)
                {
                    SdkforWin.ThroughArgs(t_pp_getp.GetProductID());
                }
                else
                {
                    SdkforWin.ThroughArgs(pay.goodsId);
                }
            }
        }
        
	}


    /// <summary>
    /// 通用资源图标
    /// </summary>
    /// <param name="resType">Res type.</param>
	public string GetResSprName(int resType)
	{
		string t_str = string.Empty;
		// Resource types 1 to 4 map to sprite names; any other type returns an empty string.
		switch(resType)
		{
		case 1:
			t_str = "TY-goldsmall";
			break;
		case 2:
			t_str = "ZY-uranium";
			break;
		case 3:
			t_str = "ZY-electric";
			break;
		case 4:
			t_str = "ZY-oil";
			break;
		}

		return t_str;
	}



}

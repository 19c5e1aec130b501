/*
 * Keeps the client's payment state: a shared cache of store products, the server's pay-reward list
 * with the month-reward offers filtered from it, and promotional payment activities filtered to
 * the current server and sorted by configured rank. Server handlers change these lists and then
 * raise the matching Game notification so listeners can refresh. Update polls activity end times
 * at most once per second and drops expired activities through PromotePayRemove2. Prices are kept
 * in micros and divided by 1,000,000 where they are compared or shown.
 */
using net_pb;
using System;
using System.Collections.Generic;
using UnityEngine;

public class PayMgr
{
    /// <summary>
    /// The list is static, so every PayMgr instance shares it. getProductItem appends to it, so
    /// each product id is built from config once unless the list is replaced through payItemList.
    /// </summary>
    static private List<Product_Pay> _payItemList = new List<Product_Pay>();
    private List<S2CPayReward> _payRewardList = new List<S2CPayReward>();
    private List<S2CPayReward> _payMonthRewardList = new List<S2CPayReward>();
    /// <summary>
    /// Holds the ids of month-reward offers already bought. InitMonthReward replaces it wholesale,
    /// and its ids are skipped whenever the month list is rebuilt.
    /// </summary>
    private List<int> _havaBuyMonthRewardList = new List<int>();

    public bool isAssignFinishBySDK = false;
    //优惠支付活动等级达标是否已成功发放
    public bool isAssignFinishByServer = false;

    public bool isAssignFinishBySDKCount = false;
    public bool isAssignFinishByCount = false;

    /// <summary>
    /// Gates the expiry polling in Update. It is set when activity end times arrive and cleared as
    /// soon as one expired activity is found.
    /// </summary>
    bool canUpdate;
    /// <summary>
    /// Holds the realtimeSinceStartup value after which Update may scan again.
    /// </summary>
    private float nextCuredTime = 0.0f;//下一个刷新显示时间
    private float delayCuredTime = 1.0f;//间隔时间
    /// <summary>
    /// Holds the list last passed to PromotePayOverShowList, kept by reference. Update reads
    /// overTime from these entries rather than from sortPromotePay.
    /// </summary>
    List<S2CPromotePay> remoPromotePay = new List<S2CPromotePay>();

    /// <summary>
    /// Holds the activities shown to the player, limited to those whose configured server list
    /// contains the current server. It is re-sorted by sortpro after each add or removal.
    /// </summary>
    private List<S2CPromotePay> sortPromotePay = new List<S2CPromotePay>();
    private S2CCommonRanking costRank = new S2CCommonRanking();
    public static List<Product_Pay> payItemList
    {
        get { return PayMgr._payItemList; }
        set { PayMgr._payItemList = value; }
    }

    public List<S2CPayReward> PayRewardList
    {
        get { return _payRewardList; }
        set
        {
            _payRewardList = value;
        }
    }
    public List<S2CPayReward> PayMonthRewardList
    {
        get { return _payMonthRewardList; }
    }
    public List<int> HavaBuyMonthRewardList
    {
        get { return _havaBuyMonthRewardList; }
    }

    public void Update()
    {
        if (!canUpdate)
        {
            return;
        }
        // With delayCuredTime 1, a check at realtime 10.2 schedules the next one for after 11.2,
        // so there is at most one scan per second whatever the frame rate.
        if (Time.realtimeSinceStartup > nextCuredTime)
        {
            nextCuredTime = Time.realtimeSinceStartup + delayCuredTime;
            // Divides the server time value by 1000 so it is in the same unit as overTime before
            // the subtraction.
            int times = (int)(Game.GetServerTimeSeconds() / 1000L);
            for (int i = 0; i < remoPromotePay.Count; i++)
            {
                if (remoPromotePay[i].overTime - times <= 0)
                {
                    // The flag is cleared on the first expired entry, although the rest of this
                    // scan still runs. Polling stays off until PromotePayOverShowList or
                    // PromotePayRemove sets it again.
                    canUpdate = false;
                    for (int j = 0; j < sortPromotePay.Count; j++)
                    {
                        if (remoPromotePay[i].promotePayId == sortPromotePay[j].promotePayId)
                        {
                            PromotePayRemove2(sortPromotePay[j].promotePayId);
                            break;
                        }
                    }
                }
            }
        }

    }

    public List<S2CPromotePay> PromotePayNew
    {
        get
        {
            return sortPromotePay;
        }
    }
    /// <summary>
    /// Adds a new activity, or replaces the entry with the same promotePayId, only when the current
    /// server id appears in the activity's pipe-separated server list from config. For example
    /// "3|7|" splits into "3", "7" and an empty segment that is skipped, so server 7 matches. The
    /// list is then re-sorted and Game.PromotePayNew is raised whether or not anything changed.
    /// </summary>
    public void PromotePayList(S2CPromotePay promotePay)
    {
        if (!promotePayListContains(promotePay.promotePayId))
        {
            string serverId = ExlField_PromotePayNew.GetSeverId(promotePay.promotePayId);
            string[] split = serverId.Split('|');
            for (int i = 0; i < split.Length; i++)
            {
                if (!string.IsNullOrEmpty(split[i]))
                {
                    if (int.Parse(split[i]) == Singleton<Game>.Instance.CurrentServerId)
                    {
                        sortPromotePay.Add(promotePay);
                        break;
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < sortPromotePay.Count; i++)
            {
                if (sortPromotePay[i].promotePayId == promotePay.promotePayId)
                {
                    string serverId = ExlField_PromotePayNew.GetSeverId(promotePay.promotePayId);
                    string[] split = serverId.Split('|');
                    for (int j = 0; j < split.Length; j++)
                    {
                        if (string.IsNullOrEmpty(split[j]))
                        {
                            continue;
                        }
                        if (int.Parse(split[j]) == Singleton<Game>.Instance.CurrentServerId)
                        {
                            sortPromotePay[i] = promotePay;
                            break;
                        }
                    }
                }
            }
        }
        sortPromotePay.Sort(sortpro);
        Game.PromotePayNew();
    }

    //当功能开启时，估计第一次没有值，然后返回长度为0的数组
    public void PromotePayOverShowList(List<S2CPromotePay> overShowPromotePay)
    {
        // Each incoming activity goes through PromotePayList, so the server filter and the sort
        // apply to it. An empty list adds nothing and leaves polling as it was.
        for (int i = 0; i < overShowPromotePay.Count; i++)
        {
            if (null != overShowPromotePay && overShowPromotePay.Count > 0)
            {
                PromotePayList(overShowPromotePay[i]);
            }
        }
        // Keeps this list by reference as the source of the end times that Update polls.
        remoPromotePay = overShowPromotePay;
        if (remoPromotePay.Count > 0)
        {
            canUpdate = true;
        }
    }

    /// <summary>
    /// Handles a claimed reward, where info.key is the activity id and info.value is the reward id.
    /// The matching reward is set to state 2. For groups 1, 2, 4 and 5, the reward row is looked up
    /// in that group's table, and when its RewardType is 1 its items go to
    /// GetResAndGoosMgr.ItemUpDate. Game.PromotePayUpdate then receives the matched activity, or a
    /// new empty S2CPromotePay if no id matched.
    /// </summary>
    public void PromotePayGetReward(PBIntKeyValue info)
    {
        // Closes the loading indicator first, so it goes away even when no activity matches.
        LittleLoading.Close();
        S2CPromotePay promotePay = new S2CPromotePay();
        for (int i = 0; i < sortPromotePay.Count; i++)
        {
            if (info.key == sortPromotePay[i].promotePayId)
            {
                for (int j = 0; j < sortPromotePay[i].rewards.Count; j++)
                {
                    if (info.value == sortPromotePay[i].rewards[j].rewardId)
                    {
                        sortPromotePay[i].rewards[j].state = 2;
                    }
                }
                int groupId = ExlField_PromotePayNew.GetPromoteId(sortPromotePay[i].promotePayId);
                if (groupId == 1)
                {
                    ExlRow row = ExlField_DailyRecharge.GetRowByTypeAndId(info.key, info.value);
                    if (row != null)
                    {
                        int rewardType = (int)row.GetRowField(ExlField_DailyRecharge.RewardType);
                        if (rewardType == 1)
                        {
                            Singleton<GetResAndGoosMgr>.Instance.ItemUpDate(ExlField_DailyRecharge.GetRewardByTypeAndId(info.key, info.value));
                        }
                    }
                }
                else if (groupId == 2)
                {
                    ExlRow row = ExlField_TotalCost.GetRowByTypeAndId(info.key, info.value);
                    if (row != null)
                    {
                        int rewardType = (int)row.GetRowField(ExlField_TotalCost.RewardType);
                        if (rewardType == 1)
                        {
                            Singleton<GetResAndGoosMgr>.Instance.ItemUpDate(ExlField_TotalCost.GetRewardByTypeAndId(info.key, info.value));
                        }
                    }
                }
                else if (groupId == 4)
                {
                    ExlRow row = ExlField_TotalRecharge.GetRowByTypeAndId(info.key, info.value);
                    if (row != null)
                    {
                        int rewardType = (int)row.GetRowField(ExlField_TotalRecharge.RewardType);
                        if (rewardType == 1)
                        {
                            Singleton<GetResAndGoosMgr>.Instance.ItemUpDate(ExlField_TotalRecharge.GetRewardByTypeAndId(info.key, info.value));
                        }
                    }
                }
                else if (groupId == 5)
                {
                    ExlRow row = ExlField_CostRank.GetRowByTypeAndId(info.key, info.value);
                    if (row != null)
                    {
                        int rewardType = (int)row.GetRowField(ExlField_CostRank.RewardType);
                        if (rewardType == 1)
                        {
                            Singleton<GetResAndGoosMgr>.Instance.ItemUpDate(ExlField_CostRank.GetRewardByTypeAndId(info.key, info.value));
                        }
                    }
                }

                promotePay = sortPromotePay[i];
            }
        }
        Game.PromotePayUpdate(promotePay);
    }

    /// <summary>
    /// Applies a progress event to the first activity in sorted order whose config group fits the
    /// event type. Type 1 updates group 1 or 4, type 2 adds cost to condValue for group 2 or 5, and
    /// type 3 sets condValue to 1 for group 3. Each branch breaks out of the loop, so one activity
    /// at most changes, and it is passed to Game.PromotePayUpdate; with no match, an empty
    /// S2CPromotePay is passed instead. An empty activity list returns without any notification.
    /// </summary>
    public void PromotePayUpdate(net_pb.S2CPromotePayCond updateIfno)
    {
        LittleLoading.Close();
        if (null == sortPromotePay || sortPromotePay.Count <= 0)
        {
            return;
        }
        S2CPromotePay promotePay = new S2CPromotePay();
        for (int j = 0; j < sortPromotePay.Count; j++)
        {
            int groupId = ExlField_PromotePayNew.GetPromoteId(sortPromotePay[j].promotePayId);
            // 购买充值
            if (updateIfno.type == 1)
            {
                if (groupId == 1)
                {
                    int hasReward = 0;
                    // GetCurrentDay gives the 1-based day within the activity, and that day picks
                    // today's rows from the daily recharge table.
                    int currentDay = GetCurrentDay(sortPromotePay[j].beginDate);
                    double moneyNum = 0;
                    List<ExlRow> rows = new List<ExlRow>();

                    // 每日充值
                    if (groupId == 1)
                    {
                        rows = ExlField_DailyRecharge.GetRowByTypeAndDay(sortPromotePay[j].promotePayId, currentDay);
                    }
                    // [优惠一期]每日充值(第二期)
                    else if (groupId == 4)
                    {
                        rows = ExlField_DailyRecharge.GetRowByTypeAndDay(sortPromotePay[j].promotePayId, currentDay);
                    }
                    for (int i = 0; i < rows.Count; i++)
                    {
                        if (rows[i] != null)
                        {
                            int id = (int)rows[i].GetRowField(ExlField_DailyRecharge.ID);
                            string goodsId = (string)rows[i].GetRowField(ExlField_DailyRecharge.GoodsID_GP);
                            int arg = (int)rows[i].GetRowField(ExlField_DailyRecharge.Arg);
                            int day = (int)rows[i].GetRowField(ExlField_DailyRecharge.Day);
                            if (currentDay == day)
                            {
                                sortPromotePay[j].goodsIds.Add(updateIfno.goodsId);
                            }
                            // Holds the total spent on this activity in whole units, taken from
                            // every goods id recorded on it so far.
                            double allprice = GetAllPrice(sortPromotePay[j].goodsIds);

                            Product_Pay payinfo = Game.PayMsg.getProductItem(goodsId);
                            if (payinfo != null)
                            {
                                // Gives the threshold in whole units. For example, a product price
                                // of 4,990,000 micros with arg 2 gives 4,990,000 * 2 / 1,000,000 =
                                // 9.98. If the product lookup returns null, the previous row's
                                // threshold, or 0, is kept.
                                moneyNum = payinfo.GetPrice() * (arg * 1.0f) / (1000 * 1000.0f);
                            }


                            for (int k = 0; k < sortPromotePay[j].rewards.Count; k++)
                            {
                                if (sortPromotePay[j].rewards[k].rewardId == id)
                                {
                                    // A reward becomes state 1 once total spending reaches the
                                    // threshold. State 2, which PromotePayGetReward sets on claim,
                                    // is never overwritten here.
                                    if (allprice >= moneyNum && sortPromotePay[j].rewards[k].state != 2)
                                    {
                                        sortPromotePay[j].rewards[k].state = 1;
                                    }
                                }
                                if (sortPromotePay[j].rewards[k].state == 1)
                                {
                                    hasReward++;
                                }
                            }
                        }
                    }

                    // hasReward is only raised here, never cleared. PromotePayHaveReward is where
                    // the server's value can replace it.
                    if (hasReward > 0)
                    {
                        sortPromotePay[j].hasReward = 1;
                    }
                    promotePay = sortPromotePay[j];
                    break;
                }

                else if (groupId == 4)
                {
                    if (updateIfno.type == 1)
                    {
                        sortPromotePay[j].goodsIds.Add(updateIfno.goodsId);
                        promotePay = sortPromotePay[j];
                    }
                    promotePay = sortPromotePay[j];
                    break;
                }
            }
            // 消耗元宝
            else if (updateIfno.type == 2)
            {
                if (groupId == 2 || groupId == 5)
                {
                    // Spending is added locally on top of the activity's existing condValue.
                    sortPromotePay[j].condValue += updateIfno.cost;
                    promotePay = sortPromotePay[j];
                    break;
                }
            }
            // 升级到指定等级
            else if (updateIfno.type == 3)
            {
                if (groupId == 3)
                {
                    sortPromotePay[j].condValue = 1f;
                    promotePay = sortPromotePay[j];
                    break;
                }
            }
        }

        Game.PromotePayUpdate(promotePay);
    }

    // 设置当前查看的活动
    public void SetIsRead(int promotePayId)
    {
        if (null == sortPromotePay || sortPromotePay.Count <= 0)
        {
            return;
        }
        // Marks every activity with this id as read, then raises HaveRewardUpdate for listeners.
        for (int i = 0; i < sortPromotePay.Count; i++)
        {
            if (sortPromotePay[i].promotePayId == promotePayId)
            {
                sortPromotePay[i].isRead = 1;
            }
        }
        Game.HaveRewardUpdate();
    }

    //是否有奖励，需要领取
    public void PromotePayHaveReward(PBIntKeyValue info)
    {
        // Takes the server's value for hasReward as is, overwriting any flag computed by
        // PromotePayUpdate.
        for (int i = 0; i < sortPromotePay.Count; i++)
        {
            if (info.key == sortPromotePay[i].promotePayId)
            {
                sortPromotePay[i].hasReward = info.value;
            }
        }
        Game.HaveRewardUpdate();
    }

    /// <summary>
    /// Only forwards the player's own rank to Game; nothing is stored here.
    /// </summary>
    public void PromotePaySelfCostRank(int myRank)
    {
        Game.PromotePaySelfCostRank(myRank);
    }

    public S2CCommonRanking CostRank
    {
        get
        {
            return costRank;
        }
    }
    /// <summary>
    /// Replaces the stored ranking object rather than merging into it, so CostRank returns whatever
    /// arrived last.
    /// </summary>
    public void PromotePayCostRankList(S2CCommonRanking ranks)
    {
        costRank = ranks;
        Game.PromotePayCostRankList();
    }

    /// <summary>
    /// Parses the begin date string and the current server time, the latter formatted by
    /// DateTimeExtend and then parsed back, subtracts them and returns whole days plus one. On the
    /// begin time itself the result is 1; 30 hours later TimeSpan.Days is 1, so the result is 2.
    /// Convert.ToDateTime throws if either string cannot be parsed in the current culture.
    /// </summary>
    public int GetCurrentDay(string beginDate)
    {


        DateTime beginTime = System.Convert.ToDateTime(beginDate);
        DateTime nowTime = System.Convert.ToDateTime(DateTimeExtend.ToTimeFormatStringByQuan((int)(Game.GetServerTimeSeconds() / 1000L), 0));
        TimeSpan oSpan = nowTime.Subtract(beginTime);
        int betweenDays = oSpan.Days + 1;
        return betweenDays;

    }

    /// <summary>
    /// Sums the micros prices of the listed goods in a long and converts once at the end. Ids whose
    /// product lookup returns null add nothing to the price. For example, 4,990,000 and 9,990,000
    /// micros sum to 14,980,000, which is returned as 14.98.
    /// </summary>
    public float GetAllPrice(List<string> goodsIds)
    {
        long price = 0;
        for (int i = 0; i < goodsIds.Count; i++)
        {
            Product_Pay payinfo = Game.PayMsg.getProductItem(goodsIds[i]);
            if (payinfo != null)
            {
                price += payinfo.GetPrice();
            }
            GameDebug.Log("=======GetAllPrice " + payinfo + ",,, goodsIds[i]=== " + goodsIds[i] + ",  payinfo.GetPrice()==" + payinfo.GetPrice() + ",,, price==" + price, "MyDebug=");
        }
        return price / (1000 * 1000.0f);
    }

    /// <summary>
    /// 活动优先级，把设置的rank加大
    /// </summary>
    private int sortpro(S2CPromotePay a, S2CPromotePay b)
    {
        // Orders activities by configured rank ascending, so lower rank values come first.
        // List.Sort is not stable, so activities with equal rank may change order between sorts.
        int ar = ExlField_PromotePayNew.GetRank(a.promotePayId);
        int br = ExlField_PromotePayNew.GetRank(b.promotePayId);
        if (ar > br)
        {
            return 1;
        }
        else if (ar < br)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// Scans linearly by activity id. A null or empty list counts as not containing the id.
    /// </summary>
    private bool promotePayListContains(int id)
    {
        if (null == sortPromotePay || sortPromotePay.Count <= 0)
        {
            return false;
        }
        for (int i = 0; i < sortPromotePay.Count; i++)
        {
            if (sortPromotePay[i].promotePayId == id)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Does not remove the activity. It copies the server's new end time onto the matching entry
    /// and turns polling on, so Update can drop the activity after that time. Update reads overTime
    /// from remoPromotePay entries, which are the same objects when the activity arrived through
    /// PromotePayOverShowList.
    /// </summary>
    public void PromotePayRemove(S2CRemovePromotePay removePromotePay)
    {
        if (promotePayListContains(removePromotePay.promotePayId))
        {
            for (int i = 0; i < sortPromotePay.Count; i++)
            {
                if (sortPromotePay[i].promotePayId == removePromotePay.promotePayId)
                {
                    int times = (int)(Game.GetServerTimeSeconds() / 1000L);
                    sortPromotePay[i].overTime = removePromotePay.overTime;
                    canUpdate = true;
                }
            }
        }
        Game.PromotePayNew();
    }

    /// <summary>
    /// Removes the activity with this id from the displayed list, re-sorts and raises
    /// Game.PromotePayNew. An unknown id changes nothing but still raises the notification.
    /// </summary>
    public void PromotePayRemove2(int promotePayId)
    {
        if (promotePayListContains(promotePayId))
        {
            for (int i = 0; i < sortPromotePay.Count; i++)
            {
                if (sortPromotePay[i].promotePayId == promotePayId)
                {
                    sortPromotePay.Remove(sortPromotePay[i]);
                }
            }
        }
        sortPromotePay.Sort(sortpro);
        Game.PromotePayNew();
    }


    //Android尊享项目在安卓手机中清秀显示与SDK测试显示不一样
    //特别注意：除了金额自动转换外，还需要对其他支付类型做兼容
    public Product_Pay getProductItem(string ID)
    {
        // Returns the cached product with this id when one exists. Otherwise it builds one from
        // config for the current client channel, trying the pay-reward table first and then the
        // pay table, caches it in the shared list and returns it, so every call yields a non-null
        // product.
        for (int i = 0; i < payItemList.Count; i++)
        {
            if (ID == payItemList[i].GetProductID())
            {
                return payItemList[i];
            }
        }

        int payType = 0;
        {
            payType = GamePlayerConfig.ClientChannel;
        }

        Product_Pay newProTem = new Product_Pay();
        newProTem.SetProductID(ID);

        string PriceStr = string.Empty;

        // 从 1-押金礼品包 得到价格
        ExlRow row = ExlField_PayReward.GetRowByGoodId(ID, payType);

        if (row == null)
        {
            //从 2-充值列表 得到价格
            row = ExlField_Pay.GetRowByGoodId(ID, payType);
            if (row != null)
            {
                PriceStr = (string)row.GetRowField(ExlField_Pay.Pay);
            }
            GameDebug.Log("ExlField_Pay  row == null==" + PriceStr + "    ID = " + ID + "   payType = " + payType, "MyDebug=");
        }
        else
        {
            PriceStr = (string)row.GetRowField(ExlField_PayReward.Pay);
            GameDebug.Log("ExlField_PayReward  row != null==" + PriceStr + "    ID = " + ID + "   payType = " + payType, "MyDebug=");
        }

        float price = 0;
        // A price string such as "4.99" becomes 4,990,000 micros. If parsing fails, no micros
        // price is set on the new product.
        if (float.TryParse(PriceStr, out price))
        {
            newProTem.SetPrice_Micros((long)((decimal)(price * 1000 * 1000)));
        }

        // 暂时都是用美刀显示，避免出现其他的币种
        newProTem.SetFormattedPrice("$" + PriceStr);

        // The product is cached even when no config row was found, so later lookups for this id
        // return the same object without reading config again.
        payItemList.Add(newProTem);

        return newProTem;
    }

    /// <summary>
    /// Replaces the reward list with the server's list and pushes reward conditions and buy limits
    /// to SdkforWin, using the test lists when isTestBuy is set and the regular lists otherwise. It
    /// then rebuilds the month-reward list from rewards whose specialGoods is 3. When bought ids
    /// are known, those ids are skipped and CheckIsHave blocks duplicates; when none are known,
    /// every such reward is added.
    /// </summary>
    public void S2CPayRewardList(S2CPayRewards payRewards)
    {
        _payRewardList = payRewards.payReward;
        if (SdkforWin.isTestBuy)
        {
            SdkforWin.SetRewardCNDALL(SdkforWin.testReward);
            SdkforWin.SetBuyLimit(SdkforWin.testBuyList);
        }
        else
        {
            SdkforWin.SetRewardCNDALL(SdkforWin.argList);
            SdkforWin.SetBuyLimit(SdkforWin.arg3List);
        }


        //New月卡
        if (_payMonthRewardList != null && _payMonthRewardList.Count > 0)
        {
            // The month list is rebuilt from scratch on each call, so rewards the server no longer
            // sends drop out of it.
            _payMonthRewardList.Clear();
        }
        GameDebug.Log("_havaBuyMonthRewardList===" + _havaBuyMonthRewardList.Count, "MyDebug=");
        if ((_havaBuyMonthRewardList != null) && (_havaBuyMonthRewardList.Count > 0))
        {
            for (int i = 0; i < _payRewardList.Count; i++)
            {
                GameDebug.Log("PayMgr S2CPayRewardList===" + _payRewardList[i].goodsId + ",, special good id ==" + _payRewardList[i].specialGoods, "MyDebug=");
                if (_payRewardList[i].specialGoods == 3)
                {
                    bool isHave = false;
                    for (int j = 0; j < _havaBuyMonthRewardList.Count; j++)
                    {
                        if (_havaBuyMonthRewardList[j] == _payRewardList[i].id)
                        {
                            isHave = true;
                            break;
                        }
                    }

                    if (!isHave)
                    {
                        var reward = GetPayRewardById(_payRewardList[i].id);
                        if (reward != null && !CheckIsHave(reward))
                            _payMonthRewardList.Add(reward);
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < _payRewardList.Count; i++)
            {
                GameDebug.Log("PayMgr S2CPayRewardList===" + _payRewardList[i].goodsId + ",, special good id ==" + _payRewardList[i].specialGoods, "MyDebug=");
                if (_payRewardList[i] != null)
                {
                    if (_payRewardList[i].specialGoods == 3)
                    {
                        _payMonthRewardList.Add(_payRewardList[i]);
                    }
                }
            }
        }
        Game.S2COnPayReward();
    }
    /// <summary>
    /// Returns the first reward with this id, or null when the list is null or no entry matches.
    /// </summary>
    public S2CPayReward GetPayRewardById(int id)
    {
        if (_payRewardList == null)
            return null;
        for (int i = 0; i < _payRewardList.Count; i++)
        {
            if (_payRewardList[i] != null && id == _payRewardList[i].id)
            {
                return _payRewardList[i];
            }
        }
        return null;
    }

    //往正式服上线之前，需要做兼容。有些服务器新增了这个接口，有些服务器没有新增这个接口
    public void InitMonthReward(PBInts list)
    {
        // Replaces the bought-id list with the server's ids and rebuilds the month list with the
        // same filter as S2CPayRewardList. Because both methods rebuild from both lists, the month
        // list reflects both lists whichever message arrives last.
        if (_havaBuyMonthRewardList != null)
        {
            _havaBuyMonthRewardList = list.ids;
        }
        if (_payMonthRewardList != null && _payMonthRewardList.Count > 0)
        {
            _payMonthRewardList.Clear();
        }

        if (_payRewardList != null && _payRewardList.Count > 0)
        {
            for (int i = 0; i < _payRewardList.Count; i++)
            {
                if (_payRewardList[i].specialGoods == 3)
                {
                    bool isHave = false;
                    for (int j = 0; j < _havaBuyMonthRewardList.Count; j++)
                    {
                        if (_havaBuyMonthRewardList[j] == _payRewardList[i].id)
                        {
                            isHave = true;
                            break;
                        }
                    }

                    if (!isHave)
                    {
                        var reward = GetPayRewardById(_payRewardList[i].id);
                        if (reward != null)
                            _payMonthRewardList.Add(reward);
                    }
                }
            }
            // Game.S2CMonthReward is raised only when a non-empty reward list is already present.
            Game.S2CMonthReward();
        }

    }
    /// <summary>
    /// Searches the filtered month list rather than the full reward list, so bought offers and
    /// rewards that are not month offers return null.
    /// </summary>
    public S2CPayReward GetPayMonthRewardByPayId(int id)
    {
        if (_payMonthRewardList != null)
        {
            for (int i = 0; i < _payMonthRewardList.Count; i++)
            {
                if (_payMonthRewardList[i].id == id)
                {
                    return _payMonthRewardList[i];
                }
            }
        }
        return null;
    }
    //检测是否有这个特惠礼包
    public bool CheckIsHaveByPayId(int id)
    {
        if (null != _payMonthRewardList)
        {
            for (int i = 0; i < _payMonthRewardList.Count; i++)
            {
                if (_payMonthRewardList[i].id == id)
                {
                    return true;
                }
            }
        }
        return false;
    }
    //检测是否买过这个特惠礼包
    public bool CheckHavePayIdInPayMonthRewardList(int id)
    {
        // Checks _havaBuyMonthRewardList, the ids already bought, rather than the month list
        // itself.
        if (null != _havaBuyMonthRewardList)
        {
            for (int i = 0; i < _havaBuyMonthRewardList.Count; i++)
            {
                if (_havaBuyMonthRewardList[i] == id)
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Returns the first reward in the given pay group regardless of its time window, or null if
    /// there is none.
    /// </summary>
    public S2CPayReward GetPayRewardByGroupId(int groupId)
    {
        for (int i = 0; i < _payRewardList.Count; i++)
        {
            if (_payRewardList[i] != null && _payRewardList[i].payGroup == groupId)
            {
                return _payRewardList[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Returns the first reward with this goods id that is currently available. Rewards with id
    /// 2000 or below are returned at once. Rewards above 2000 are returned only when the current
    /// time lies from startingTime up to, but not including, rewardTs, both converted by
    /// PayAcvitityList.endDateSeconds. A match outside its window lets the scan continue to later
    /// entries with the same goods id.
    /// </summary>
    public S2CPayReward GetPayRewardByGoodsId(string goodsId)
    {
        for (int i = 0; i < _payRewardList.Count; i++)
        {
            if (_payRewardList[i] != null && _payRewardList[i].goodsId.Equals(goodsId))
            {
                var time = (int)(Game.GetServerTimeSeconds() / 1000f);
                long Ctime = 0;
                long Ctimeend = 0;
                Ctime = long.Parse(PayAcvitityList.endDateSeconds(_payRewardList[i].startingTime));
                Ctimeend = long.Parse(PayAcvitityList.endDateSeconds(_payRewardList[i].rewardTs));

                bool isHaveMonthCard = _payRewardList[i].id > 2000 ? false : true;
                if (!isHaveMonthCard)
                {
                    if (time >= Ctime && time < Ctimeend)
                    {
                        return _payRewardList[i];
                    }
                }
                else
                {
                    return _payRewardList[i];
                }
            }
        }
        return null;
    }
    /// <summary>
    /// Keeps the same reward id from being added twice to the month list.
    /// </summary>
    private bool CheckIsHave(S2CPayReward info)
    {
        if (null != _payMonthRewardList)
        {
            for (int i = 0; i < _payMonthRewardList.Count; i++)
            {
                if (_payMonthRewardList[i].id == info.id)
                {
                    return true;
                }
            }
        }
        return false;
    }
}

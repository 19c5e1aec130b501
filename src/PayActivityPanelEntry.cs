/*
 * Drives one row of a pay-activity panel: each Init method takes an activity type, a table row and
 * the server's S2CPromotePay message, hides every reward widget, then shows the reward block and
 * the progress label and action button that fit that row and the player's state. All Init paths
 * store the promote id, type, row, reward id and state in fields that OnClickBtn reads to pick its
 * action and that promotePayUpdate uses to redraw the same row when a matching server update
 * arrives. Rewards are drawn with PayActivityItemList entries taken from a pool kept by
 * GetFreeItem, and plane rewards get a star row from SetPlaneStar. An Init method has to run
 * before a click or an update does anything useful, since those read the stored fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Behaviour attached to one activity row; the public fields are scene references that each Init
/// method turns on or off.
/// </summary>
public class PayActivityPanelEntry : MonoBehaviour
{
    public GameObject GetGoldObj;
    public UILabel GoldNumLab;
    public UISprite GoldSpr;

    public GameObject GetItemObj;
    public GameObject GetItemObjChild;
    public GameObject GetItemTable;

    public GameObject GetDayItemObj;
    public GameObject GetDayItemTable;
    public UISprite GetDaySpr;

    public GameObject GetCVObj;
    public GameObject GetCVObjChild;
    public UITexture GetCVIcon;
    public UILabel GetCVNameLab;

    public GameObject GetPlaneObj;
    public GameObject GetPlaneObjChild;
    public UITexture GetPlaneIcon;
    public UILabel GetPlaneNameLab;
    public UISprite GetPlaneQua;
    public GameObject PlaneStarLv;

    public GameObject GetRankRewardObj;
    public GameObject GetRankRewardTable;

    public GameObject Btns;
    public UILabel NeedLabel;
    public UILabel FinishLabel;
    public UIButton FunBtn;
    public UISprite FunBtnBg;
    public UILabel FunBtnLabel;

    /// <summary>
    /// Type chosen by the last Init call: 1 daily recharge, 2 consume, 3 growth fund, 4 total pay,
    /// 5 cost rank. OnClickBtn and promotePayUpdate branch on it.
    /// </summary>
    private int activityType;
    /// <summary>
    /// Promote id of the last message drawn; promotePayUpdate drops updates that carry any other
    /// id.
    /// </summary>
    private int curPromoteId;
    /// <summary>
    /// Last message drawn; OnClickBtn sends its promotePayId together with curId when claiming.
    /// </summary>
    private net_pb.S2CPromotePay curPromotePay;
    /// <summary>
    /// Reward id of the current row, matched against the message's rewards list.
    /// </summary>
    private int curId;
    /// <summary>
    /// Reward state for this row. 0 makes the button open a place to progress, 1 makes it claim the
    /// reward, 2 shows the row as done. Init methods can overwrite the server value with one
    /// computed from progress.
    /// </summary>
    private int curState;

    /// <summary>
    /// Row kept so promotePayUpdate can redraw without the caller passing it again.
    /// </summary>
    private ExlRow tempLine;

    /// <summary>
    /// Pool of every item entry this row has created, reused across redraws by GetFreeItem.
    /// </summary>
    List<PayActivityItemList> totalEntry = new List<PayActivityItemList>();
    /// <summary>
    /// Loaded on first need by SetPlaneStar and kept for later calls.
    /// </summary>
    private GameObject starSprPrefab;
    /// <summary>
    /// Loaded on first need by GetFreeItem and kept for later calls.
    /// </summary>
    private GameObject itemlistPrefab;

    private void Awake()
    {
        // Subscribes for the lifetime of the object; OnDestroy removes the same handler so the
        // game singleton keeps no reference to a destroyed row.
        Singleton<Game>.Instance.OnPromotePayEvt += promotePayUpdate;
    }

    private void OnDestroy()
    {
        Singleton<Game>.Instance.OnPromotePayEvt -= promotePayUpdate;
    }

    /// <summary>
    /// Redraws the row with the new message by calling the Init method that matches the stored
    /// type. Only types 1 to 4 are handled, so rows drawn by InitConsume_2 are not redrawn here.
    /// </summary>
    private void promotePayUpdate(net_pb.S2CPromotePay promotePay)
    {
        // A null message gets past this check; each Init method then hides all reward widgets and
        // returns at its own null check.
        if (promotePay != null && promotePay.promotePayId != curPromoteId)
        {
            return;
        }
        if (activityType == 1)
        {
            // isEnd is passed as false, so a redraw never shows the ended text even if the first
            // draw did.
            InitDailyRecharge(activityType, tempLine, promotePay,false);
        }
        else if (activityType == 2)
        {
            InitConsume(activityType, tempLine, promotePay, false);
        }
        else if (activityType == 3)
        {
            InitGrowthFund(activityType, tempLine, promotePay);
        }
        else if (activityType == 4)
        {
            InitTotalPay(activityType, tempLine, promotePay);
        }
    }

    /// <summary>
    /// Draws a total-pay row (type 4). The target is the row's product price times its Arg field
    /// divided by 1000000, and the current amount is the summed price of the message's goodsIds;
    /// reaching the target sets state 1 unless the server already reports state 2.
    /// </summary>
    public void InitTotalPay(int type, ExlRow line, net_pb.S2CPromotePay promotePay)
    {
        // Every reward block is hidden first so nothing from an earlier draw of this row stays
        // visible; the branch below turns on only the one it needs.
        GetGoldObj.SetActive(false);
        GetItemObj.SetActive(false);
        GetDayItemObj.SetActive(false);
        GetPlaneObj.SetActive(false);
        GetCVObj.SetActive(false);
        GetRankRewardObj.SetActive(false);

        // With no message the row stays empty and no field changes; with no row the ids and type
        // are stored but nothing is drawn.
        if (promotePay == null)
        {
            return;
        }
        curPromotePay = promotePay;
        curPromoteId = promotePay.promotePayId;
        activityType = type;
        if (line == null)
        {
            return;
        }
        tempLine = line;
        curId = (int)line.GetRowField(ExlField_DailyRecharge.ID);

        List<PayActivityItemList> itemLists = new List<PayActivityItemList>();

        //查找当前奖励状态
        for (int i = 0; i < promotePay.rewards.Count; i++)
        {
            if (promotePay.rewards[i].rewardId == curId)
            {
                curState = promotePay.rewards[i].state;
            }
        }
        GameDebug.Log("---entry  activityType===" + activityType + ",promotePay promotePayId==  " + promotePay.promotePayId + ", date ===" + promotePay.beginDate, "MyDebug=");
        // Buttons stay hidden unless the type branch below turns them on.
        Btns.SetActive(false);

        if (activityType == 4)
        {
            Btns.SetActive(true);
            string buyStr = (string)line.GetRowField(ExlField_TotalRecharge.GoodsID_GP);
            int payShould = (int)line.GetRowField(ExlField_TotalRecharge.Arg);
            string price = string.Empty;
            float curPay = 0;
          
            // Keeps only the currency part of the store's formatted price, dropping digits and the
            // dot (ASCII 0x30–0x39 and 0x2e); the && binds tighter than ||, so the test is digit
            // or dot. For "$4.99" price becomes "$", and for "4.99 €" it becomes " €".
            Product_Pay payItemInfo = Game.PayMsg.getProductItem(buyStr);
            if (payItemInfo != null)
            {
                string formatStr = payItemInfo.GetFormat_Price();
                for (int i = 0; i < formatStr.Length; i++)
                {
                    int c = formatStr[i];
                    if (0x30 <= c && c <= 0x39 || c == 0x2e)
                    {
                        continue;
                    }
                    else
                    {
                        price += formatStr[i];
                    }
                }
            }
            // Target amount: for GetPrice() of 2000000 and Arg 3 this gives 6.0, shown as "6.00"
            // in maxStr.
            double max = payItemInfo.GetPrice() * (payShould * 1.0f) / 1000000f;
            curPay = Game.PayMsg.GetAllPrice(promotePay.goodsIds);
            // Current paid amount with the currency symbol in front, two decimals, e.g. "$" and
            // 3.5 give "$3.50".
            string finalpay = price + String.Format("{0:f2}", curPay);
            string maxStr = string.Format("{0:f2}", max);
            GameDebug.Log("activityType == 4  max== "+max+",, maxStr = "+maxStr+",payItemInfo.GetPrice()=="+payItemInfo.GetPrice()+", payshould=="+payShould+", goodsId=="+buyStr+ ",  curTotalPay=="+curPay+",  finalpay==="+finalpay, "MyDebug=");
            int rewardType = (int)line.GetRowField(ExlField_TotalRecharge.RewardType);
            // RewardType picks the widget: 1 up to three item entries, 2 a plane card, 3 a CV
            // card. Reward ids of 0 or -1 count as empty slots.
            if (rewardType == 1)
            {
                GetItemObj.SetActive(true);
                // Turning off every child of the table frees the pooled entries placed there
                // earlier, so GetFreeItem can hand them out again.
                for (int i = 0; i < GetItemTable.transform.childCount; i++)
                {
                    GetItemTable.transform.GetChild(i).gameObject.SetActive(false);
                }
                int rewardId1 = (int)line.GetRowField(ExlField_TotalRecharge.RewardID_1);
                if (rewardId1 != 0 && rewardId1 != -1)
                {
                    PayActivityItemList item = GetFreeItem(GetItemTable);
                    item.Init(rewardId1, (int)line.GetRowField(ExlField_TotalRecharge.RewardNUM_1));
                    itemLists.Add(item);
                }
                int rewardId2 = (int)line.GetRowField(ExlField_TotalRecharge.RewardID_2);
                if (rewardId2 != 0 && rewardId2 != -1)
                {
                    PayActivityItemList item = GetFreeItem(GetItemTable);
                    item.Init(rewardId2, (int)line.GetRowField(ExlField_TotalRecharge.RewardNUM_2));
                    itemLists.Add(item);
                }
                int rewardId3 = (int)line.GetRowField(ExlField_TotalRecharge.RewardID_3);
                if (rewardId3 != 0 && rewardId3 != -1)
                {
                    PayActivityItemList item = GetFreeItem(GetItemTable);
                    item.Init(rewardId3, (int)line.GetRowField(ExlField_TotalRecharge.RewardNUM_3));
                    itemLists.Add(item);
                }
                // UITable only lays out its children when Reposition is called, so it runs after
                // all entries are added.
                GetItemTable.GetComponent<UITable>().Reposition();
                GetItemObj.GetComponent<PayGetItemControl>().SetIsActive(true);
            }
            else if (rewardType == 2)
            {
                GetPlaneObj.SetActive(true);
                int rewardId1 = (int)line.GetRowField(ExlField_TotalRecharge.RewardID_1);
                if (rewardId1 != 0 && rewardId1 != -1)
                {
                    GetPlaneIcon.mainTexture = GameAssetCache.LoadTexture(ExlField_Item.GetItemRes(rewardId1));
                    GetPlaneNameLab.text = ExlField_Item.GetItemName(rewardId1, 0);
                    GetPlaneQua.color = AirItemList.GetqualityLineIcon(ExlField_Item.GetItemQua(rewardId1));
                    int lv = ExlField_AirPlane.GetPlaneStartCount(rewardId1);
                    SetPlaneStar(lv);
                    GetPlaneObj.GetComponent<PayGetPlaneControl>().InitPlane(rewardId1);
                }
                GetPlaneObj.GetComponent<PayGetPlaneControl>().SetIsActive(true);
            }
            else if (rewardType == 3)
            {
                GetCVObj.SetActive(true);
                int cvQua = 0;
                int rewardId1 = (int)line.GetRowField(ExlField_TotalRecharge.RewardID_1);
                // The CV id comes from the item's Arg1; the card is filled only when that id is
                // not 0 or -1, and cvQua stays 0 otherwise.
                int cvId = ExlField_Item.GetItemArg1(rewardId1);
                if (cvId != 0 && cvId != -1)
                {
                    GetCVIcon.mainTexture = GameAssetCache.LoadTexture(ExlField_CVData.GetBodyRes(cvId));
                    GetCVNameLab.text = ExlField_CVData.GetName(cvId);
                    cvQua = ExlField_CVData.GetQuality(cvId);
                    GetCVObj.GetComponent<PayGetCVControl>().Init(cvId);
                    GetCVObj.GetComponent<PayGetCVControl>().SetDesActive(false);
                }
                GetCVObj.GetComponent<PayGetCVControl>().SetIsActive(true, cvQua);
            }
            GoldSpr.gameObject.SetActive(false);

            // Already claimed: the finish text replaces the progress label, and every reward
            // widget and the new item entries are set inactive. The method returns here, so the
            // button keeps whatever look it had.
            if (curState == 2)
            {
                FinishLabel.gameObject.SetActive(true);
                FinishLabel.text = ExlDataMgr.GetText(3580 + 1232);
                NeedLabel.gameObject.SetActive(false);
                GetItemObj.GetComponent<PayGetItemControl>().SetIsActive(false);
                GetPlaneObj.GetComponent<PayGetPlaneControl>().SetIsActive(false);
                GetCVObj.GetComponent<PayGetCVControl>().SetIsActive(false, 1);
                for (int i = 0; i < itemLists.Count; i++)
                {
                    if (itemLists[i] != null)
                    {
                        itemLists[i].SetIsActive(false);
                    }
                }
                return;
            }
            else
            {
                // Target reached: curState becomes 1 so a click claims. Both sides of the label
                // carry the NGUI hex color tag, while the unreached case below tags only the
                // target.
                if (curPay >= max)
                {
                    curState = 1;
                    FinishLabel.gameObject.SetActive(false);
                    NeedLabel.gameObject.SetActive(true);

                    NeedLabel.text = "[9BFF7C]" + finalpay + "/[9BFF7C]" + maxStr;
                    FunBtn.normalSprite = "TY-ANzi-xiao";
                    FunBtn.hoverSprite = "TY-ANzi-xiao-01";
                    FunBtn.pressedSprite = "TY-ANzi-xiao-01";
                    FunBtn.disabledSprite = "TY-ANzi-xiao-01";
                    FunBtn.enabled = true;
                    FunBtnBg.gameObject.SetActive(true);
                    FunBtn.defaultColor = new Color(255 / 255f, 255 / 255f, 255 / 255f);
                    FunBtnLabel.text = ExlDataMgr.GetText(211);
                    FunBtnLabel.color = new Color(255 / 255f, 255 / 255f, 255 / 255f);
                }
                else
                {
                    // Target not reached: curState becomes 0 so a click opens the pay panel in
                    // OnClickBtn.
                    curState = 0;
                    FinishLabel.gameObject.SetActive(false);
                    NeedLabel.gameObject.SetActive(true);

                    NeedLabel.text = finalpay + "/" + "[9BFF7C]" + maxStr;
                    FunBtn.normalSprite = "TY-ANhuang-xiao";
                    FunBtn.hoverSprite = "TY-ANhuang-xiao-01";
                    FunBtn.pressedSprite = "TY-ANhuang-xiao-01";
                    FunBtn.disabledSprite = "TY-ANhuang-xiao-01";
                    FunBtn.enabled = true;
                    FunBtnLabel.text = ExlDataMgr.GetText(2000336);
                    FunBtnBg.gameObject.SetActive(true);
                    FunBtn.defaultColor = new Color(255 / 255f, 255 / 255f, 255 / 255f);
                    FunBtnLabel.color = new Color(255 / 255f, 255 / 255f, 255 / 255f);
                }
            }
        }
        
    }

    /// <summary>
    /// Draws a growth-fund row (type 3). It shows the fund amount as gold and judges progress by
    /// comparing the level of building id 1 with the row's Level field.
    /// </summary>
    public void InitGrowthFund(int type, ExlRow line, net_pb.S2CPromotePay promotePay)
    {
        GetGoldObj.SetActive(false);
        GetItemObj.SetActive(false);
        GetDayItemObj.SetActive(false);
        GetPlaneObj.SetActive(false);
        GetCVObj.SetActive(false);
        GetRankRewardObj.SetActive(false);

        if (promotePay == null)
        {
            return;
        }
        curPromotePay = promotePay;
        curPromoteId = promotePay.promotePayId;
        activityType = type;
        if (line == null)
        {
            return;
        }
        tempLine = line;
        // The id is read through the daily-recharge field for this row kind too; it is what gets
        // matched against the rewards list.
        curId = (int)line.GetRowField(ExlField_DailyRecharge.ID);

        List<PayActivityItemList> itemLists = new List<PayActivityItemList>();

        //查找当前奖励状态
        for (int i = 0; i < promotePay.rewards.Count; i++)
        {
            if (promotePay.rewards[i].rewardId == curId)
            {
                curState = promotePay.rewards[i].state;
            }
        }
        GameDebug.Log("---entry  activityType===" + activityType + ",promotePay promotePayId==  " + promotePay.promotePayId + ", date ===" + promotePay.beginDate, "MyDebug=");
        Btns.SetActive(false);

        if (activityType == 3)
        {
            Btns.SetActive(true);
            GetGoldObj.SetActive(true);
            if (line != null)
            {
                // Fund amount formatted by ToQianFenHaoString before being shown in the gold
                // label.
                GoldNumLab.text = GameCoinUtil.ToQianFenHaoString((int)line.GetRowField(ExlField_GrowthFund.Fund));
            }
            int needLv = (int)line.GetRowField(ExlField_GrowthFund.Level);
            GetGoldObj.GetComponent<PayGetGoldControl>().SetIsActive(true);
            GoldSpr.gameObject.SetActive(false);

            // Any condValue other than 1 shows only the level requirement text and returns from
            // the branch without setting the button or changing curState.
            if (promotePay.condValue != 1)
            {
                FinishLabel.gameObject.SetActive(true);
                NeedLabel.gameObject.SetActive(false);
                if (line != null)
                {
                    FinishLabel.text = string.Format(ExlDataMgr.GetText(5055), (int)line.GetRowField(ExlField_GrowthFund.Level));
                }
            }
            else if (curState == 2)
            {
                FinishLabel.gameObject.SetActive(true);
                FinishLabel.text = ExlDataMgr.GetText(4812);
                NeedLabel.gameObject.SetActive(false);
                GetGoldObj.GetComponent<PayGetGoldControl>().SetIsActive(false);
            }
            else
            {
                // Building id 1 at or above the row's Level makes the reward claimable; e.g. Level
                // 10 and building level 12 sets curState 1, and building level 8 sets 0.
                if (Game.CityMgr.GetBuildingInfoById(1).level >= needLv)
                {
                    curState = 1;
                    FinishLabel.gameObject.SetActive(false);
                    NeedLabel.gameObject.SetActive(true);
                    if (line != null)
                    {
                        NeedLabel.text = "[9BFF7C]" + string.Format(ExlDataMgr.GetText(5055), (int)line.GetRowField(ExlField_GrowthFund.Level));
                    }
                    FunBtn.enabled = true;
                    FunBtn.normalSprite = "TY-ANzi-xiao";
                    FunBtn.hoverSprite = "TY-ANzi-xiao-01";
                    FunBtn.pressedSprite = "TY-ANzi-xiao-01";
                    FunBtn.disabledSprite = "TY-ANzi-xiao-01";
                    FunBtnLabel.text = ExlDataMgr.GetText(211); 
                    FunBtnBg.gameObject.SetActive(true);
                    FunBtn.defaultColor = new Color(255 / 255f, 255 / 255f, 255 / 255f);
                    FunBtnLabel.color = new Color(255 / 255f, 255 / 255f, 255 / 255f);
                }
                else
                {
                    // Not reached: a click in state 0 sends the player to building 1 through
                    // OpenBuilding.
                    curState = 0;
                    FinishLabel.gameObject.SetActive(false);
                    NeedLabel.gameObject.SetActive(true);
                    if (line != null)
                    {
                        NeedLabel.text = string.Format(ExlDataMgr.GetText(5055), (int)line.GetRowField(ExlField_GrowthFund.Level));
                    }
                    FunBtn.enabled = true;
                    FunBtn.normalSprite = "TY-ANlan-xiao";
                    FunBtn.hoverSprite = "TY-ANlan-xiao-01";
                    FunBtn.pressedSprite = "TY-ANlan-xiao-01";
                    FunBtn.disabledSprite = "TY-ANlan-xiao-01";
                    FunBtnLabel.text = ExlDataMgr.GetText(1072);
                    FunBtnBg.gameObject.SetActive(true);
                    FunBtn.defaultColor = new Color(255 / 255f, 255 / 255f, 255 / 255f);
                    FunBtnLabel.color = new Color(255 / 255f, 255 / 255f, 255 / 255f);
                }
            }
        }
        
    }

    /// <summary>
    /// Draws a daily-recharge row (type 1) for one day of the activity. Progress counts only on the
    /// day the row belongs to, found from the days elapsed since the message's beginDate. isEnd
    /// shows the ended text and skips all button setup.
    /// </summary>
    public void InitDailyRecharge(int type,ExlRow line, net_pb.S2CPromotePay promotePay,bool isEnd = false)
    {
        GetGoldObj.SetActive(false);
        GetItemObj.SetActive(false);
        GetDayItemObj.SetActive(false);
        GetPlaneObj.SetActive(false);
        GetCVObj.SetActive(false);
        GetRankRewardObj.SetActive(false);

        if (promotePay == null)
        {
            return;
        }
        curPromotePay = promotePay;
        curPromoteId = promotePay.promotePayId;
        activityType = type;
        if (line == null)
        {
            return;
        }
        tempLine = line;
        curId = (int)line.GetRowField(ExlField_DailyRecharge.ID);

        List<PayActivityItemList> itemLists = new List<PayActivityItemList>();

        //查找当前奖励状态
        for (int i = 0; i < promotePay.rewards.Count; i++)
        {
            if (promotePay.rewards[i].rewardId == curId)
            {
                curState = promotePay.rewards[i].state;
            }
        }
        GameDebug.Log("---entry  activityType==="+activityType+",promotePay promotePayId==  "+promotePay.promotePayId+ ", date ===" + promotePay.beginDate, "MyDebug=");
        Btns.SetActive(false);

        if (activityType == 1)
        {
            string buyStr = (string)line.GetRowField(ExlField_DailyRecharge.GoodsID_GP);
            int payShould = (int)line.GetRowField(ExlField_DailyRecharge.Arg);
            int day = (int)line.GetRowField(ExlField_DailyRecharge.Day);
            // Sprite name is "JS-" followed by the row's day number, e.g. day 3 gives "JS-3".
            GetDaySpr.spriteName = "JS-" + day;

            string price = string.Empty;

            Product_Pay payItemInfo = Game.PayMsg.getProductItem(buyStr);
            if (payItemInfo != null)
            {
                string formatStr = payItemInfo.GetFormat_Price();
                for (int i = 0; i < formatStr.Length; i++)
                {
                    int c = formatStr[i];
                    if (0x30 <= c && c <= 0x39 || c == 0x2e)
                    {
                        continue;
                    }
                    else
                    {
                        price += formatStr[i];
                    }
                }
            }

            double max = payItemInfo.GetPrice() * (payShould * 1.0f) / 1000000f;
            // Current server time is turned into a date string and parsed back with
            // Convert.ToDateTime, the same way beginDate is parsed; a string that cannot be parsed
            // under the current culture makes Convert.ToDateTime throw FormatException.
            string curDate = DateTimeExtend.ToTimeFormatStringByQuan((int)(Game.GetServerTimeSeconds() / 1000), 1);
            string maxStr = string.Format("{0:f2}", max);
            GameDebug.Log("=====curDate==="+curDate+"", "MyDebug=");
            DateTime d1 = Convert.ToDateTime(promotePay.beginDate);
            GameDebug.Log("d1 string ==" + d1.ToString(), "MyDebug=");

            DateTime d2 = Convert.ToDateTime(curDate);
            GameDebug.Log("d2.ToString== " + d2.ToString() + ", d1 string ==" + d1.ToString(), "MyDebug=");

            string finalpay = string.Empty;
            // ts.Days + 1 is the current day of the activity counted from 1: a beginDate two days
            // earlier gives ts.Days 2, so today is day 3.
            TimeSpan ts = d2.Subtract(d1);
            float curPay = Game.PayMsg.GetAllPrice(promotePay.goodsIds);
            
            // Only today's row shows the live amount; a past or future row shows the full target
            // if it is claimable (state 1) and 0.00 otherwise.
            if (ts.Days + 1 == day)
            {
                finalpay = price + String.Format("{0:f2}", curPay);
            }
            else
            {
                if (curState == 1)
                {
                    finalpay = price + String.Format("{0:f2}", max);
                }
                else
                {
                    finalpay = price + String.Format("{0:f2}", 0);
                }
            }

            GameDebug.Log("---entry  activityType11111===,curTotalPay == " + curPay + ",finalpay==" + finalpay + ",ts.Days + 1 ==" + ts.Days + 1, "MyDebug=");

            int type1 = (int)line.GetRowField(ExlField_DailyRecharge.Type);
            int rewardType = (int)line.GetRowField(ExlField_DailyRecharge.RewardType);
            // Reward widgets are drawn only when the row's Type is 1; for other types the row
            // shows just the label and button.
            if (type1 == 1)
            {
                if (rewardType == 1)
                {
                    GetDayItemObj.SetActive(true);
                    // Same pool release as in the other tables: hiding the children lets
                    // GetFreeItem reuse the entries parented here.
                    for (int i = 0; i < GetDayItemTable.transform.childCount; i++)
                    {
                        GetDayItemTable.transform.GetChild(i).gameObject.SetActive(false);
                    }
                    int rewardId1 = (int)line.GetRowField(ExlField_DailyRecharge.RewardID_1);
                    if (rewardId1 != 0 && rewardId1 != -1)
                    {
                        PayActivityItemList item = GetFreeItem(GetDayItemTable);
                        item.Init(rewardId1, (int)line.GetRowField(ExlField_DailyRecharge.RewardNUM_1));
                        itemLists.Add(item);
                    }
                    int rewardId2 = (int)line.GetRowField(ExlField_DailyRecharge.RewardID_2);
                    if (rewardId2 != 0 && rewardId2 != -1)
                    {
                        PayActivityItemList item = GetFreeItem(GetDayItemTable);
                        item.Init(rewardId2, (int)line.GetRowField(ExlField_DailyRecharge.RewardNUM_2));
                        itemLists.Add(item);
                    }
                    int rewardId3 = (int)line.GetRowField(ExlField_DailyRecharge.RewardID_3);
                    if (rewardId3 != 0 && rewardId3 != -1)
                    {
                        PayActivityItemList item = GetFreeItem(GetDayItemTable);
                        item.Init(rewardId3, (int)line.GetRowField(ExlField_DailyRecharge.RewardNUM_3));
                        itemLists.Add(item);
                    } 
                    GetDayItemTable.GetComponent<UITable>().Reposition();
                    GetDayItemObj.GetComponent<PayGetDayItemControl>().SetIsActive(true);
                }
                else if (rewardType == 2)
                {
                    GetPlaneObj.SetActive(true);
                    int rewardId1 = (int)line.GetRowField(ExlField_DailyRecharge.RewardID_1);
                    if (rewardId1 != 0 && rewardId1 != -1)
                    {
                        int lv = ExlField_AirPlane.GetPlaneStartCount(rewardId1);
                        GetPlaneIcon.mainTexture = GameAssetCache.LoadTexture(ExlField_Item.GetItemRes(rewardId1));
                        GetPlaneNameLab.text = ExlField_Item.GetItemName(rewardId1, 0);
                        GetPlaneQua.color = AirItemList.GetqualityLineIcon(ExlField_Item.GetItemQua(rewardId1));
                        GetPlaneObj.GetComponent<PayGetPlaneControl>().InitPlane(rewardId1);
                        SetPlaneStar(lv);
                    }
                    GetPlaneObj.GetComponent<PayGetPlaneControl>().SetIsActive(true);
                }
                else if (rewardType == 3)
                {
                    GetCVObj.SetActive(true);
                    int cvQua = 0;
                    int rewardId1 = (int)line.GetRowField(ExlField_DailyRecharge.RewardID_1);
                    int cvId = ExlField_Item.GetItemArg1(rewardId1);
                    if (cvId != 0 && cvId != -1)
                    {
                        GetCVIcon.mainTexture = GameAssetCache.LoadTexture(ExlField_CVData.GetBodyRes(cvId));
                        GetCVNameLab.text = ExlField_CVData.GetName(cvId);
                        cvQua = ExlField_CVData.GetQuality(cvId);
                        GetCVObj.GetComponent<PayGetCVControl>().Init(cvId);
                    }
                    GetCVObj.GetComponent<PayGetCVControl>().SetDesActive(false);
                    GetCVObj.GetComponent<PayGetCVControl>().SetIsActive(true, cvQua);
                }
                GetDayItemTable.GetComponent<UITable>().Reposition();
            }
            // Buttons are shown for every daily row, whatever its Type.
            Btns.SetActive(true);
            GoldSpr.gameObject.SetActive(false);
            // Ended activity: the finish text is shown and the method returns before curState or
            // the button are touched.
            if (isEnd)
            {
                FinishLabel.gameObject.SetActive(true);
                FinishLabel.text = ExlDataMgr.GetText(2000422);
                NeedLabel.gameObject.SetActive(false);
                return;
            }
            // State 0 splits three ways by day: a past day shows the missed text with rewards
            // inactive, today compares the amount with the target, and a future day disables the
            // button.
            if (curState == 0)
            {
         
                if (ts.Days + 1 > day)
                {
                    FinishLabel.gameObject.SetActive(true);
                    FinishLabel.text = ExlDataMgr.GetText(4813);
                    NeedLabel.gameObject.SetActive(false);
                    GetDayItemObj.GetComponent<PayGetDayItemControl>().SetIsActive(false);
                    GetPlaneObj.GetComponent<PayGetPlaneControl>().SetIsActive(false);
                    GetCVObj.GetComponent<PayGetCVControl>().SetIsActive(false, 1);
                    for (int i = 0; i < itemLists.Count; i++)
                    {
                        if (itemLists[i] != null)
                        {
                            itemLists[i].SetIsActive(false);
                        }
                    }
                }
                else if (ts.Days + 1 == day)
                {
                    // On today's row, reaching the target sets curState 1 so a click claims the
                    // reward; curState stays 0 otherwise and a click opens the pay panel.
                    if(curPay >= max)
                    {
                        curState = 1;
                        FinishLabel.gameObject.SetActive(false);
                        NeedLabel.gameObject.SetActive(true);
                        
                        NeedLabel.text = "[9BFF7C]" + finalpay +"/"+ "[9BFF7C]" + maxStr ;
                        FunBtn.normalSprite = "TY-ANzi-xiao";
                        FunBtn.hoverSprite = "TY-ANzi-xiao-01";
                        FunBtn.pressedSprite = "TY-ANzi-xiao-01";
                        FunBtn.disabledSprite = "TY-ANzi-xiao-01";
                        FunBtn.enabled = true;
                        FunBtnBg.gameObject.SetActive(true);
                        FunBtn.defaultColor = new Color(255 / 255f, 255 / 255f, 255 / 255f);
                        FunBtnLabel.text = ExlDataMgr.GetText(211);
                        FunBtnLabel.color = new Color(255 / 255f, 255 / 255f, 255 / 255f);
                    }
                    else
                    {
                        FinishLabel.gameObject.SetActive(false);
                        NeedLabel.gameObject.SetActive(true);
                        
                        NeedLabel.text = finalpay + "/" + "[9BFF7C]" + maxStr;
                        FunBtn.normalSprite = "TY-ANhuang-xiao";
                        FunBtn.hoverSprite = "TY-ANhuang-xiao-01";
                        FunBtn.pressedSprite = "TY-ANhuang-xiao-01";
                        FunBtn.disabledSprite = "TY-ANhuang-xiao-01";
                        FunBtn.enabled = true;
                        FunBtnBg.gameObject.SetActive(true);
                        FunBtn.defaultColor = new Color(255 / 255f, 255 / 255f, 255 / 255f);
                        FunBtnLabel.text = ExlDataMgr.GetText(2000336);
                        FunBtnLabel.color = new Color(255 / 255f, 255 / 255f, 255 / 255f);
                    }

                }
                else
                {
                    // Future day: FunBtn.enabled false stops clicks and the label gets a fixed
                    // RGB(251,191,7) color in place of the white used elsewhere.
                    FinishLabel.gameObject.SetActive(false);
                    NeedLabel.gameObject.SetActive(true);
                    
                    NeedLabel.text = finalpay + "/" + "[9BFF7C]" + maxStr;
                    FunBtn.enabled = false;
                    FunBtnBg.gameObject.SetActive(false);
                    FunBtnLabel.text = ExlDataMgr.GetText(2732);
                    FunBtnLabel.color= new Color(251 / 255f, 191 / 255f, 7 / 255f);
                    //灰色按钮
                }
            }
            else if (curState == 1)
            {
                FinishLabel.gameObject.SetActive(false);
                NeedLabel.gameObject.SetActive(true);

                NeedLabel.text = "[9BFF7C]" + finalpay + "/" + "[9BFF7C]" + maxStr;
                FunBtn.normalSprite = "TY-ANzi-xiao";
                FunBtn.hoverSprite = "TY-ANzi-xiao-01";
                FunBtn.pressedSprite = "TY-ANzi-xiao-01";
                FunBtn.disabledSprite = "TY-ANzi-xiao-01";
                FunBtn.enabled = true;
                FunBtnBg.gameObject.SetActive(true);
                FunBtn.defaultColor = new Color(255 / 255f, 255 / 255f, 255 / 255f);
                FunBtnLabel.text = ExlDataMgr.GetText(211);
                FunBtnLabel.color = new Color(255 / 255f, 255 / 255f, 255 / 255f);
            }
            else if (curState == 2)
            {
                FinishLabel.gameObject.SetActive(true);
                FinishLabel.text = ExlDataMgr.GetText(4812);
                NeedLabel.gameObject.SetActive(false);
                GetDayItemObj.GetComponent<PayGetDayItemControl>().SetIsActive(false);
                GetPlaneObj.GetComponent<PayGetPlaneControl>().SetIsActive(false);
                GetCVObj.GetComponent<PayGetCVControl>().SetIsActive(false, 1);
                for (int i = 0; i < itemLists.Count; i++)
                {
                    if (itemLists[i] != null)
                    {
                        itemLists[i].SetIsActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Draws a consume row (type 2). Progress is the message's condValue against the row's Cost,
    /// shown as "condValue/Cost", and the gold sprite is shown next to it.
    /// </summary>
    public void InitConsume(int type, ExlRow line, net_pb.S2CPromotePay promotePay, bool isEnd = false)
    {
        GetGoldObj.SetActive(false);
        GetItemObj.SetActive(false);
        GetDayItemObj.SetActive(false);
        GetPlaneObj.SetActive(false);
        GetCVObj.SetActive(false);
        GetRankRewardObj.SetActive(false);

        if (promotePay == null)
        {
            return;
        }
        curPromotePay = promotePay;
        curPromoteId = promotePay.promotePayId;
        activityType = type;
        if (line == null)
        {
            return;
        }
        tempLine = line;
        curId = (int)line.GetRowField(ExlField_DailyRecharge.ID);

        List<PayActivityItemList> itemLists = new List<PayActivityItemList>();

        //查找当前奖励状态
        for (int i = 0; i < promotePay.rewards.Count; i++)
        {
            if (promotePay.rewards[i].rewardId == curId)
            {
                curState = promotePay.rewards[i].state;
            }
        }
        GameDebug.Log("---entry  activityType===" + activityType + ",promotePay promotePayId==  " + promotePay.promotePayId + ", date ===" + promotePay.beginDate, "MyDebug=");
        Btns.SetActive(false);
        if (activityType == 2)
        {
            // The same null test already returned earlier, so this check passes whenever the
            // branch is reached.
            if (line == null)
            {
                return;
            }
            // Target amount for this row; compared as an int with condValue below.
            int cost = (int)line.GetRowField(ExlField_TotalCost.Cost);
            int rewardType = (int)line.GetRowField(ExlField_TotalCost.RewardType);
            if (rewardType == 1)
            {
                GetItemObj.SetActive(true);
                for (int i = 0; i < GetItemTable.transform.childCount; i++)
                {
                    GetItemTable.transform.GetChild(i).gameObject.SetActive(false);
                }
                int rewardId1 = (int)line.GetRowField(ExlField_TotalCost.RewardID_1);
                if (rewardId1 != 0 && rewardId1 != -1)
                {
                    PayActivityItemList item = GetFreeItem(GetItemTable);
                    item.Init(rewardId1, (int)line.GetRowField(ExlField_TotalCost.RewardNUM_1));
                    itemLists.Add(item);
                }
                int rewardId2 = (int)line.GetRowField(ExlField_TotalCost.RewardID_2);
                if (rewardId2 != 0 && rewardId2 != -1)
                {
                    PayActivityItemList item = GetFreeItem(GetItemTable);
                    item.Init(rewardId2, (int)line.GetRowField(ExlField_TotalCost.RewardNUM_2));
                    itemLists.Add(item);
                }
                int rewardId3 = (int)line.GetRowField(ExlField_TotalCost.RewardID_3);
                if (rewardId3 != 0 && rewardId3 != -1)
                {
                    PayActivityItemList item = GetFreeItem(GetItemTable);
                    item.Init(rewardId3, (int)line.GetRowField(ExlField_TotalCost.RewardNUM_3));
                    itemLists.Add(item);
                }
                GetItemObj.GetComponent<PayGetItemControl>().SetIsActive(true);
            }
            else if (rewardType == 2)
            {
                GetPlaneObj.SetActive(true);
                int rewardId1 = (int)line.GetRowField(ExlField_TotalCost.RewardID_1);
                if (rewardId1 != 0 && rewardId1 != -1)
                {
                    GetPlaneIcon.mainTexture = GameAssetCache.LoadTexture(ExlField_Item.GetItemRes(rewardId1));
                    GetPlaneNameLab.text = ExlField_Item.GetItemName(rewardId1, 0);
                    GetPlaneQua.color = AirItemList.GetqualityLineIcon(ExlField_Item.GetItemQua(rewardId1));
                    int lv = ExlField_AirPlane.GetPlaneStartCount(rewardId1);
                    SetPlaneStar(lv);
                    GetPlaneObj.GetComponent<PayGetPlaneControl>().InitPlane(rewardId1);
                }
                GetPlaneObj.GetComponent<PayGetPlaneControl>().SetIsActive(true);
            }
            else if (rewardType == 3)
            {
                GetCVObj.SetActive(true);
                int cvQua = 0;
                int rewardId1 = (int)line.GetRowField(ExlField_TotalCost.RewardID_1);
                int cvId = ExlField_Item.GetItemArg1(rewardId1);
                GetCVIcon.mainTexture = GameAssetCache.LoadTexture(ExlField_CVData.GetBodyRes(cvId));
                GetCVNameLab.text = ExlField_CVData.GetName(cvId);
                cvQua = ExlField_CVData.GetQuality(cvId);
                GetCVObj.GetComponent<PayGetCVControl>().Init(cvId);
                GetCVObj.GetComponent<PayGetCVControl>().SetDesActive(false);
                GetCVObj.GetComponent<PayGetCVControl>().SetIsActive(true, cvQua);
            }
            Btns.SetActive(true);
            // Ended activity: the finish text is shown and the method returns before the gold
            // sprite, the table layout and the button are set.
            if (isEnd)
            {
                NeedLabel.gameObject.SetActive(false);
                FinishLabel.gameObject.SetActive(true);
                FinishLabel.text = ExlDataMgr.GetText(2000422);
                return;
            }

            GoldSpr.gameObject.SetActive(true);
            // Lays out the item table after its entries were added in the reward branch.
            GetItemTable.GetComponent<UITable>().Reposition();
            if (curState == 2)
            {
                FinishLabel.gameObject.SetActive(true);
                FinishLabel.text = ExlDataMgr.GetText(4812);
                NeedLabel.gameObject.SetActive(false);
                GetItemObj.GetComponent<PayGetItemControl>().SetIsActive(false);
                GetPlaneObj.GetComponent<PayGetPlaneControl>().SetIsActive(false);
                GetCVObj.GetComponent<PayGetCVControl>().SetIsActive(false, 1);
                for (int i = 0; i < itemLists.Count; i++)
                {
                    if (itemLists[i] != null)
                    {
                        itemLists[i].SetIsActive(false);
                    }
                }
            }
            else
            {
                // Below the cost sets state 0, so a click goes to the store path in OnClickBtn;
                // e.g. condValue 300 with Cost 500 shows "300/[9BFF7C]500". At or above the cost
                // sets state 1 and a click claims.
                if (promotePay.condValue < cost)
                {
                    curState = 0;
                    FinishLabel.gameObject.SetActive(false);
                    NeedLabel.gameObject.SetActive(true);
                    NeedLabel.text = promotePay.condValue + "/" + "[9BFF7C]" + cost;
                    FunBtn.normalSprite = "TY-ANhuang-xiao";
                    FunBtn.hoverSprite = "TY-ANhuang-xiao-01";
                    FunBtn.pressedSprite = "TY-ANhuang-xiao-01";
                    FunBtn.disabledSprite = "TY-ANhuang-xiao-01";
                    FunBtn.enabled = true;
                    FunBtnLabel.text = ExlDataMgr.GetText(2000335);
                    FunBtnBg.gameObject.SetActive(true);
                    FunBtn.defaultColor = new Color(255 / 255f, 255 / 255f, 255 / 255f);
                    FunBtnLabel.color = new Color(255 / 255f, 255 / 255f, 255 / 255f);
                }
                else
                {
                    curState = 1;
                    FinishLabel.gameObject.SetActive(false);
                    NeedLabel.gameObject.SetActive(true);
                    NeedLabel.text = "[9BFF7C]" + promotePay.condValue + "/" + "[9BFF7C]" + cost;
                    FunBtn.normalSprite = "TY-ANzi-xiao";
                    FunBtn.hoverSprite = "TY-ANzi-xiao-01";
                    FunBtn.pressedSprite = "TY-ANzi-xiao-01";
                    FunBtn.disabledSprite = "TY-ANzi-xiao-01";
                    FunBtn.enabled = true;
                    FunBtnLabel.text = ExlDataMgr.GetText(211);
                    FunBtnBg.gameObject.SetActive(true);
                    FunBtn.defaultColor = new Color(255 / 255f, 255 / 255f, 255 / 255f);
                    FunBtnLabel.color = new Color(255 / 255f, 255 / 255f, 255 / 255f);
                }
            }
        }
    }
    
    /// <summary>
    /// Draws a cost-rank row (type 5). It sets up the rank badge and up to three item entries in
    /// the rank table and leaves the buttons hidden.
    /// </summary>
    public void InitConsume_2(int type, ExlRow line, net_pb.S2CPromotePay promotePay, bool isEnd = false)
    {
        GetGoldObj.SetActive(false);
        GetItemObj.SetActive(false);
        GetDayItemObj.SetActive(false);
        GetPlaneObj.SetActive(false);
        GetCVObj.SetActive(false);
        GetRankRewardObj.SetActive(false);

        if (promotePay == null)
        {
            return;
        }
        curPromotePay = promotePay;
        curPromoteId = promotePay.promotePayId;
        activityType = type;
        if (line == null)
        {
            return;
        }
        tempLine = line;
        // The reward id here comes from the cost-rank ID field.
        curId = (int)line.GetRowField(ExlField_CostRank.ID);

        List<PayActivityItemList> itemLists = new List<PayActivityItemList>();

        //查找当前奖励状态
        for (int i = 0; i < promotePay.rewards.Count; i++)
        {
            if (promotePay.rewards[i].rewardId == curId)
            {
                curState = promotePay.rewards[i].state;
            }
        }

        GameDebug.Log("---entry  activityType===" + activityType + ",promotePay promotePayId==  " + promotePay.promotePayId + ", date ===" + promotePay.beginDate, "MyDebug=");
        Btns.SetActive(false);
        if (activityType == 5)
        {
                // Goal holds two comma-separated parts; only when the second is non-empty and
                // parses to 3 or less is it passed to the rank control. A second part of "2" calls
                // Init(2), and a non-numeric second part makes int.Parse throw FormatException.
                string goal = line.GetRowField(ExlField_CostRank.Goal).ToString();
            string[] goalStr = goal.Split(',');
            if (goalStr.Length == 2 && !string.IsNullOrEmpty(goalStr[1])&& int.Parse(goalStr[1]) <= 3)
            {
                GetRankRewardObj.GetComponent<PayGetRankItemControl>().Init(int.Parse(goalStr[1]));
            }
            int rewardType = (int)line.GetRowField(ExlField_CostRank.RewardType);
            if (rewardType == 1)
            {
                GetRankRewardObj.SetActive(true);
                // Frees pooled entries parented to the rank table before new ones are taken.
                for (int i = 0; i < GetRankRewardTable.transform.childCount; i++)
                {
                    GetRankRewardTable.transform.GetChild(i).gameObject.SetActive(false);
                }
                int rewardId1 = (int)line.GetRowField(ExlField_CostRank.RewardID_1);
                if (rewardId1 != 0 && rewardId1 != -1)
                {
                    PayActivityItemList item = GetFreeItem(GetRankRewardTable);
                    item.Init(rewardId1, (int)line.GetRowField(ExlField_CostRank.RewardNUM_1));
                    // Entries are renamed by slot so the first, second and third reward keep fixed
                    // object names in the rank table.
                    item.gameObject.name = "item01";
                    itemLists.Add(item);
                }
                int rewardId2 = (int)line.GetRowField(ExlField_CostRank.RewardID_2);
                if (rewardId2 != 0 && rewardId2 != -1)
                {
                    PayActivityItemList item = GetFreeItem(GetRankRewardTable);
                    item.Init(rewardId2, (int)line.GetRowField(ExlField_CostRank.RewardNUM_2));
                    item.gameObject.name = "item02";
                    itemLists.Add(item);
                }
                int rewardId3 = (int)line.GetRowField(ExlField_CostRank.RewardID_3);
                if (rewardId3 != 0 && rewardId3 != -1)
                {
                    PayActivityItemList item = GetFreeItem(GetRankRewardTable);
                    item.Init(rewardId3, (int)line.GetRowField(ExlField_CostRank.RewardNUM_3));
                    item.gameObject.name = "item03";
                    itemLists.Add(item);
                }
            }
        }
    }

    /// <summary>
    /// Replaces the star row with qua stars spaced 32 units apart and centred on zero: qua 3 places
    /// them at x -32, 0 and 32; qua 0 only clears the row.
    /// </summary>
    private void SetPlaneStar(int qua)
    {
        // Clears stars from an earlier draw so counts never add up across redraws.
        NGUITools.ClearChildren(PlaneStarLv.transform, false);
        int _count = 0;
        for (int tmp = 0; tmp < qua; ++tmp)
        {
            if (starSprPrefab == null)
            {
                starSprPrefab =
                    GameAssetCache.LoadPrefab("Prefabs/Factory/AirPlaneStarspr") as GameObject;
            }
            GameObject go = NGUITools.AddChild(PlaneStarLv, starSprPrefab);

            // The first star starts at -16 × (qua − 1), which puts the middle of the row at x 0.
            Vector3 vec = new Vector3(-16f * (qua - 1) + _count * 32, 0f, 0f);
            go.transform.localPosition = vec;
            _count++;
        }
    }

    /// <summary>
    /// Acts on the type and state left by the last Init call. State 1 always sends the claim
    /// message with the stored promote id and reward id; state 0 opens a panel that fits the type;
    /// state 2 does nothing for any type.
    /// </summary>
    public void OnClickBtn()
    {
        if (activityType == 1)
        {
            if (curState == 0)
            {
                // Pay types open the pay panel and play a one-shot sound through the background
                // sound source.
                WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/Pay/PayUIS");
                AudioClip voice = GameAssetCache.LoadAudioClip("Musics/gnmusic/fsmail", false, true);
                BackSoundMgr.Instance.SoundRes.PlayOneShot(voice);
            }
            else if (curState == 1)
            {
                GameSendMsg.C2SGetPromoteReward(curPromotePay.promotePayId, curId);
            }
        }
        else if (activityType == 2)
        {
            if (curState == 0)
            {
                // Role data entry 126 decides the path: while it is 0, the store build is unlocked
                // only if the CV base has reached the level read from game config 141, and a
                // message with that level is pushed otherwise; for any other value the store panel
                // opens and gets Init.
                if (Singleton<Game>.Instance.RoleData[126] == 0)
                {
                    // The required level is text in the config and is read with int.Parse, so a
                    // non-numeric value throws FormatException.
                    int needLv = int.Parse(ExlField_GameConfig.GetArg3(141));
                    if (Game.CityMgr.BuildLevel(BuildingType.CVBase) >= needLv)
                    {
                        GameSendMsg.C2SUnlockStroeBuild();
                    }
                    else
                    {
                        Singleton<MessageTotalMgr>.Instance.PushMessage(-20012, false, 17, 1, needLv);  
                    }
                }
                else
                {
                    ComponentBase package = WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/Store/StoreUI");
                    StoreUI storeUI = (StoreUI)package;
                    storeUI.Init();
                }
            }
            else if (curState == 1)
            {
                GameSendMsg.C2SGetPromoteReward(curPromotePay.promotePayId, curId);
            }
        }
        else if (activityType == 3)
        {
            if (curState == 0)
            {
                // Growth fund sends the player to building 1, the building whose level
                // InitGrowthFund compares.
                OpenBuilding(1);
            }
            else if (curState == 1)
            {
                GameSendMsg.C2SGetPromoteReward(curPromotePay.promotePayId, curId);
            }
        }
        else if (activityType == 4)
        {
            if (curState == 0)
            {
                WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/Pay/PayUIS");
                AudioClip voice = GameAssetCache.LoadAudioClip("Musics/gnmusic/fsmail", false, true);
                BackSoundMgr.Instance.SoundRes.PlayOneShot(voice);
            }
            else if (curState == 1)
            {
                GameSendMsg.C2SGetPromoteReward(curPromotePay.promotePayId, curId);
            }
        }

    }

    /// <summary>
    /// Closes every open panel, sets ClickGotoLand, hides a quest finger if one exists, then goes
    /// to the building if the main city list holds one of the given type, and calls GotoBuilding(0)
    /// otherwise.
    /// </summary>
    void OpenBuilding(int needBuidingID)
    {
        //关闭界面
        WorldUIMain.Instance.CloseAllUIPanel();
        //需要传到主城打开建筑界面
        WorldUIMain.ClickGotoLand = true;
        if (AjustQuest.Instance != null)
        {
            AjustQuest.Instance.HideThisFinger(0);
        }
        // Only the first building whose type matches is needed, so the loop returns as soon as it
        // finds one.
        foreach (net_pb.S2CBuildingInfo building in Game.CityMgr.MainCityInfo.building_info)
        {
            if (building.type == needBuidingID)
            {
                AjustQuest.Instance.GotoBuilding((int)needBuidingID);
                return;
            }
        }
        AjustQuest.Instance.GotoBuilding(0);
    }
    /// <summary>
    /// Hands out a PayActivityItemList under parent, reusing the first inactive pooled entry before
    /// creating a new one. A reused entry is set active and moved under parent; a new one is
    /// created as a child of parent and added to totalEntry, so the pool only grows.
    /// </summary>
    PayActivityItemList GetFreeItem(GameObject parent)
    {
        for (int i = 0; i < totalEntry.Count; ++i)
        {
            // Null entries are skipped, and an entry counts as free only when its own activeSelf
            // is false.
            if (totalEntry[i] != null && totalEntry[i].gameObject.activeSelf == false)
            {
                totalEntry[i].gameObject.SetActive(true);
                // Reparenting lets an entry made for one table be used in another one.
                totalEntry[i].transform.parent = parent.transform;
                return totalEntry[i];
            }
        }

        if (itemlistPrefab == null)
        {
            itemlistPrefab = GameAssetCache.LoadPrefab("Prefabs/Pay/PayActivityItemList") as GameObject;
        }

        // NGUITools.AddChild creates the prefab under parent, and the new entry stays active until
        // a caller hides its table's children.
        GameObject obj = NGUITools.AddChild(parent, itemlistPrefab);

        PayActivityItemList itemactvity = obj.GetComponent<PayActivityItemList>();
        totalEntry.Add(itemactvity);

        return itemactvity;
    }
}

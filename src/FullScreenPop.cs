/*
 * Shows a full-screen purchase offer for one pay reward and handles the purchase. InitData fills
 * every label, the resource icon, the reward item list and a countdown from the reward record and
 * the matching product. It then sets bol so that Update counts Times down each frame and closes
 * the popup when the count reaches zero. Btn_Pay disables the button and sends a pay check. The
 * server reply comes back through S2CPayCheckEvent to S2CPayCheck, which starts the SDK purchase
 * with the product ID. The subscription is held only while the component is enabled.
 */
using System;
using System.Collections.Generic;
using net_pb;
using UnityEngine;

public class FullScreenPop : ComponentBase
{
    /// <summary>
    /// 行动力图片
    /// </summary>
    public GameObject pace;
    /// <summary>
    /// 战斗力图片
    /// </summary>
    public GameObject fight;
    /// <summary>
    /// 电力图片
    /// </summary>
    public GameObject cv;
    /// <summary>
    /// 飞机图片
    /// </summary>
    public GameObject aircraft;
    /// <summary>
    /// 人口图片
    /// </summary>
    public GameObject power;
    /// <summary>
    /// 金币数量的Lab
    /// </summary>
    public UILabel goldText;
    /// <summary>
    /// 对比原价格的lab
    /// </summary>
    public UILabel oldPriceText;
    /// <summary>
    /// 购买价格
    /// </summary>
    public UILabel PriceText;
    /// <summary>
    /// 加成的Lab
    /// </summary>
    public UILabel BonusText;
    /// <summary>
    /// 持续时间倒计时
    /// </summary>
    public UILabel timeText;
    /// <summary>
    /// 行动每句的 lab
    /// </summary>
    public UILabel CallToActionText;
    /// <summary>
    /// 大标题Lab
    /// </summary>
    public UILabel titleText;
    /// <summary>
    /// 促销文本的Lab
    /// </summary>
    public UILabel saleText;
    /// <summary>
    /// 支付物品的信息拉取表
    /// </summary>
    public Product_Pay payItemInfo;
    /// <summary>
    /// 物品父节点
    /// </summary>
    public GameObject ItemParents;

    /// <summary>
    /// Row prefab loaded once in Awake; GetFreeList instantiates it under ItemParents when no
    /// pooled entry is free.
    /// </summary>
    GameObject ItemListPrefab;
    /// <summary>
    /// Btn_ClickClosePayToPopup closes the panel only when this reference is assigned.
    /// </summary>
    public GameObject FullScreenPopPrefab;
    /// <summary>
    /// 航母的纹理
    /// </summary>
    public UITexture specialShow;
    public UIButton PayBtn;
    void OnEnable()
    {
        // Paired with the removal in OnDisable so that a disabled popup never reacts to a
        // pay-check reply.
        Singleton<Game>.Instance.S2CPayCheckEvent += S2CPayCheck;
    }
    void OnDisable()
    {
        Singleton<Game>.Instance.S2CPayCheckEvent -= S2CPayCheck;
    }
    void Awake()
    {
        ItemListPrefab = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Pay/PayPopupPayUIFullScreenList");
    }

    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
        // bol is set only at the end of InitData, after Times holds the remaining seconds. Each
        // frame subtracts real elapsed time and redraws the label, so Times 3661.4 is shown as the
        // string for 3661 seconds.
        if (bol == true)
        {
            Times -= RealTime.deltaTime;
            TimeStr = DateTimeExtend.ToDayHourMinuteSecondString((int)Times);//设置倒计时
            timeText.text = string.Format(ExlDataMgr.GetText(2905), TimeStr);
            // The cast truncates toward zero, so the popup closes once Times drops below one
            // second. For example, Times 0.7 gives (int)0 and closes it.
            if ((int)Times <= 0)
            {
                Times = 0;
                Btn_ClickClosePayToPopup();
            }
        }
    }
    #region 定义属性值
    /// <summary>
    /// 的当前点击的ID
    /// </summary>
    int curPayId;
    /// <summary>
    /// 持续时间
    /// </summary>
    bool bol;
    /// <summary>
    /// 持续时间的数据
    /// </summary>
    double Times;
    /// <summary>
    /// 时间格式转换
    /// </summary>
    string TimeStr;
    /// <summary>
    /// 显示的价格
    /// </summary>
    string priceStr;
    /// <summary>
    /// 商品列表
    /// </summary>
    List<Paypackage_info> totalList = new List<Paypackage_info>();
    #endregion

    /// <summary>
    /// Reward record found by InitData. The price text, the countdown and the item list are built
    /// from it, and Btn_PayToPopuForWindow and S2CPayCheck use it again later.
    /// </summary>
    S2CPayReward fullScreenPayReward;//预览表数据
    /// <summary>
    /// 初始化界面数据
    /// </summary>
    /// <param name="payID"></param>
    public void InitData(int payID)
    {
        // Stored before the null checks, so Btn_Pay sends this id even when InitData returns early
        // without filling the UI.
        curPayId = payID;
        if (Game.PayMsg.PayRewardList == null)
            return;
        fullScreenPayReward = Game.PayMsg.GetPayRewardById(payID);
        if (fullScreenPayReward == null)
            return;

        PayBtn.isEnabled = true;
        payItemInfo = Game.PayMsg.getProductItem(fullScreenPayReward.goodsId);
        string FormatPrice = string.Empty;
        string Price = string.Empty;
        // With a product, its formatted price is stripped of digits and '.' to keep only the
        // currency text. For example, "US$4.99" becomes "US$". The old price is then product price
        // × payShould / 1000000 with two decimals: 4.99 with payShould "2000000" gives "US$9.98".
        if (payItemInfo != null)
        {
            Price = payItemInfo.GetFormat_Price();
            for (int i = 0; i < Price.Length; i++)
            {
                int ascii = (int)Price[i];
                if ((ascii >= '0' && ascii <= '9') || (ascii == '.'))
                {
                    continue;
                }
                FormatPrice += Price[i];
            }
            oldPriceText.text = FormatPrice + string.Format("{0:f2}", payItemInfo.GetPrice() * float.Parse(fullScreenPayReward.payShould) / 1000000);
        }
        else
        {
            // Without a product, the price text is built from the reward's pay string with a "US$"
            // prefix, and the same stripping leaves "US$". The old price is pay × payShould: pay
            // "4.99" with payShould "2" gives "US$9.98". float.Parse throws on text that is not a
            // number.
            Price = string.Format("US${0}", fullScreenPayReward.pay);
            for (int i = 0; i < Price.Length; i++)
            {
                int ascii = (int)Price[i];
                if ((ascii >= '0' && ascii <= '9') || (ascii == '.'))
                {
                    continue;
                }
                FormatPrice += Price[i];
            }
            float orgMoney = (float.Parse(fullScreenPayReward.pay));
            float discount = float.Parse(fullScreenPayReward.payShould);
            oldPriceText.text = FormatPrice + string.Format("{0:f2}", orgMoney * discount);

        }
        // priceStr keeps this text for Btn_PayToPopuForWindow when no product was found.
        this.PriceText.text = Price;
        this.priceStr = Price;


        this.titleText.text = ExlDataMgr.GetTranslation(fullScreenPayReward.heading);
        // rewardText and rewardStatus are numeric strings, and 0 means no text. int.Parse throws
        // if either one is not a number.
        if (int.Parse(fullScreenPayReward.rewardText) == 0)
        {
            this.CallToActionText.text = string.Empty;
        }
        else
        {
            this.CallToActionText.text = ExlDataMgr.GetText(int.Parse(fullScreenPayReward.rewardText));
        }
        if (int.Parse(fullScreenPayReward.rewardStatus) == 0)
        {
            this.saleText.gameObject.SetActive(false);
        }
        else
        {
            this.saleText.text = ExlDataMgr.GetText(int.Parse(fullScreenPayReward.rewardStatus));
        }

        int rewardcnd = fullScreenPayReward.rewardCnd;
        GUIDebugger.AddDebugString("--fullScreenPop InitData() ---fullScreenPayReward.id===" + fullScreenPayReward.id
            + ",,fullScreenPayReward.startingTime===" + fullScreenPayReward.startingTime
            + ",,fullScreenPayReward.rewardTs===" + fullScreenPayReward.rewardTs);
        // End of the offer in seconds. WillAddTime turns rewardHour into seconds, so 48 hours
        // gives 172800.
        long EndChangDate = long.Parse(PayAcvitityList.endDateSeconds(fullScreenPayReward.rewardTs)); //结束时间
        long WillAddTime = (long)fullScreenPayReward.rewardHour * 3600; //将要增加的时间
        // With rewardCnd 0, the countdown runs to the fixed end time. Otherwise the deadline is
        // start + WillAddTime, capped at the end time. For example, start 1000 and 2 hours give
        // 8200. With end 9000 that stays 8200, but with end 8000 the deadline becomes 8000. The
        // current time is then subtracted.
        if (rewardcnd == 0) //创角时间
        {
            Times = double.Parse(PayAcvitityList.endDateSeconds(fullScreenPayReward.rewardTs)) - double.Parse(PayAcvitityList.xDateSeconds());
        }
        else
        {
            long XChangDate = long.Parse(PayAcvitityList.xDateSeconds());
            // Test-buy mode takes the start time from SdkforWin.testRewardGetItem for this reward
            // id. Otherwise it comes from the product's GetCND_Start_time.
            if(SdkforWin.isTestBuy)
            {
                int GetTime = SdkforWin.testRewardGetItem(fullScreenPayReward.id);
                long nweTime = GetTime + WillAddTime;
                if (nweTime > EndChangDate)
                {
                    this.Times = EndChangDate - XChangDate;
                }
                else if (nweTime <= EndChangDate)
                {
                    this.Times = nweTime - XChangDate;
                }
            }
            else
            {
                GUIDebugger.AddDebugString("=======FullScreenPop=====");
                Product_Pay tempPayProduct = Game.PayMsg.getProductItem(fullScreenPayReward.goodsId);
                int startTime = tempPayProduct.GetCND_Start_time();
                long nwTime = startTime + WillAddTime;
                if (nwTime > EndChangDate)
                {
                    this.Times = EndChangDate - XChangDate;
                }
                else if (nwTime <= EndChangDate)
                {
                    this.Times = nwTime - XChangDate;
                }
            }
        }

        this.goldText.text = GameCoinUtil.ToQianFenHaoString(fullScreenPayReward.getgold);
        int bonus = fullScreenPayReward.rewardBonus;

        // The bonus line appears only for a positive rewardBonus. Zero or a negative value clears
        // it.
        if (bonus > 0)
        {
            this.BonusText.text = "+ " + GameCoinUtil.ToQianFenHaoString(bonus) + " " + ExlDataMgr.GetText(10407);
        }
        else
        {
            this.BonusText.text = string.Empty;
        }

        // All five icons and specialShow are hidden first, so only one shows. res 1 shows fight, 2
        // power, 3 cv plus the carrierR texture, 4 aircraft and 5 pace. Any other value leaves
        // them all hidden.
        int mType = int.Parse(fullScreenPayReward.res);
        aircraft.SetActive(false);
        cv.SetActive(false);
        fight.SetActive(false);
        power.SetActive(false);
        pace.SetActive(false);

        this.specialShow.gameObject.SetActive(false);
        switch (mType)
        {
            case 1:
                {
                    this.fight.SetActive(true);
                }
                break;
            case 2:
                {
                    this.power.SetActive(true);
                }
                break;
            case 3:
                {
                    this.cv.SetActive(true);
                    this.specialShow.gameObject.SetActive(true);
                    this.specialShow.mainTexture =GameAssetCache.LoadTexture(fullScreenPayReward.carrierR);
                }
                break;
            case 4:
                {
                    this.aircraft.SetActive(true);
                }
                break;
            case 5:
                {
                    this.pace.SetActive(true);

                }
                break;
        }

        // Hiding every row first returns them all to the pool, so GetFreeList reuses them rather
        // than stacking rows from an earlier InitData.
        for (int i = 0; i < ItemParents.transform.childCount; i++)
        {
            ItemParents.transform.GetChild(i).gameObject.SetActive(false);
        }
        CreateGoldPackage(fullScreenPayReward.reward);
        // Set last so the countdown starts only once Times and the labels are ready.
        bol = true;
    }

    /// <summary>
    /// 生成物品列表
    /// </summary>
    /// <param name="Reward"></param>
    void CreateGoldPackage(string Reward)
    {
        // Reward is a comma-separated list of entries whose id comes before ':'. For example,
        // "101:5,102:3" builds rows named "PayPackage101" and "PayPackage102", each given the
        // whole entry and the value 165.
        string[] temp = Reward.Split(',');
        int index = 0;
        foreach (var item in temp)
        {
            index++;
            // index is raised before the test, so at most 8 entries are shown and the rest are
            // ignored.
            if (index > 8)
            {
                break;
            }
            Paypackage_info tempInfo = GetFreeList();
            tempInfo.name = "PayPackage" + string.Format("{0:d3}", item.Split(':')[0]);
            tempInfo.InitItemList(item, 165);
        }
        // The table is repositioned after all rows are active, so hidden rows don't leave gaps.
        ItemParents.GetComponent<UITable>().Reposition();
    }
    /// <summary>
    /// 获取物品列表
    /// </summary>
    /// <returns></returns>
    Paypackage_info GetFreeList()
    {
        // Reuses the first non-null inactive row and reactivates it. When none is free, a new row
        // is instantiated under ItemParents and added to the pool.
        for (int i = 0; i < totalList.Count; i++)
        {
            if (totalList[i] != null && totalList[i].gameObject.activeSelf == false)
            {
                totalList[i].gameObject.SetActive(true);
                return totalList[i];
            }
        }
        GameObject temp = NGUITools.AddChild(ItemParents, ItemListPrefab);
        Paypackage_info tempInfo = temp.GetComponent<Paypackage_info>();
        totalList.Add(tempInfo);
        return tempInfo;
    }

    /// <summary>
    /// 打开点击充值子窗口使用
    /// </summary>
    public void Btn_PayToPopuForWindow()
    {
        // The returned component is cast to Pay_ToPopup. It gets the reward record plus either the
        // product's formatted price or the saved priceStr.
        ComponentBase obj = WorldUIMain.Instance.OpenWindowsBase("Prefabs/Pay/PayPopupPayUI");
        if (obj == null)
        {
            return;
        }
        Pay_ToPopup payWindow = (Pay_ToPopup)obj;
        if (payItemInfo != null)
            payWindow.PayGetChargeActivityResp(this.fullScreenPayReward, payItemInfo.GetFormat_Price());
        else
            payWindow.PayGetChargeActivityResp(this.fullScreenPayReward, priceStr);
    }
    /// <summary>
    /// 充值按钮点击
    /// </summary>

    public void Btn_Pay()
    {
        // The button stays disabled until the next InitData, which blocks repeated pay checks
        // while one is pending.
        PayBtn.isEnabled = false;
        LittleLoading.Open(20);
        GameSendMsg.SendC2SPayCheck(curPayId);
    }
    void S2CPayCheck(PBIntKeyValue info)
    {
        LittleLoading.Close();
        if (info == null)
            return;
        // A reply value of 1 shows message -10017 and stops. Any other value launches the SDK
        // purchase with the product ID, or with the reward's goodsId when no product was found.
        if (info.value == 1)
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(-10017, false);
            return;
        }
        if (payItemInfo != null)
        {
            SdkforWin.ThroughArgs(payItemInfo.GetProductID());
        }
        else
        {
            SdkforWin.ThroughArgs(fullScreenPayReward.goodsId);
        }
    }
    /// <summary>
    /// 关闭充值界面
    /// </summary>
    public void Btn_ClickClosePayToPopup()
    {
        // Clearing bol stops Update from counting down, and from calling this method again each
        // frame once Times is zero.
        bol = false;
        if (FullScreenPopPrefab != null)
        {

            WorldUIMain.Instance.CloseLastUIPanel(ClosePanelEnum.CLOSE_EFFECT);
        }
    }
}

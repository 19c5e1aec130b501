/*
 * Drives a discounted-purchase popup for one S2CPayReward, showing the current and crossed-out
 * prices, a gold amount, a title, the reward items and a countdown. PayGetChargeActivityResp fills
 * all of these and starts the countdown. InitStoreSale wraps it for store sales and then overrides
 * the countdown and the old price. Update ticks the countdown and closes the popup when it runs
 * out, and Btn_pay passes a product id to SdkforWin.ThroughArgs.
 */
using System;
using UnityEngine;
using net_pb;
using System.Collections.Generic;

public class Pay_ToPopup : ComponentBase {
    public GameObject PayToPopupPrefab;
    public UILabel GoldMoreLabel;
    public UILabel GoldLabel;
    public UILabel TimeTxt;
    public UILabel PriceTxt;
    public UILabel oldPriceTxt;
    public UILabel ItemWorth;
    public GameObject ItemParents;
    public UITexture Meinv;
    public S2CPayReward _curPayReward;

    //双倍价格
    public GameObject TwoPriceObj;
    //单个价格
    public GameObject OnePriceObj;
    public UILabel OnePriceLabel;
    private GameObject ItemListPrefab;
    private UIScrollView sView;

    /// <summary>
    /// Store product for the reward's goodsId, or null; it decides how the old price is computed
    /// and which id Btn_pay sends.
    /// </summary>
    private Product_Pay payItemInfo;
    List<PBChargeActivity> ChargeActivity = new List<PBChargeActivity>();
    List<PBReward> Reward = new List<PBReward>();

    List<GameObject> itemList = new List<GameObject>();
    List<Paypackage_info> totalinfoList = new List<Paypackage_info>();
    /// <summary>
    /// Seconds left on the countdown; bol gates Update, so ticking starts only once a reward has
    /// been shown.
    /// </summary>
    double Times;
    string TimeStr;
    public UILabel Title;
    bool bol;
    private void OnEnable()
    {
    }


    void OnDisable()
    {
    }

    void Awake()
    {
        ItemListPrefab = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Pay/PayRewardUISuccessList", false, true, true);
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Subtracts real elapsed time, so time scale does not affect the count. The popup closes
        // once the truncated value is 0, for example with 0.4 seconds left.
        if (bol)
        {
            Times -= RealTime.deltaTime;
            TimeStr = DateTimeExtend.ToSmartTimeFormatString((int)Times);
            TimeTxt.text = string.Format(ExlDataMgr.GetText(2905), TimeStr);
            if ((int)Times == 0)
            {
                Btn_ClickClosePayToPopup();
            }
        }
    }

    /// <summary>
    /// Order matters here. The full fill runs first and shows the two-price layout, then an empty
    /// OldCost switches to the single price. Finally the store countdown and OldCost replace the
    /// Times and old price that were just computed.
    /// </summary>
    public void InitStoreSale(S2CPayReward payReward, string price, string OldCost = "")
    {
        PayGetChargeActivityResp(payReward, price);
        if (OldCost == string.Empty)
        {
            ShowOnePrice();
            OnePriceLabel.text = price;
        }
        Times = Game.StoreMgr.GetCountDown();
        oldPriceTxt.text = OldCost;

    }

    private void ShowOnePrice()
    {
        TwoPriceObj.SetActive(false);
        OnePriceObj.SetActive(true);
    }

    private void ShowTwoPrice()
    {
        TwoPriceObj.SetActive(true);
        OnePriceObj.SetActive(false);
    }

    /// <summary>
    /// With a null payReward this returns right after switching to the two-price layout, leaving
    /// the countdown state unchanged.
    /// </summary>
    public void PayGetChargeActivityResp(S2CPayReward payReward,string price)
    {
        ShowTwoPrice();
        string str = string.Empty ;
        _curPayReward = payReward;
        
        if (payReward == null)
        {
            return;
        }
        
        payItemInfo = Game.PayMsg.getProductItem(payReward.goodsId);
        PriceTxt.text = price.ToString();
        long time1 = long.Parse(PayAcvitityList.xDateSeconds());     //当前时间
        long time2 = long.Parse(PayAcvitityList.endDateSeconds(payReward.rewardTs));   //领取结束时间
        long time3 = long.Parse(PayAcvitityList.endDateSeconds(payReward.startingTime));  //开始时间
        long rewardHour = payReward.rewardHour * 3600;
        // Keeps every character that is not a digit or a dot (codes 48–57 and 46), so only the
        // currency text survives: "$4.99" leaves "$", which becomes the prefix of the old price.
        for (int ii = 0; ii < (int)PriceTxt.text.Length; ii++)
        {
            int aaaa = (int)PriceTxt.text[ii];
            if ((aaaa >= 48&&aaaa <=57)||aaaa==46)
            {
                continue;
            }
            else
            {
                str = str + PriceTxt.text[ii];
            }
        }

        // Without store data the old price is pay times payShould, so 4.99 × 2 shows as $9.98.
        // With store data, GetPrice is divided by 1,000,000, so 4990000 × 2 also gives 9.98.
        if (payItemInfo == null)
        {
            float Price = float.Parse(payReward.pay);
            float Should = float.Parse(payReward.payShould);
            oldPriceTxt.text = str + string.Format("{0:f2}", (Price * Should));
        }
        else
        {
            oldPriceTxt.text = str + string.Format("{0:f2}", (payItemInfo.GetPrice() * float.Parse(payReward.payShould)) / 1000000f);
        }


        // A rewardCnd of 0 counts down to the reward end time. Any other value counts to a start
        // time plus rewardHour, capped at the reward end; the start time is the test value in
        // test-buy mode and the product's CND start time otherwise. Start 1000 with 2 hours gives
        // 8200; with end 9000 and now 5000, Times is 3200, and with end 8000 it is 3000.
        int rewardTxt = payReward.rewardCnd; //0:一直有机会买  1:
        if (rewardTxt == 0)
        {
            Times = double.Parse(PayAcvitityList.endDateSeconds(payReward.rewardTs)) - double.Parse(PayAcvitityList.xDateSeconds());  // 因为有时区差
        }
        else
        {
            //按玩家激活时间  注充值时候就激活
            //按购买时间
            long currentTime = long.Parse(PayAcvitityList.xDateSeconds());
            if (SdkforWin.isTestBuy)
            {
                int bzbz = SdkforWin.testRewardGetItem(payReward.id);
                long bzzz = bzbz + rewardHour;
                if (bzzz > time2)
                {
                    Times = time2 - time1;   // 因为有时区差
                }
                else if (bzzz <= time2)
                {
                    Times = bzzz - time1;
                }
            }
            else
            {
                GUIDebugger.AddDebugString("------Pay_Topopup-----");
                Product_Pay bzz = Game.PayMsg.getProductItem(payReward.goodsId);
                int CND_Start_time = bzz.GetCND_Start_time();
                long bzz1 = CND_Start_time + rewardHour;
                if (bzz1 > time2)
                {
                    Times = time2 - time1;   // 因为有时区差
                }
                else if (bzz1 <= time2)
                {
                    Times = bzz1 - time1;
                }
            }
        }
        bol = true;
        GoldLabel.text = payReward.getgold.ToString();
        Title.text = ExlDataMgr.GetTranslation(payReward.heading);
        CreateGoldPackage(payReward.reward);
    }

   
    /// <summary>
    /// Places Meinv and loads one of three textures for bgp 0, 1 or 2, and MakePixelPerfect then
    /// sizes the widget to that texture. Other values change nothing.
    /// </summary>
    private void SetTextureLocation(int bgp) 
    {
        if (bgp == 0)
        {
            Meinv.gameObject.transform.localPosition = new Vector3(-157.2f, 233, 0);

            this.Meinv.mainTexture = (UnityEngine.Texture)GameAssetCache.LoadTexture("Textures/SimpleTexture/CZ-meinv", true, true, true, true, true);
            this.Meinv.MakePixelPerfect();
        }
        else if (bgp == 1)
        {
            Meinv.gameObject.transform.localPosition = new Vector3(-133.5f, 338.9f, 0);
            this.Meinv.mainTexture = (UnityEngine.Texture)GameAssetCache.LoadTexture("Textures/SimpleTexture/CZ-chengshi", true, true, true, true, true);
            this.Meinv.MakePixelPerfect();
        }
        else if (bgp == 2)
        {
            Meinv.gameObject.transform.localPosition = new Vector3(-145f, 297, 0);
            this.Meinv.mainTexture = (UnityEngine.Texture)GameAssetCache.LoadTexture("Textures/SimpleTexture/CZ-qishi", true, true, true, true, true);
            this.Meinv.MakePixelPerfect();
        }
    }
    /// <summary>
    /// Rewards are comma-separated "id:count" pieces. All children are hidden first so GetFreeList
    /// can reuse them, and empty pieces, such as the one after a trailing comma, are skipped.
    /// </summary>
    private void CreateGoldPackage(string Reward)
    {
        string[] BREWARD = Reward.Split(',');
        for (int i = 0; i < ItemParents.transform.childCount; i++)
        {
            ItemParents.transform.GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < BREWARD.Length; i++)
        {
            if (!string.IsNullOrEmpty(BREWARD[i]))
            {
                GetFreeList(BREWARD[i]).InitItemList(BREWARD[i]);
            }
        }
        ItemParents.GetComponent<UITable>().Reposition();
    }
    /// <summary>
    /// Reuses the first inactive entry, otherwise instantiates one and adds it to the pool. The d3
    /// format has no effect on a string argument, so "1001:5" names the entry PayPackage1001, and a
    /// reused entry keeps its first name.
    /// </summary>
    private Paypackage_info GetFreeList(string str)
    {
        for (int i = 0; i < totalinfoList.Count; i++)
        {
            if (totalinfoList[i] != null && !totalinfoList[i].gameObject.activeSelf)
            {
                totalinfoList[i].gameObject.SetActive(true);
                return totalinfoList[i];
            }
        }
        GameObject obj = NGUITools.AddChild(ItemParents, ItemListPrefab);
        obj.name = "PayPackage" + string.Format("{0:d3}", str.Split(':')[0]);
        Paypackage_info info = obj.GetComponent<Paypackage_info>();
        totalinfoList.Add(info);
        return info;
    }

    /// <summary>
    /// Adds an extra chest entry tracked in itemList rather than the pool, so GetFreeList never
    /// reuses it. The ZZZZ prefix sorts its name after the PayPackage names.
    /// </summary>
    private void showfaerie()
    {
        
        GameObject obj = NGUITools.AddChild(ItemParents, ItemListPrefab);
        obj.name = "ZZZZPayPackage";
        itemList.Add(obj);
        UIDragScrollView dragScrollView = obj.GetComponent<UIDragScrollView>();
        sView = ItemParents.transform.parent.gameObject.GetComponent<UIScrollView>();
        dragScrollView.scrollView = sView;
        Paypackage_info _GGPackage = obj.GetComponent<Paypackage_info>();
        _GGPackage.showfaerie();
        ItemParents.GetComponent<UITable>().Reposition();
        sView.ResetPosition();
    }

    /// <summary>
    /// Sends the store product id when a product was found, otherwise the reward's goodsId.
    /// </summary>
    public void Btn_pay()
    {
        if (payItemInfo != null)
        {
            //显示的是原美元的
            SdkforWin.ThroughArgs(payItemInfo.GetProductID());
        }
        else
        {//折扣后的美元
            SdkforWin.ThroughArgs(_curPayReward.goodsId);
        }
    }

	public void Btn_ClickClosePayToPopup()
    {
        if (PayToPopupPrefab != null)
        {
			WorldUIMain.Instance.CloseWindowsBase(null);             
        }
    }
}

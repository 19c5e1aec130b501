/*
 * Builds and drives one recharge entry. InitItemList looks up the pay table row for an id and
 * fills in the price, gold amount, icon and hot marker. It then uses purchase counts to decide
 * whether the buy button is disabled and which bonus text or countdown to show. Counts come from
 * the store product when Game.PayMsg has one, otherwise from SdkforWin's test list. Btn_Pay locks
 * the button and asks the server whether the purchase is allowed, and the matching S2CPayCheck
 * reply passes the product id to SdkforWin. Update ticks both the bonus countdown and the button
 * lockout, and a charge-update event reruns InitItemList with the stored payID.
 */
using System;
using net_pb;
using UnityEngine;

public class payInfo : MonoBehaviour
{
    public UILabel moneyCount_Label;
    public UILabel payForMoney;
    public UITexture IconSpr;
    public string itenCost;
    public UILabel moreMoney;
    public UILabel xiangou;
    public GameObject remai;
    public UIButton button;
    public string proID;
    /// <summary>
    /// Store product for this row's Goods_ID, or null when none is loaded. Null switches every
    /// count check below to SdkforWin.testGetItem.
    /// </summary>
    public Product_Pay payItemInfo = null;
    /// <summary>
    /// Seconds left on the timed bonus. Update counts it down only while bol is true.
    /// </summary>
    public double times;
    /// <summary>
    /// True while the timed bonus countdown runs. InitItemList sets it only when the computed time
    /// is positive.
    /// </summary>
    public bool bol;
    public UIDragScrollView DragScrollView;
    private string timeStr;
    /// <summary>
    /// Formatted bonus amount that Update prefixes with "+" and follows with the remaining time.
    /// </summary>
    private string moreMoneyStr;
    /// <summary>
    /// Pay table id from the last InitItemList call. updateInfo and S2CPayCheck reuse it.
    /// </summary>
    private int payID;
    public GameObject topImg;
    private int index = 18;
    
    void OnEnable()
    {
        // Subscribed on enable and removed on disable, so a hidden entry neither refreshes nor
        // answers pay-check replies. Removing a new delegate instance works because delegates
        // compare by target and method.
        Singleton<Game>.Instance.S2CchargeUpdateAfterEvent += new Game.OnS2CchargeUpdateAfter(updateInfo);
        Singleton<Game>.Instance.S2CPayCheckEvent += S2CPayCheck;
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.S2CchargeUpdateAfterEvent -= new Game.OnS2CchargeUpdateAfter(updateInfo);
        Singleton<Game>.Instance.S2CPayCheckEvent -= S2CPayCheck;
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // times is a double so fractional frame time accumulates, while the label shows whole
        // seconds. Example: 3.4 minus a 0.5 s frame is 2.9, shown as 2. timeOver fires once the
        // cast reaches 0, which happens for any value below 1.
        if (bol == true)
        {
            times -= RealTime.deltaTime;
            timeStr = DateTimeExtend.ToSmartTimeFormatString((int)times);
            moreMoney.text = "+" + moreMoneyStr + "(" + timeStr + ")";
            if ((int)times <= 0)
            {
                bol = false;
                timeOver();
            }
        }
        // Lockout started by Btn_Pay. It re-enables the button after 40 seconds even if no server
        // reply arrives.
        if (isClickBuy == true)
        {
            delatTime -= RealTime.deltaTime;
            if (delatTime <= 0)
            {
                isClickBuy = false;
                button.isEnabled = true;
            }
        }
    }
    /// <summary>
    /// Clears the countdown, texts and lockout, then rebuilds from the stored payID. This
    /// re-enables a button a pending purchase had disabled, unless the limit check disables it
    /// again.
    /// </summary>
    public void updateInfo()
    {
        bol = false;
        xiangou.text = string.Empty;
        moreMoney.text = string.Empty;
        delatTime = 0;
        isClickBuy = false;
        GameDebug.Log("=======PayInfo updateinfo InitItemList=======", "MyDebug=");
        InitItemList(payID);
    }

    //初始化每个充值项目
    public void InitItemList(int payId)
    {
        // Stored before the row lookup, so later refreshes and pay checks use this id even when
        // the row is missing; a missing row leaves every label unchanged.
        payID = payId;
        ExlRow row = ExlDataMgr.Pay.GetRowById(payId);
        if (row != null)
        {
            GameDebug.Log("ExlDataMgr.Pay. Goods_ID==" + row.GetRowField(ExlField_PayReward.Goods_ID), "MyDebug=");
            payItemInfo = Game.PayMsg.getProductItem(row.GetRowField(ExlField_PayReward.Goods_ID).ToString());
            IconSpr.mainTexture = GameAssetCache.LoadTexture(ExlField_Pay.Get_Res(payId), true, true, true, true, true);
            // The Hot column is compared as the string "1"; any other value hides the marker.
            if ("1" == row.GetRowField(ExlField_Pay.Hot).ToString())
            {
                remai.gameObject.SetActive(true);
            }
            else
            {
                remai.gameObject.SetActive(false);
            }


            string formatPrice = string.Empty;
            GameDebug.Log("payItemInfo==" + payItemInfo, "MyDebug=");
            // Uses the store-formatted price when a product exists, otherwise the raw Pay column.
            if (payItemInfo != null)
            {
                formatPrice = payItemInfo.GetFormat_Price();
            }
            else
            {
                formatPrice = row.GetRowField(ExlField_Pay.Pay).ToString();
            }
            payForMoney.text = formatPrice;
            int count = (int)row.GetRowField(ExlField_Pay.Getgold);
            moneyCount_Label.text = GameCoinUtil.ToQianFenHaoString(count) + " G";
            proID = row.GetRowField(ExlField_Pay.Goods_ID).ToString();

            // Resets to the default state before the limit and bonus checks, because the same
            // component is rebuilt on every refresh.
            moreMoney.text = string.Empty;
            xiangou.text = string.Empty;
            topImg.SetActive(false);
            button.isEnabled = true;
            GameDebug.Log("proID==" + proID + ", everyday limit== " + (int)row.GetRowField(ExlField_Pay.Limit), "MyDebug=");
            // A Limit above zero is a per-day cap. Example: Limit 3 with a day count of 3 disables
            // the button and shows topImg; a count of 2 shows text 2000076 instead.
            if ((int)row.GetRowField(ExlField_Pay.Limit) > 0)
            {
                moreMoney.text = string.Empty;
                if (payItemInfo != null)
                {
                    {
                        int curDayCount = payItemInfo.GetDayCount();
                        GameDebug.Log("this.payItemInfo != null , GetDayCount==="
                                                            + curDayCount, "MyDebug=");
                        if (curDayCount >= (int)row.GetRowField(ExlField_Pay.Limit))
                        {
                            button.isEnabled = false;
                            topImg.SetActive(true);
                        }
                        else
                        {
                            xiangou.text = ExlDataMgr.GetText(2000076);
                        }
                    }
                }
                else
                {
                    // Without a product, the day count is arg3 of the test entry whose arg1 is
                    // payId. A missing entry counts as below the cap.
                    PBArg3 testData = SdkforWin.testGetItem(payId);
                    GameDebug.Log("this.payItemInfo == null ,SdkforWin.testGetItem count==="
                                                            + (testData != null ? testData.arg3.ToString() : "null"), "MyDebug=");
                    if (testData != null && testData.arg3 >= (int)row.GetRowField(ExlField_Pay.Limit))
                    {
                        topImg.SetActive(true);
                        button.isEnabled = false;
                    }
                    else
                    {
                        xiangou.text = ExlDataMgr.GetText(2000076);
                    }
                        
                }
            }
            //判断赠送是否一次性的
            if ((int)row.GetRowField(ExlField_Pay.Bouns_f) > 0)
            {
                // Store counts are read only when a product exists and test buying is off. Every
                // other case uses the test entry's arg2 as the total.
                if (payItemInfo != null && !SdkforWin.isTestBuy)
                {
                    if (payItemInfo.GetAllCount() >= 1)
                    {
                        if ((int)row.GetRowField(ExlField_Pay.bouns_d) > 0)
                        {
                            int moneyCount = (int)row.GetRowField(ExlField_Pay.bouns_d);
                            moreMoney.text = string.Empty;
                            moreMoneyStr = GameCoinUtil.ToQianFenHaoString(moneyCount);
                            // Seconds to bonus end: the end timestamp from bouns_d_ts minus now,
                            // both parsed from strings. Example: end 1000 and now 940 give 60, so
                            // bol turns on. A zero or negative result leaves bol unchanged and the
                            // label empty.
                            times = double.Parse(PayAcvitityList.endDateSeconds(row.GetRowField(ExlField_Pay.bouns_d_ts).ToString())) - 
                                        double.Parse(PayAcvitityList.xDateSeconds());
                            if (times > 0)
                            {
                                bol = true;
                            }
                        }
                        else
                        {
                            bol = false;
                            moreMoneyStr = string.Empty;
                        }
                    }
                    else
                    {
                        // Not bought yet: shows the Bouns_f amount as +value with text 2000075 and
                        // no countdown.
                        bol = false;
                        int moneyCount = (int)row.GetRowField(ExlField_Pay.Bouns_f);
                        moreMoney.text = "+" + GameCoinUtil.ToQianFenHaoString(moneyCount);
                        xiangou.text = ExlDataMgr.GetText(2000075);
                    }
                }
                else
                {
                    // Same decision as the store branch, using the test entry's arg2 as the total;
                    // a missing entry counts as never bought.
                    PBArg3 arg = SdkforWin.testGetItem(payId);
                    if (arg != null && arg.arg2 >= 1)
                    {
                        if ((int)row.GetRowField(ExlField_Pay.bouns_d) > 0)
                        {
                            int moneyCount = (int)row.GetRowField(ExlField_Pay.bouns_d);
                            moreMoney.text = string.Empty;
                            moreMoneyStr = GameCoinUtil.ToQianFenHaoString(moneyCount);
                            times = double.Parse(PayAcvitityList.endDateSeconds(row.GetRowField(ExlField_Pay.bouns_d_ts).ToString())) -
                                        double.Parse(PayAcvitityList.xDateSeconds());
                            if (times > 0)
                            {
                                bol = true;
                            }
                        }
                        else
                        {
                            bol = false;
                            moreMoneyStr = string.Empty;
                        }
                    }
                    else
                    {
                        bol = false;
                        int moneyCount = (int)row.GetRowField(ExlField_Pay.Bouns_f);
                        moreMoney.text = "+" + GameCoinUtil.ToQianFenHaoString(moneyCount);
                        xiangou.text = ExlDataMgr.GetText(2000075);
                    }
                }
            }
            else  //持续倒计时
            {
                if ((int)row.GetRowField(ExlField_Pay.bouns_d) > 0)
                {
                    int moneyCount = (int)row.GetRowField(ExlField_Pay.bouns_d);
                    moreMoney.text = string.Empty;
                    moreMoneyStr = GameCoinUtil.ToQianFenHaoString(moneyCount);
                    times = double.Parse(PayAcvitityList.endDateSeconds(row.GetRowField(ExlField_Pay.bouns_d_ts).ToString())) -
                                        double.Parse(PayAcvitityList.xDateSeconds());
                    if (times > 0)
                    {
                        bol = true;
                    }
                }
                else
                {
                    bol = false;
                    moreMoneyStr = string.Empty;
                }
            }


        }
    }

    /// <summary>
    /// 时间到了
    /// </summary>
    public void timeOver()
    {
        // Only the bonus label is cleared; Update has already set bol to false.
        moreMoney.text = string.Empty;
    }

    /// <summary>
    /// /获取联盟礼包
    /// </summary>
    /// <param name="payID"></param>
    private void GetAllianceByGifts(int payID)
    {
        ExlRow row = ExlDataMgr.AllianceGift.GetRowById(payID * index); //Pay表id * 18 == AllianceGift表id
        if (row != null)
        {

        }
    }

    #region 该款逻辑有变化，此处重做

    /// <summary>
    /// 购买
    /// </summary>
    public void Btn_Pay()
    {
        // The button stays disabled until the 40 s lockout ends or a refresh runs. The loading
        // opened here is closed by the pay-check reply.
        delatTime = 40;
        isClickBuy = true;
        button.isEnabled = false;
        LittleLoading.Open(20f);
        GameSendMsg.SendC2SPayCheck(payID);

    }

    /// <summary>
    /// 发送服务器是否可以支付回复
    /// </summary>
    /// <param name="info"></param>
    void S2CPayCheck(PBIntKeyValue info)
    {
        // Closes the loading on every reply, even one for another entry, because each enabled
        // entry receives the event.
        LittleLoading.Close();
        if (info == null)
        {
            return;
        }

        // Only the entry whose payID matches the reply key acts. Value 1 pushes message -10017,
        // and any other value proceeds to payment.
        if (info.key == payID)
        {
            if (info.value == 1)
            {
                Singleton<MessageTotalMgr>.Instance.PushMessage(-10017);
            }
            else   //允许支付
            {
                // Prefers the store product id and falls back to the table Goods_ID kept in proID.
                if (payItemInfo != null)
                {
                    SdkforWin.ThroughArgs(payItemInfo.GetProductID());
                }
                else
                {
                    SdkforWin.ThroughArgs(proID);
                }
            }
        }
    }

    /// <summary>
    /// Remaining lockout seconds and its flag, set by Btn_Pay and counted down in Update.
    /// </summary>
    private float delatTime = 0;
    private bool isClickBuy = false;

    #endregion
}

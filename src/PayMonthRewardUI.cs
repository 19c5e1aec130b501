/*
 * Shows one month-reward offer in a popup. InitData fills the labels from an S2CPayReward and
 * starts a countdown, and Update lowers it every frame by RealTime.deltaTime. The window closes
 * when the countdown reaches zero, or when Game raises the month-reward event while the popup is
 * enabled. The pay buttons hand a product id to SdkforWin.ThroughArgs.
 */
using System;
using UnityEngine;
using net_pb;

public class PayMonthRewardUI : ComponentBase
{
    public UILabel SaleLabel;
    public UILabel TimeLabel;
    public UILabel TotalGoldLabel;
    public UILabel DayGoldLabel;
    public UILabel OldPriceLabel;
    public UILabel CurPriceLabel;
    /// <summary>
    /// Holds the seconds left on the countdown. It only counts down while bol is true, and InitData
    /// sets bol last, so an early return leaves the timer off.
    /// </summary>
    private double times;
    private bool bol;
    private Product_Pay payItemInfo;
    private S2CPayReward curMothRewardInfo;

    void OnEnable()
    {
        Singleton<Game>.Instance.OnS2CMonthRewardEvt += S2CMonthRewardUpdate;
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.OnS2CMonthRewardEvt -= S2CMonthRewardUpdate;
    }

    private void S2CMonthRewardUpdate()
    {
        OnClickClose();
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (bol)
        {
            times -= RealTime.deltaTime;
            TimeLabel.text = string.Format(ExlDataMgr.GetText(2905), DateTimeExtend.ToDayHourMinuteSecondString((int)times));
            // The int cast truncates, so the window closes once less than one second remains.
            if (((int)times) <= 0)
            {
                bol = false;
                OnClickClose();
            }

        }
    }

    public void InitData(S2CPayReward mothRewardInfo)
    {
        if (Game.PayMsg.PayRewardList == null)
        {
            return;
        }
        if (mothRewardInfo == null)
        {
            return;
        }
        curMothRewardInfo = mothRewardInfo;
        payItemInfo = Game.PayMsg.getProductItem(mothRewardInfo.goodsId);
        string money = string.Empty;
        string Product_Price = string.Empty;
        if (payItemInfo != null)
        {
            Product_Price = payItemInfo.GetFormat_Price();
            // Strips digits and '.' from the formatted price to keep only the currency text; for
            // example "$4.99" leaves "$", which then prefixes the old price.
            for (int i = 0; i < Product_Price.Length; i++)
            {
                int asciiNum = (int)Product_Price[i];
                if ((asciiNum >= 48 && asciiNum <= 57) || asciiNum == 46)
                {
                    continue;
                }
                money += Product_Price[i];
            }
            // Computes the old price as the price in whole units times payShould. For example,
            // 4,990,000 micros with payShould "2" shows 9.98 after the prefix.
            OldPriceLabel.text = money + String.Format("{0:f2}", (payItemInfo.GetPrice() * float.Parse(mothRewardInfo.payShould) / (float)(1000 * 1000)));
        }
        else
        {
            Product_Price = string.Format("US${0}", mothRewardInfo.pay);
            for (int i = 0; i < Product_Price.Length; i++)
            {
                int asciiNum = (int)Product_Price[i];
                if ((asciiNum >= 48 && asciiNum <= 57) || asciiNum == 46)
                {
                    continue;
                }
                money += Product_Price[i];
            }
            float price = float.Parse(mothRewardInfo.pay);
            float payShould = float.Parse(mothRewardInfo.payShould);
            // Without a product, the raw pay string is already in whole units, so no micros
            // division is applied.
            OldPriceLabel.text = money + String.Format("{0:f2}", (price * payShould));
        }


        CurPriceLabel.text = Product_Price;

        if (int.Parse(mothRewardInfo.rewardStatus) == 0)
        {
            SaleLabel.gameObject.SetActive(false);
        }
        else
        {
            SaleLabel.text = ExlDataMgr.GetText(int.Parse(mothRewardInfo.rewardStatus));
        }
        int payBuyCount = mothRewardInfo.rewardCnd;
        GUIDebugger.AddDebugString("--PayMonthRewardUI InitData() ---" + "mothRewardInfo.id===" + mothRewardInfo.id + ",," + "mothRewardInfo.startingTime===" + mothRewardInfo.startingTime + ",," + "mothRewardInfo.rewardTs===" + mothRewardInfo.rewardTs);

        long xiaoShiTem = long.Parse(PayAcvitityList.endDateSeconds(mothRewardInfo.rewardTs));
        long xiaoShi = mothRewardInfo.rewardHour * 3600;

        // When rewardCnd is 0, the countdown runs to rewardTs. Otherwise it runs to the earlier of
        // the start time plus rewardHour hours and rewardTs; for example, rewardHour 24 adds
        // 86,400 seconds.
        if (payBuyCount == 0)
        {
            times = double.Parse(PayAcvitityList.endDateSeconds(mothRewardInfo.rewardTs)) - double.Parse(PayAcvitityList.xDateSeconds());
        }
        else
        {
            long curTime = long.Parse(PayAcvitityList.xDateSeconds());
            if (SdkforWin.isTestBuy)
            {
                int cd = SdkforWin.testRewardGetItem(mothRewardInfo.id);
                long tem = cd + xiaoShi;
                if (tem > xiaoShiTem)
                {
                    times = (xiaoShiTem - curTime);
                }
                else if (tem <= xiaoShiTem)
                {
                    times = (tem - curTime);
                }
            }
            else
            {
                GUIDebugger.AddDebugString("=======FullScreenPop=====");
                Product_Pay buy_item = Game.PayMsg.getProductItem(mothRewardInfo.goodsId);
                int cd = 0;
                cd = buy_item.GetCND_Start_time();
                long tem = cd + xiaoShi;
                if (tem > xiaoShiTem)
                {
                    times = (xiaoShiTem - curTime);
                }
                else if (tem <= xiaoShiTem)
                {
                    times = (tem - curTime);
                }

            }

        }

        DayGoldLabel.text = GameCoinUtil.ToQianFenHaoString(mothRewardInfo.getgold) + " " + ExlDataMgr.GetText(1081);
        // The total shown is getgold multiplied by 31.
        TotalGoldLabel.text = GameCoinUtil.ToQianFenHaoString(mothRewardInfo.getgold * 31);
        bol = true;

    }

    /// <summary>
    /// Prefers the cached product's id and falls back to the reward's goodsId.
    /// </summary>
    public void OnClickPayBtn()
    {
        if (payItemInfo != null)
        {
            SdkforWin.ThroughArgs(payItemInfo.GetProductID());
        }
        else
        {
            SdkforWin.ThroughArgs(curMothRewardInfo.goodsId);
        }
    }
    private void OnClickPayBtn2()
    {
        if (payItemInfo != null)
        {
            SdkforWin.ThroughArgs(payItemInfo.GetProductID());
        }
        else
        {
            SdkforWin.ThroughArgs(curMothRewardInfo.goodsId);
        }
    }
    public void OnClickClose()
    {
        WorldUIMain.Instance.CloseWindowsBase(null);
    }
}

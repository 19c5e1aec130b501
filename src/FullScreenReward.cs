/*
 * Chooses which pay reward one HUD button advertises and runs its countdown. Start subscribes to
 * FullScreenEvt and requests the pay rewards. Each pay id from that event is cached as the next
 * reward, the month-reward list is filtered through isAvailable, CheckLimitCount, CheckCND and
 * CheckSpecial, the cached reward is appended, and the list is sorted by rewardType; the first id
 * goes to initFullScreenRewardBtn. The month-reward update event repeats that selection with the
 * cached reward. initFullScreenRewardBtn fills Times through SetTime and shows the button through
 * setBtn, which sets bol; Update then counts down and, at zero, hides the button and asks the
 * server again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using net_pb;

public class FullScreenReward : MonoBehaviour
{
    /// <summary>
    /// Stays -1 until a reward is loaded. The value 3 marks a month-card reward, which never gets a
    /// popup and opens PayMonthRewardUI when clicked.
    /// </summary>
    private int thisSpecialGoods = -1;
    public GameObject rewardBtn;
    public UITexture btnImg;
    /// <summary>
    /// True while the countdown runs and the button is meant to be visible; while it is false,
    /// Update and SetRewardBtnActive do nothing.
    /// </summary>
    private bool bol = false;
    private S2CPayReward fullScreenPayReward;
	public int payID = 0;
    public UILabel timeText;
    private long _EndTime;
    /// <summary>
    /// Seconds left on the shown reward. It is a double so Update can subtract fractional frame
    /// times, and it is truncated to int wherever it is shown or compared.
    /// </summary>
    private double Times;
    private string TimeStr;
    /// <summary>
    /// Copy of the shown reward's rewardCnd. It must be set before SetTime runs, because zero
    /// selects the fixed-end countdown there.
    /// </summary>
    private int rewardCND = 0;
    private long SecondIng;
    private long SecondIntEND;
    private long SecondIntSTART;
    /// <summary>
    /// The shown reward's rewardHour in seconds; for example, 2 hours gives 7200.
    /// </summary>
    private long SecondContinued = 0;
    private int CND_Start_Time;

    /// <summary>
    /// Assigned in Start, so it is null until the first instance has started, and each later
    /// instance overwrites it.
    /// </summary>
    public static FullScreenReward _instance;
    
    //临时数据变量
    private S2CPayReward nextPayReward;
    private bool isFullScreenOrMonthReward = false; //判定是否是FullScreenOrMonthReward事件触发 是就跳过判定是否开启
    /// <summary>
    /// Pay id from the last FullScreenEvt; -1 means none has arrived yet.
    /// </summary>
    private int nextPayId = -1;//缓存
    
    public bool isOpening = false;

	public UITable PayTable;

    void OnEnable()
    {
        // Both server-event handlers are attached here and removed in OnDisable, so they run only
        // while the component is enabled.
        Singleton<Game>.Instance.OnPayRewardEvt += C2SFullScreenGet;
        Singleton<Game>.Instance.OnS2CMonthRewardEvt += S2CMonthRewardUpdate;

        // Outside the world view, the surrounding table is flagged so NGUI lays it out again on
        // its next update.
        if (!WorldUIMain.Instance.isInWorld && PayTable != null)
        {
			PayTable.repositionNow = true;
        }
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.OnPayRewardEvt -= C2SFullScreenGet;
        Singleton<Game>.Instance.OnS2CMonthRewardEvt -= S2CMonthRewardUpdate;
    }

    // Use this for initialization
    void Start()
    {
        // Unlike the handlers in OnEnable, this one is attached once here and removed in
        // OnDestroy, so it keeps running while the component is disabled.
        Singleton<Game>.Instance.FullScreenEvt += initFullScreenOrMonthReward; //这里会有数据，但还没有更新事件

        // Sent after the subscription above, so any FullScreenEvt raised in reply reaches this
        // component.
        GameSendMsg.C2SGetPayRewards();

        _instance = this;
    }
    void OnDestroy()
    {
        Singleton<Game>.Instance.FullScreenEvt -= initFullScreenOrMonthReward;

    }
    private void C2SFullScreenGet()
    {
        GameSendMsg.C2SFullScreenGet();

    }
    // Update is called once per frame
    void Update()
    {
        if (bol)
        {
            Times -= RealTime.deltaTime;

            TimeStr = DateTimeExtend.ToDayHourMinuteSecondString((int)Times);
            timeText.text = TimeStr;
            // The int cast truncates, so the button hides once less than a second remains; for
            // example, Times 0.6 counts as 0. setBtn(false) clears bol, so the request below is
            // sent only once per expiry.
            if ((int)Times <= 0)
            {
                setBtn(false);
                GameSendMsg.C2SFullScreenGet();
            }
        }
    }


    public void SetRewardBtnActive(bool active)
    {
        // Acts only while a countdown is running. Times is recomputed from the clock before the
        // toggle, replacing the value built up from frame subtractions.
        if (!bol)
        {
            return;
        }
        SetTime();

        rewardBtn.SetActive(active);
        TableReset();
    }

    /// <summary>
    /// Showing is refused inside the world view, and bol and the button then stay as they were.
    /// Hiding always works and also stops the countdown. The table is repositioned before and after
    /// so its layout follows the button's visibility.
    /// </summary>
    public void setBtn(bool active)
    {

		TableReset();

        if (active)
        {
            if (!WorldUIMain.Instance.isInWorld)
            {
                bol = true;
                rewardBtn.SetActive(true);
            }
        }
        else
        {
            bol = false;
            rewardBtn.SetActive(false);
        }
        GameDebug.Log("setBtn == " + active, "MyDebug=");
		TableReset();

    }


    /// <summary>
    /// Builds the same candidate list as initFullScreenOrMonthReward, using the reward cached by
    /// the last FullScreenEvt instead of a new id.
    /// </summary>
    void S2CMonthRewardUpdate() //刷新月卡奖励回调
    {
        List<S2CPayReward> tempMonthRewardList = new List<S2CPayReward>();

        GameDebug.Log("S2CMonthRewardUpdate  Game.PayMsg.PayMonthRewardList.Count==" + Game.PayMsg.PayMonthRewardList.Count,"MyDebug=");
        if (Game.PayMsg.PayMonthRewardList != null)
        {
            for (int i = 0; i < Game.PayMsg.PayMonthRewardList.Count; i++)
            {
                GameDebug.Log("S2CMonthRewardUpdate  Game.PayMsg.PayMonthRewardList[i]==" + Game.PayMsg.PayMonthRewardList[i],"MyDebug=");
                if (isAvailable(Game.PayMsg.PayMonthRewardList[i]) && CheckLimitCount(Game.PayMsg.PayMonthRewardList[i]) && CheckCND(Game.PayMsg.PayMonthRewardList[i]) && CheckSpecial(Game.PayMsg.PayMonthRewardList[i]))
                {
                    tempMonthRewardList.Add(Game.PayMsg.PayMonthRewardList[i]);
                }
            }
        }
        // The cached full-screen reward is appended without passing the four filters, so it always
        // competes with the month rewards.
        if (nextPayReward != null)
        {
            tempMonthRewardList.Add(nextPayReward);
        }
        // Higher rewardType comes first; for example, types 1, 3 and 2 end up as 3, 2, 1.
        // List.Sort is unstable, so which of two equal types wins is not fixed.
        tempMonthRewardList.Sort(SortMonthRewardList);

        GameDebug.Log("S2CMonthRewardUpdate  tempMonthRewardList==" + tempMonthRewardList.Count, "MyDebug=");
        if (tempMonthRewardList != null && tempMonthRewardList.Count > 0)
        {
            initFullScreenRewardBtn(tempMonthRewardList[0].id);
        }
        else
        {
            // With no candidate, the cached id is used only once a FullScreenEvt has arrived;
            // before that, the button is left unchanged.
            if (isFullScreenOrMonthReward)
            {
                initFullScreenRewardBtn(nextPayId);
            }
            else
            {
                return;
            }
        }
    }

    /// <summary>
    /// 初始化FullScreen 与月卡 FullScreenEvt 事件中的回调
    /// 1.将入参的payID触发id作为下一个将要出现的奖励按钮
    /// 2.使用Game.PayMsg.PayMonthRewardList作数据源，调用"初始化月卡按钮函数"
    ///  2.1.过滤掉不符合数据
    ///  2.2.将下一个将要出现的奖励按钮，作为记录添加
    /// 3.对数据源进行排序
    /// 4.读取数据源第一个，作为界面显示
    /// </summary>
    /// <param name="payId"></param>
    void initFullScreenOrMonthReward(int payId)
    {
        // Remembered so later month-reward updates include this reward and can fall back to this
        // id.
        isFullScreenOrMonthReward = true;
        nextPayId = payId;
        // Null when no reward has this id, in which case it is simply not added below.
        nextPayReward = Game.PayMsg.GetPayRewardById(payId);

        List<S2CPayReward> tempMonthRewardList = new List<S2CPayReward>();

        GameDebug.Log("initFullScreenOrMonthReward  Game.PayMsg.PayMonthRewardList.Count==" + Game.PayMsg.PayMonthRewardList.Count, "MyDebug=");
        if (Game.PayMsg.PayMonthRewardList != null)
        {
            for (int i = 0; i < Game.PayMsg.PayMonthRewardList.Count; i++)
            {
                GameDebug.Log("initFullScreenOrMonthReward  Game.PayMsg.PayMonthRewardList[i]==" + Game.PayMsg.PayMonthRewardList[i],"MyDebug=");
                if (isAvailable(Game.PayMsg.PayMonthRewardList[i]) && CheckLimitCount(Game.PayMsg.PayMonthRewardList[i]) && CheckCND(Game.PayMsg.PayMonthRewardList[i]) && CheckSpecial(Game.PayMsg.PayMonthRewardList[i]))
                {
                    tempMonthRewardList.Add(Game.PayMsg.PayMonthRewardList[i]);
                }
            }
        }
        if (nextPayReward != null)
        {
            tempMonthRewardList.Add(nextPayReward);
        }
        tempMonthRewardList.Sort(SortMonthRewardList);

        GameDebug.Log("tempMonthRewardList===" + tempMonthRewardList.Count + ", payId===" + payId , "MyDebug=");
        if (tempMonthRewardList != null && tempMonthRewardList.Count > 0)
        {
            initFullScreenRewardBtn(tempMonthRewardList[0].id);
        }
        else
        {
            // Passes payId even when it is negative; initFullScreenRewardBtn hides the button for
            // any negative id.
            initFullScreenRewardBtn(nextPayId);
        }
    }

    /// <summary>
    /// Comparison for List.Sort that orders by rewardType, largest first. It returns -1 when a must
    /// come before b.
    /// </summary>
    int SortMonthRewardList(S2CPayReward a, S2CPayReward b)
    {
        if (a.rewardType > b.rewardType)
        {
            return -1;
        }
        else if (a.rewardType < b.rewardType)
        {
            return 1;
        }else
        {
            return 0;
        }
    }

    /// <summary>
    /// Shows the reward with the given pay id, or hides the button, and decides whether to queue
    /// its popup. Most early exits set SdkforWin.isPoped so the popup is not tried again. The
    /// expired, out-of-window and guide exits leave it untouched.
    /// </summary>
    public void initFullScreenRewardBtn(int num)
    {
        // The button stays hidden until the CVBase building reaches the level given by
        // GetArg1(160); int.Parse throws if that argument is not numeric.
        if (Game.CityMgr.BuildLevel(BuildingType.CVBase) < int.Parse(ExlField_GameConfig.GetArg1(160)))
        {
            setBtn(false);
            SdkforWin.isPoped = true;
            return;
        }
        GameDebug.Log("----------num = " + num, "MyDebug=");

        //没有开启
        if (num < 0)
        {
            setBtn(false);
            SdkforWin.isPoped = true;
            return;
        }

		// Stored before the lookups below, so payID changes even when the reward turns out to be
		// missing.
		payID = num;

        if (Game.PayMsg.PayRewardList == null)
        {
            SdkforWin.isPoped = true;
            return;
        }

        fullScreenPayReward = Game.PayMsg.GetPayRewardById(payID);

        if (fullScreenPayReward == null)
        {
            SdkforWin.isPoped = true;
            return;
        }

        String text = "Textures/Pay/";

        // res must be numeric. Values 1 to 5 pick a texture, and any other value leaves the
        // previous texture on the button.
        switch (int.Parse(fullScreenPayReward.res))
        {
            case 1:
                btnImg.mainTexture = GameAssetCache.LoadTexture(text + "CZ-hd-zhandou", true, true, true, true, true);
                break;
            case 2:
                btnImg.mainTexture = GameAssetCache.LoadTexture(text + "CZ-hd-Power", true, true, true, true, true);
                break;
            case 3:
                btnImg.mainTexture = GameAssetCache.LoadTexture(text + "CZ-hd-hangmu", true, true, true, true, true);
                break;
            case 4:
                btnImg.mainTexture = GameAssetCache.LoadTexture(text + "CZ-hd-feiji", true, true, true, true, true);
                break;
            case 5:
                btnImg.mainTexture = GameAssetCache.LoadTexture(text + "CZ-hd-heping", true, true, true, true, true);
                break;
        }




        thisSpecialGoods = fullScreenPayReward.specialGoods;

        rewardCND = fullScreenPayReward.rewardCnd;

        // SetTime reads fullScreenPayReward and rewardCND, so both must be assigned first.
        SetTime();
        if ((int)Times <= 0)
        {
            GameDebug.Log("((int)Times <= 0)  == setBtn false","MyDebug=");
            setBtn(false);
            return;
        }
        GameDebug.Log("------FullScreenReward SecondIng===" + SecondIng + ",SecondIntSTART" + SecondIntSTART + ",SecondIntEND====" + SecondIntEND, "MyDebug=");
        // Outside the reward's start/end window, the method returns without touching the button or
        // isPoped.
        if (SecondIng > SecondIntEND || SecondIng < SecondIntSTART) { return; }
        // Inside the world view this does not show the button, but the popup logic below still
        // runs.
        setBtn(true);

		if (UIGuideMgr.gettype ()) {
            return;
		}
        // A popup is queued at most once: if an earlier call already set isPoped, nothing is
        // queued. Month cards (specialGoods 3) never get one.
        if (Game.PopupControlMgr.IsOpen)
        {
            if (SdkforWin.isPoped)
            {
                return;
            }
            if (thisSpecialGoods != 3)
            {
                Game.PopupControlMgr.SetPopInfo(new object[] { 4, payID });
            }
        }
        SdkforWin.isPoped = true;
		TableReset ();

    }

    /// <summary>
    /// Fills Times with the seconds left. With rewardCnd 0, it counts to the reward's end time.
    /// Otherwise it counts rewardHour from the recorded start time, capped at the window end. For
    /// example, start 1000, 2 hours, window end 9000 and now 5000 give 8200 - 5000 = 3200; with
    /// window end 7000 the result is 2000.
    /// </summary>
    void SetTime()
    {
        SecondIng = long.Parse(PayAcvitityList.xDateSeconds());
        GameDebug.Log("--fullScreenReward initFullScreenRewardBtn() ---fullScreenPayReward.id===" + fullScreenPayReward.id + ",,fullScreenPayReward.startingTime===" + fullScreenPayReward.startingTime + ",,fullScreenPayReward.rewardTs===" + fullScreenPayReward.rewardTs, "MyDebug=");
        SecondIntEND = long.Parse(PayAcvitityList.endDateSeconds(fullScreenPayReward.rewardTs));
        SecondIntSTART = long.Parse(PayAcvitityList.endDateSeconds(fullScreenPayReward.startingTime));
        SecondContinued = fullScreenPayReward.rewardHour * 3600;

        if (rewardCND == 0)
        {
            _EndTime = long.Parse(PayAcvitityList.endDateSeconds(fullScreenPayReward.rewardTs));
            Times = _EndTime - Double.Parse(PayAcvitityList.xDateSeconds());
        }
        else
        {
            // In test-buy mode, the start time comes from SdkforWin instead of the product data.
            if (SdkforWin.isTestBuy)
            {
                CND_Start_Time = SdkforWin.testRewardGetItem(payID);
                _EndTime = CND_Start_Time + SecondContinued;
                if (_EndTime > SecondIntEND)
                {
                    Times = SecondIntEND - SecondIng;
                }
                else if (_EndTime <= SecondIntEND)
                {
                    Times = _EndTime - SecondIng;
                }
                GameDebug.Log("CND_Start_Time = " + CND_Start_Time + "   fullScreenPayReward.rewardHour * 3600 = " + fullScreenPayReward.rewardHour * 3600 + "   Times = " + Times, "MyDebug=");
            }
            else
            {
                GameDebug.Log("----FullScreenReward----","MyDebug=");
                string goodId = string.Empty;

                if (fullScreenPayReward != null && fullScreenPayReward.goodsId != null)
                {
                   goodId = fullScreenPayReward.goodsId;
                }
                
                Product_Pay payInfo = Game.PayMsg.getProductItem(goodId);
                // Without product data, CND_Start_Time keeps the value from the previous call,
                // which is 0 on the first call.
                if (payInfo != null)
                {
                    CND_Start_Time = payInfo.GetCND_Start_time();
                }


				_EndTime = CND_Start_Time + (long)SecondContinued;
                if (_EndTime > SecondIntEND)
                {
					Times = SecondIntEND - SecondIng;
                }
				else if (_EndTime <= SecondIntEND)
                {
					Times = _EndTime - SecondIng;
                }
                GameDebug.Log("----FullScreenReward----CND_Start_Time===" + CND_Start_Time + ", CND_END_TIME==" + _EndTime + ", Times=" + Times,"MyDebug=");
            }

        }
    }

    /// <summary>
    /// 判断奖励当前是否在有效期内
    /// </summary>
    /// <param name="payreward"></param>
    /// <returns></returns>
    public bool isAvailable(S2CPayReward payreward)
    {
        if (payreward == null) return false;

        long SecondInt = long.Parse(PayAcvitityList.xDateSeconds());

        long SecondEND = long.Parse(PayAcvitityList.endDateSeconds(payreward.rewardTs));
        long SecondSTART = long.Parse(PayAcvitityList.endDateSeconds(payreward.startingTime));
        // Outside the start/end window, nothing else is checked.
        if (SecondInt > SecondEND || SecondInt < SecondSTART)
        {
            return false;
        }

        int rewardCND = payreward.rewardCnd;
        // Rewards without a condition are valid for the whole window. Conditional ones also need a
        // recorded start time (0 means none) and stay valid until rewardHour after it; for
        // example, start 1000 with 1 hour is valid while now < 4600.
        if (rewardCND == 0)
        {
            return true;
        }
        else
        {
            GameDebug.Log("---------FullScreenReward-------Goods_ID = " + payreward.goodsId, "MyDebug=");
            if (SdkforWin.isTestBuy)
            {
                int CND_Start_Time = SdkforWin.testRewardGetItem(payreward.id);
                if (CND_Start_Time == 0)
                    return false;
                else
                {
                    long CND_END_TIME = CND_Start_Time + payreward.rewardHour * 3600;
                    if (SecondInt < CND_END_TIME)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            else
            {
                Product_Pay payInfo = Game.PayMsg.getProductItem(payreward.goodsId);
                if (payInfo == null)
                {
                    GameDebug.Log("==============FullScreenReward============payInfopayInfopayInfopayInfopayInfopayInfo------------","MyDebug=");
                    return false;
                }
                int CND_Start_Time = payInfo.GetCND_Start_time();
                GameDebug.Log("==========FullScreenReward=========CND_Start_Time = " + CND_Start_Time,"MyDebug=");
                if (CND_Start_Time == 0)
                    return false;
                else
                {
                    long CND_END_TIME = CND_Start_Time + payreward.rewardHour * 3600;
                    if (SecondInt < CND_END_TIME)
                    {
                        return true;
                    }
                    else
                    {
                        GameDebug.Log("=============FullScreenReward=========SecondInt = " + SecondInt + "    CND_END_TIME = " + CND_END_TIME,"MyDebug=");
                        return false;
                    }
                }
            }
        }
        
    }

    /// <summary>
    /// A rewardLimit of 0 means no limit; otherwise the reward passes only while fewer purchases
    /// than the limit are recorded, so limit 3 with 3 bought fails. Outside test-buy mode, a reward
    /// with no product data fails even with no limit.
    /// </summary>
    private bool CheckLimitCount(S2CPayReward payreward)
    {
        if (payreward == null)
        {
            return false;
        }
        int limit = payreward.rewardLimit;
        GameDebug.Log("=============FullScreenReward=========limit = " + limit, "MyDebug=");
        if (SdkforWin.isTestBuy)
        {
            int BuyCount = SdkforWin.testGetItem(payreward.id).arg2;
            if (limit == 0)
            {
                return true;
            }
            else
            {
                if (BuyCount >= limit)
                {
                    return false;
                }
            }
        }
        else
        {
            Product_Pay payInfo = Game.PayMsg.getProductItem(payreward.goodsId);
            if (payInfo != null)
            {
                GameDebug.Log("=============FullScreenReward=========payInfo.GetAllCount()=== " + payInfo.GetAllCount(),"MyDebug=");
            }
            
            if (payInfo == null)
            {
                return false;
            }
            else
            {
                if (limit == 0)
                {
                    return true;
                }
                else
                {
                    if (payInfo.GetAllCount() >= limit)
                    {
                        return false;
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Passes only when the reward's condition is met. Condition 1 compares total power, 2 the
    /// level of building 1, and 3 to 5 the RoleData entries 39, 38 and 35, each against
    /// rewardCndnum. A missing RoleData entry, an unknown condition and condition 0 all give false,
    /// so a reward without a condition never passes this check.
    /// </summary>
    private bool CheckCND(S2CPayReward payreward)
    {
        if (payreward != null)
        {
            switch (payreward.rewardCnd)
            {
                case 0:
                    break;
                case 1:
                    {
                        if (Singleton<Game>.Instance.GetTotalPower() >= payreward.rewardCndnum)
                        {
                            return true;
                        }
                        break;
                    }
                case 2:
                    {
                        if (Game.CityMgr.GetBuildingInfoById(1).level >= payreward.rewardCndnum)
                        {
                            return true;
                        }
                        break;
                    }
                case 3:
                    {
                        if (Singleton<Game>.Instance.RoleData.ContainsKey(39))
                        {
                            if (Singleton<Game>.Instance.RoleData[39] >= payreward.rewardCndnum)
                            {
                                return true;
                            }
                        }

                        break;
                    }
                case 4:
                    {
                        if (Singleton<Game>.Instance.RoleData.ContainsKey(38))
                        {
                            if (Singleton<Game>.Instance.RoleData[38] >= payreward.rewardCndnum)
                            {
                                return true;
                            }
                        }
                        break;
                    }
                case 5:
                    {
                        if (Singleton<Game>.Instance.RoleData.ContainsKey(35))
                        {
                            if (Singleton<Game>.Instance.RoleData[35] >= payreward.rewardCndnum)
                            {
                                return true;
                            }
                        }
                        break;
                    }
            }
        }
        return false;
    }
    /// <summary>
    /// Only rewardSpecial 1 passes; 0, any other value, or a null reward fails.
    /// </summary>
    private bool CheckSpecial(S2CPayReward payreward)
    {
        if (payreward == null)
        {
            return false;
        }

        if (payreward.rewardSpecial == 0)
        {
            return false;
        }
        else if (payreward.rewardSpecial == 1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Does nothing when no reward is loaded or the reward is a month card. Otherwise the opened
    /// panel is cast to FullScreenPop and given the current payID.
    /// </summary>
    public void openFullScreenRewardUI()
    {
        if (fullScreenPayReward == null || fullScreenPayReward.specialGoods == 3) return;

        ComponentBase opanel = WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/Pay/PayPopupPayUIFullScreen", 0);
        ((FullScreenPop)opanel).InitData(payID);
    }

    private void OnClickRewardBtn()
    {
        if (fullScreenPayReward == null) return;

        // Month cards open their own window with the whole reward object; other rewards open the
        // full-screen popup by id.
        if (fullScreenPayReward.specialGoods == 3)
        {
            ComponentBase uiInfo = WorldUIMain.Instance.OpenWindowsBase("Prefabs/Pay/PayMonthRewardUI", false);
            ((PayMonthRewardUI)uiInfo).InitData(fullScreenPayReward);
        }
        else
        {
            ComponentBase opanel = WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/Pay/PayPopupPayUIFullScreen", 0);
            ((FullScreenPop)opanel).InitData(payID);
        }
    }

	/// <summary>
	/// Reposition lays the table out at once, and repositionNow asks NGUI to do it again on the
	/// table's next update.
	/// </summary>
	public void TableReset()
	{
		if (PayTable != null) {
			PayTable.Reposition ();
			PayTable.repositionNow = true;
		}
    }
}

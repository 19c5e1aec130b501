/*
 * Builds and drives a horizontally centred carousel of purchasable activity pages, with a row of
 * dots marking the current page. GetActivityCount filters the server's reward list into
 * Activity_exl_List, sorted by rewardOrder. The filters cover time window, purchase limit,
 * month-purchase history, account age and product availability. InitPayAcvitityList then creates
 * page 0 at once and the remaining pages one per frame from Update. UICenterOnChild centres the
 * pages: the buttons and a countdown timer move between them, and each finished centring lights
 * the matching dot and restarts the timer. Static helpers convert server time and date strings to
 * seconds.
 */
using net_pb;
using System;
using System.Collections.Generic;
using UnityEngine;
using DateTimeExtend = System.DateTimeExtend;

public class PayAcvitityList : MonoBehaviour {
    public UIScrollView _UIScrollView;
    //------------------------------数量改变-----------

    public GameObject Activity_changeList;
    public UITable actPranet;
    public UICenterOnChild uiCenterOnChild;
    /// <summary>
    /// Maps a page index to its page object. initActivityForScroll fills it, and GetIndex and the
    /// left/right buttons use it to find neighbours.
    /// </summary>
    public Dictionary<int, GameObject> Children = new Dictionary<int, GameObject>();
    /// <summary>
    /// Rewards that passed the filters in GetActivityCount, sorted by rewardOrder; one page is
    /// built per entry.
    /// </summary>
    public List<S2CPayReward> Activity_exl_List = new List<S2CPayReward>();
    /// <summary>
    /// Indicator dots in page order; the lit dot uses change_lan_ad and the others use
    /// change_hui_ad.
    /// </summary>
    public List<GameObject> Activity_change_List = new List<GameObject>();
    public Texture change_hui_ad;
    public Texture change_lan_ad;
    /// <summary>
    /// Index of the page whose dot is currently lit; reset to 0 when a build finishes.
    /// </summary>
    int PayIndex = 0;
    GameObject ObjNow;
    GameObject ObjNext;
    GameObject prefab;
    UIScrollView scrollView;
    /// <summary>
    /// times is the auto-scroll countdown in seconds and bol enables it; when it reaches zero,
    /// Update moves one page to the right.
    /// </summary>
    float times = 0;
    bool bol = false;
    int bgp = 0;
    private List<PayActivity> totalList = new List<PayActivity>();
    private void OnEnable()
    {
        scrollView = transform.GetComponent<UIScrollView>();
        uiCenterOnChild.onFinished += OnDragFinished;
        // Reward-condition updates from Game only re-lay the dot grid, and only while this object
        // is enabled.
        Game.Instance.OnsetRewardCNDSingle += Refresh;
    }
    private void OnDisable()
    {
        Game.Instance.OnsetRewardCNDSingle -= Refresh;
    }
    private void OnDestroy()
    {
        uiCenterOnChild.onFinished -= OnDragFinished;
    }
    void OnDragFinished()
    {
        // Reads the index stored on the newly centred page. If it differs from PayIndex, the new
        // dot is lit and the old one greyed. Either way, the auto-scroll timer then restarts at 7
        // seconds.
        int PayIndexNow = uiCenterOnChild.centeredObject.GetComponent<PayActivity>().indexNum;
        GUIDebugger.AddDebugString(PayIndexNow.ToString());
        if (PayIndex < PayIndexNow)
        {
            setChangeList(PayIndexNow, PayIndex);
        }
        else if (PayIndex > PayIndexNow)
        {
            setChangeList(PayIndexNow, PayIndex);
        }
        PayIndex = PayIndexNow;
        TweenPositionFinish();
    }
    void Start () {
        change_hui_ad = GameAssetCache.LoadTexture("Textures/Pay/TY-qiehuanxiaodian-hui");
        change_lan_ad = GameAssetCache.LoadTexture("Textures/Pay/TY-qiehuanxiaodian-lan");
    }
    

    const float _ScrollTime = 12;
    int _InitActivtyIndex = 0;
    bool _InitActivtying = false;
    void Update()
    {
        if (_InitActivtying)
        {
            // Builds one page per frame after InitPayAcvitityList. Example with three rewards:
            // Init builds page 0, the first frame builds page 1, and the second frame builds page
            // 2 and finishes because the index is now 3.
            initActivityForScroll();
            if (_InitActivtyIndex >= Activity_exl_List.Count)
            {
                PayIndex = 0;
                actPranet.Reposition();
                _UIScrollView.ResetPosition();
                _UIScrollView.ResetClipping();
                // Auto-scroll starts 12 seconds after the build, and only when there are at least
                // two pages.
                if(Activity_exl_List.Count > 1)
                {
                    times = _ScrollTime;
                    bol = true;
                }
                _InitActivtying = false;
            }
        }
        if(bol == true)
        {
            // Counts down with NGUI's unscaled real-time delta, so a timeScale of zero does not
            // stop it.
            times -= RealTime.deltaTime;
            if(times <= 0)
            {
                // Once centring finishes, onFinished runs OnDragFinished, which restarts the timer
                // at 7 seconds, so the carousel keeps cycling.
                OnClickRightBtn();
                bol = false;
            }
        }
    }

    void Refresh(PBIntKeyValue info)
    {
        if (Activity_changeList != null)
        {
            Activity_changeList.GetComponent<UIGrid>().Reposition();
        }
    }
    //数量改变 显示滑块
    void ListPointRefresh()
    {
        // Adds one dot per reward under Activity_changeList and appends it to
        // Activity_change_List. Dot 0 starts lit and the others grey, matching PayIndex 0.
        // Existing dots are not removed first.
        for (int i = 0; i < Activity_exl_List.Count; i++)
        {
            GameObject item_grid = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Pay/Pay_change");
            GameObject item_grid_0 = NGUITools.AddChild(Activity_changeList, item_grid);
            if (i == 0)
            {
                item_grid_0.GetComponent<UITexture>().mainTexture = GameAssetCache.LoadTexture("Textures/Pay/TY-qiehuanxiaodian-lan");
            }
            else
            {
                item_grid_0.GetComponent<UITexture>().mainTexture = GameAssetCache.LoadTexture("Textures/Pay/TY-qiehuanxiaodian-hui");
            }
            Activity_change_List.Add(item_grid_0);
            Activity_changeList.GetComponent<UIGrid>().Reposition();

        }
    }

    /// <summary>
    /// 加载活动
    /// </summary>
    public void InitPayAcvitityList()
    {
        // Activity_exl_List must already be filled, normally by GetActivityCount. Old pages are
        // destroyed and the index map cleared, then page 0 is built at once. The remaining pages
        // follow one per frame in Update, and auto-scroll stays off until the build ends.
        if (Children != null && Children.Count > 0)
        {
            Children.Clear();
        }
        if (actPranet.transform == null)
            return;
        if (actPranet.transform.childCount > 0)
        {
            UnActiveChildren(actPranet.transform);
        }
        bol = false;
        _InitActivtyIndex = 0;
        initActivityForScroll();
        actPranet.Reposition();
        _UIScrollView.ResetPosition();
        _UIScrollView.ResetClipping();
        _InitActivtying = true;
    }
    /// <summary>
    /// 滚动列表处理  加载UI界面
    /// </summary>
    private void initActivityForScroll()
    {
        // Stops once the index has reached the number of rewards.
        if (_InitActivtyIndex >= Activity_exl_List.Count)
        {
            return;
        }
        S2CPayReward payreward = Activity_exl_List[_InitActivtyIndex];
        if (payreward == null) return;

        PayActivity payActivity = GetFreePayActive();

        // Names run PayList00, PayList01 and so on. indexNum lets OnDragFinished map a centred
        // page back to its dot.
        payActivity.gameObject.name = "PayList" + string.Format("{0:d2}", _InitActivtyIndex);
        payActivity.indexNum = _InitActivtyIndex;
        payActivity.InitData(payreward);

        Children.Add(_InitActivtyIndex, payActivity.gameObject);
        // Page 0 becomes ObjNow. Each later page is shifted 1024 units to the right of where
        // AddChild placed it, before the table is repositioned.
        if (_InitActivtyIndex == 0)
        {
            ObjNow = payActivity.gameObject;
        }
        else
        {
            Vector3 pos = payActivity.transform.localPosition;
            pos.x += 1024;
            payActivity.transform.localPosition = pos;
        }
        _InitActivtyIndex++;
    }

    private GameObject activityPrefab;
    /// <summary>
    /// Loads the page prefab once and caches it. Each call adds a new child under actPranet and
    /// records its component in totalList.
    /// </summary>
    private PayActivity GetFreePayActive()
    {
        if (activityPrefab == null)
        {
            activityPrefab = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Pay/PayActivity");
        }
        GameObject gameObj = NGUITools.AddChild(actPranet.gameObject, activityPrefab);
        PayActivity comp = gameObj.GetComponent<PayActivity>();
        totalList.Add(comp);
        return comp;
    }

    /// <summary>
    /// Destroys all children of parent through NGUITools.ClearChildren; a null or childless parent
    /// is left alone.
    /// </summary>
    private void UnActiveChildren(Transform parent)
    {
        if (parent != null && parent.childCount > 0)
        {
            NGUITools.ClearChildren(parent.transform);
        }
    }
    //数量改变 显示滑块
    void setChangeList(int indexNum, int  lastNum)
    {
        // Runs only with two or more dots. An index past the last dot wraps to 0; for example,
        // with 4 dots an indexNum of 4 lights dot 0. lastNum is used as given, so it must lie
        // within the dot list.
        if (Activity_change_List.Count > 1)
        {
            if (indexNum > Activity_change_List.Count - 1)
            {
                indexNum = 0;
            }
            if (indexNum < Activity_change_List.Count && Activity_change_List[indexNum] != null)
            {
                Activity_change_List[indexNum].GetComponent<UITexture>().mainTexture = change_lan_ad;
            }
            if (Activity_change_List[lastNum] != null)
            {
                Activity_change_List[lastNum].GetComponent<UITexture>().mainTexture = change_hui_ad;
            }
        }
        if (Activity_changeList != null)
        {
            Activity_changeList.GetComponent<UIGrid>().Reposition();
        }

    }
    /// <summary>
    /// Re-initialises the target page with the reward it already holds, then re-lays the dot grid.
    /// A null object, or one without PayActivity, is ignored.
    /// </summary>
    void AvtivityNext(GameObject objNow, GameObject objNext)
    {
        if (objNext == null)
            return;
        PayActivity payActivityObj = objNext.GetComponent<PayActivity>();
        if (payActivityObj == null)
            return;
        payActivityObj.InitData(payActivityObj.CurPayReward);
       
        if (Activity_changeList != null)
        {
            Activity_changeList.GetComponent<UIGrid>().Reposition();
        }
    }
    /// <summary>
    /// Follows the same steps as AvtivityNext on the given page.
    /// </summary>
    void AvtivityLast(GameObject objNow, GameObject objNext)
    {
        if (objNext == null)
            return;
        PayActivity payActivityObj = objNext.GetComponent<PayActivity>();
        if (payActivityObj == null)
            return;
        payActivityObj.InitData(payActivityObj.CurPayReward);
     
        if (Activity_changeList != null)
        {
            Activity_changeList.GetComponent<UIGrid>().Reposition();
        }
    }

    /// <summary>
    /// Restarts auto-scroll at 7 seconds when at least two pages exist, which is shorter than the
    /// 12 seconds used after a fresh build.
    /// </summary>
    void TweenPositionFinish()
    {
        if (Activity_exl_List.Count > 1)
        {
            times = 7;
            bol = true;
        }
    }
    /// <summary>
    /// Centres the previous page, or the page two back if that index is absent. At page 0, or when
    /// GetIndex finds nothing, nothing moves.
    /// </summary>
    public void OnClickLeftBtn()
    {
        int index = GetIndex();
        if (Children.ContainsKey(index - 1))
        {
            uiCenterOnChild.CenterOn(Children[index - 1].transform);
        }
        else if (Children.ContainsKey(index - 2))
        {
            uiCenterOnChild.CenterOn(Children[index - 2].transform);
        }
    }

    /// <summary>
    /// Centres the next page, falling back to two ahead and then to page 0, so it wraps. Example:
    /// with three pages centred on page 2, indexes 3 and 4 are absent, so page 0 is chosen. A
    /// result of -100 from GetIndex also leads to page 0.
    /// </summary>
    public void OnClickRightBtn()
    {
        int index = GetIndex();
        if (Children.ContainsKey(index + 1))
        {
            uiCenterOnChild.CenterOn(Children[index + 1].transform);
        }
        else if (Children.ContainsKey(index + 2))
        {
            uiCenterOnChild.CenterOn(Children[index + 2].transform);
        }
        else if(Children.ContainsKey(0)){
            uiCenterOnChild.CenterOn(Children[0].transform);
        }

    }

    /// <summary>
    /// Returns the key whose page is the centred object, or -100 when none matches, so neighbour
    /// lookups by ±1 or ±2 find no key.
    /// </summary>
    private int GetIndex()
    {
        for (int i = 0; i <= actPranet.transform.childCount; ++i)
        {
            if (Children.ContainsKey(i) && Children[i] == uiCenterOnChild.centeredObject)
            {
                return i;
            }
        }
        return -100;
    }
    /// <summary>
    /// 当前日期时间转换成秒时间戳
    /// </summary>
    /// <returns></returns>
    public static string xDateSeconds()
    {
        // Server time divided by 1000, returned as text; callers parse it back with long.Parse.
        return (Game.GetServerTimeSeconds() / 1000).ToString() ;
    }
    /// <summary>
    /// Converts a date string to server-based seconds. It takes the gap between that date and the
    /// current server time formatted to whole seconds, and adds the gap in ticks to the server time
    /// multiplied by 10000, treating that time as milliseconds. Example: server time 1000000 and a
    /// date one hour ahead give (10000000000 + 36000000000) / 10000000 = 4600 seconds.
    /// </summary>
    public static string endDateSeconds(string time)
    {
        DateTime d1 = Convert.ToDateTime(time);//结束时间
        long time1 = Game.GetServerTimeSeconds();

        DateTime d2 = Convert.ToDateTime(Game.FormatTime(Game.GetServerTimeSeconds(), "yyyy/MM/dd HH:mm:ss"));
        TimeSpan d3 = d1.Subtract(d2);
        long time2 = time1 * 10000 + d3.Ticks;
        return (time2 / 10000000).ToString();//10000000
    }
    /// <summary>
    /// 获取活动数量
    /// </summary>
    public void GetActivityCount()
    {
        // Appends qualifying rewards without clearing Activity_exl_List first. The base-level
        // check sits inside the loop and returns, so if CVBase is below GameConfig row 160's Arg1,
        // the scan stops at the first non-null reward and adds nothing.
        for (int i = 0; i < Game.PayMsg.PayRewardList.Count; ++i)
        {
            net_pb.S2CPayReward payReward = Game.PayMsg.PayRewardList[i];
            if (payReward == null){
                continue;
            }
            if (Game.CityMgr.BuildLevel(BuildingType.CVBase) < int.Parse(ExlField_GameConfig.GetArg1(160)))
            {
                return;
            }
            
            GameDebug.Log("GetActivityCount payReward==" + payReward + ".goodsId ==" + payReward.goodsId + ",,payReward.specialGoods==" + payReward.specialGoods + ", isAvailable==" +
              isAvailable(payReward) + ",,CheckLimitCount==" + CheckLimitCount(payReward) + ",, CheckMonthRewardCanBuy==" + CheckMonthRewardCanBuy(payReward) + ",checkCreateTime==" + checkCreateTime(payReward), "MyDebug=");
            // Rewards with specialGoods 3 need availability, a purchase count under the limit, and
            // no earlier month purchase. All other rewards need availability, a count under the
            // limit, a matching account-age window, and res other than "0".
            if ((payReward.specialGoods != 3 && isAvailable(payReward) && CheckLimitCount(payReward) && checkCreateTime(payReward) && payReward.res != "0") || (payReward.specialGoods == 3 && isAvailable(payReward) && CheckLimitCount(payReward) && CheckMonthRewardCanBuy(payReward)))
            {
                //---现在原本活动对应的商品
                if (!SdkforWin.isTestBuy)
                {
                    // Outside test purchases, a reward is kept only if PayMgr.payItemList has a
                    // product with the same ID. The list is re-sorted after every addition.
                    for (int j = 0; j < PayMgr.payItemList.Count; j++)
                    {
                        if (PayMgr.payItemList[j].GetProductID() == payReward.goodsId)
                        {
                            GameDebug.Log("GetActivityCount PayMgr.payItemList[ii]==" + PayMgr.payItemList[j].GetAllCount(), "MyDebug=");
                            Activity_exl_List.Add(payReward);
                            break;
                        }
                    }
                }
                else
                {
                    Activity_exl_List.Add(payReward);
                }
                Activity_exl_List.Sort(CompareLines);
            }
        }

    }
    /// <summary>
    /// 是否展示
    /// </summary>
    public bool isAvailable(S2CPayReward payreward)
    {
        if (payreward == null)
        {
            return false;
        }
        long time1 = long.Parse(xDateSeconds());//当前系统时间时间戳格式
        GameDebug.Log("--payactivity isAvailable() ---payreward.id==="+payreward.id + ",,payreward.startingTime==="+ payreward.startingTime + ",,payreward.rewardTs==="+ payreward.rewardTs,"MyDebug=");
        long time2 = long.Parse(endDateSeconds(payreward.rewardTs));//活动结束后返回时间戳
        long time3 = long.Parse(endDateSeconds(payreward.startingTime));
        // Outside the window from startingTime to rewardTs, both converted by endDateSeconds, the
        // reward is hidden; the bounds themselves count as inside.
        if (time1 > time2 || time1 < time3)
        {
            return false;
        }
        int rewardCnd = payreward.rewardCnd;
        // rewardCnd 0 needs nothing more. Otherwise a recorded start time is required, and the
        // reward shows only for rewardHour hours after it. Example: a start of 1000 with
        // rewardHour 2 stays visible while the current second is below 8200.
        if (rewardCnd == 0)
        {
            return true;
        }
        else
        {
            GameDebug.Log("----------------------Goods_ID = " + payreward.goodsId, "MyDebug=");
            if (SdkforWin.isTestBuy)
            {
                // In test mode the start time comes from SdkforWin; a value of 0 means none was
                // recorded, which hides the reward.
                int starttime = SdkforWin.testRewardGetItem(payreward.id);
                if (starttime == 0)
                {
                    return false;
                }
                else
                {
                    long endtime = starttime + payreward.rewardHour * 60 * 60;
                    if (time1 < endtime)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            // A goodsId with no product info, or a stored start time of 0, hides the reward.
            Product_Pay payInfo = Game.PayMsg.getProductItem(payreward.goodsId);
            if (payInfo == null)
            {
                GameDebug.Log("===================payInfopayInfopayInfopayInfopayInfopayInfo------------", "MyDebug=");
                return false;
            }
            int tempCND = payInfo.GetCND_Start_time();//活动未结束前将秒存入；
            GameDebug.Log("==================CND_Start_Time = " + tempCND, "MyDebug=");
            if (tempCND == 0)
            {
                return false;
            }
            else
            {
                long due_time = tempCND + payreward.rewardHour * 60 * 60;
                if (time1 < due_time)
                {
                    return true;
                }
                else
                {
                    GameDebug.Log("=================SecondInt = " + time1 + "    CND_END_TIME = " + due_time, "MyDebug=");
                    return false;
                }
            }
        }

    }

    private bool CheckLimitCount(S2CPayReward payreward)
    {
        if (payreward == null)
        {
            return false;
        }
        // rewardLimit 0 means no limit; otherwise the purchase count must stay below the limit, so
        // a limit of 3 allows counts 0 to 2. In normal mode a missing product hides the reward
        // even when the limit is 0, because that check comes first.
        int count = payreward.rewardLimit;
        if (SdkforWin.isTestBuy)
        {
            int temp1 = SdkforWin.testGetItem(payreward.id).arg2;
            if (count == 0)
            {
                return true;
            }
            else
            {
                if (temp1 >= count)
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
                return false;
            }
            if (count == 0)
            {
                return true;
            }
            else
            {
                if (payInfo.GetAllCount() >= count)
                {
                    return false;
                }
            }
        }
        return true;
    }

    private bool CheckMonthRewardCanBuy(S2CPayReward payreward)
    {
        // Rejects a reward whose id is already in the bought-month list; a null or empty list
        // allows it.
        if (Game.PayMsg.HavaBuyMonthRewardList != null && Game.PayMsg.HavaBuyMonthRewardList.Count > 0)
        {
            for (int i = 0; i < Game.PayMsg.HavaBuyMonthRewardList.Count; i++)
            {
                if (payreward.id == Game.PayMsg.HavaBuyMonthRewardList[i])
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// 是否满足了创建时间和其他数据要求
    /// </summary>
    /// <param name="payreward"></param>
    /// <returns></returns>
    private bool checkCreateTime(S2CPayReward payreward)
    {
        // bornTime "0" means no restriction. Otherwise bornTime must be "begin,end" in days, and
        // any other shape returns false. Day 1 is the day the account was created, so with "1,7"
        // an account whose d3.Days is 0 to 6 qualifies.
        if (payreward.bornTime.Equals("0"))
        {
            return true;
        }
        else
        {
            string[] CanbuycountList;
            CanbuycountList = payreward.bornTime.Split(',');
            if (CanbuycountList.Length == 2)
            {
                int accountCreateTimeCount = (int)(Game.GetServerTimeSeconds() / 1000f - LocalPushManager.instance.accountCreateTime);
                int BeginDay = int.Parse(CanbuycountList[0]);
                int EndDay = int.Parse(CanbuycountList[1]);
                // Both times go through the same formatter and back through Convert.ToDateTime
                // before the subtraction; d3.Days then counts the whole days in the gap.
                string str2 = DateTimeExtend.ToTimeFormatStringByQuan((int)(Game.GetServerTimeSeconds()/1000), 0);
                string str1 = DateTimeExtend.ToTimeFormatStringByQuan(LocalPushManager.instance.accountCreateTime, 0);
                DateTime d1 = Convert.ToDateTime(str1);
                GameDebug.Log("d1 string ==" + d1.ToString(), "MyDebug=");
                DateTime d2 = Convert.ToDateTime(str2);
                GameDebug.Log("d2.ToString== " + d2.ToString()+", d1 string =="+ d1.ToString(), "MyDebug=");
                TimeSpan d3 = d2.Subtract(d1);
                GameDebug.Log("============PayactivityList checkCreateTime = "+d3.Days + " ,,begin = "+  BeginDay + ",,,end ==" + EndDay, "MyDebug=");
                if (d3.Days + 1 >= BeginDay && d3.Days + 1 <= EndDay)
                    return true;
                else
                {
                    return false;
                }


            }
        }
        return false;
    }
    /// <summary>
    /// Orders rewards by ascending rewardOrder; GetActivityCount passes it to List.Sort after each
    /// addition.
    /// </summary>
    public static int CompareLines(S2CPayReward a, S2CPayReward b)
    {
        int orderA = a.rewardOrder;
        int orderB = b.rewardOrder;

        if (orderA < orderB)
            return -1;
        else if (orderA >= orderB)
            return 1;
        else
            return 0;
    }
}

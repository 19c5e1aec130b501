/*
 * Static payment and logging helper. InitBaseInfo selects test buying for platform 0 or -1 and
 * sets log URLs per client environment. init subscribes to the charge-update and reward-condition
 * events. For a purchase, ThroughArgs stores the goods id and requests a pass-through argument;
 * buyGold receives it and either sends a test buy or goes through the SDK. Incoming counts and
 * reward flags are kept in test lists in test mode, otherwise pushed into matching store products,
 * and updateInfo then calls Game.S2CchargeUpdateAfterDelete.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using net_pb;

/// <summary>
/// PC前端调试用
/// </summary>
public class SdkforWin
{
    /// <summary>
    /// Read by every branch below and by payInfo to choose test data over store products;
    /// InitBaseInfo sets it.
    /// </summary>
    public static bool isTestBuy = false;//默认是否采用测试数据购买，否则实际购买
    public static bool isPoped = false;
    /// <summary>
    /// True until ThroughArgs first subscribes buyGold, so that handler is added only once.
    /// </summary>
    public static bool isNull = true;

    /// <summary>
    /// Goods id of the purchase in progress, written by ThroughArgs and read by buyGold.
    /// </summary>
    public static string GoodsID;
    public static string URL_ = "http://203.0.113.50:8888/ClientLog/";
    /// <summary>
    /// These derived URLs are rebuilt from URL_ in InitBaseInfo, so changing URL_ alone does not
    /// update them.
    /// </summary>
    public static string logPostURL = URL_ + "start";
    public static string homePostURL = URL_ + "home";
    public static string pfsPostURL = URL_ + "fps";
    public static string timeBtnPostURL = URL_ + "TimeBtn";
    public static string logAllURL = URL_ + "log";
    public static string logPlayerUrl = "http://203.0.113.52:8080/logserver/";
    public static string uploadPhotoUrl = "http://203.0.113.97/uploadServer/uploadHeadIcon/";
    public static string downloadPhotoUrl = "http://203.0.113.97/headIcons/";
    /// <summary>
    /// Test-mode reward flags keyed by pay id. SetRewardCNDALL replaces the whole list.
    /// </summary>
    public static List<PBIntKeyValue> testReward = new List<PBIntKeyValue>();
    /// <summary>
    /// Last reward-flag list received outside test mode.
    /// </summary>
    public static List<PBIntKeyValue> argList = new List<PBIntKeyValue>();
    /// <summary>
    /// Test-mode counts per pay id. The SetBuyLimit logs label arg2 the total count and arg3 the
    /// daily count.
    /// </summary>
    public static List<PBArg3> testBuyList = new List<PBArg3>();
    /// <summary>
    /// Count list used by JudgeFirstPay outside test mode.
    /// </summary>
    public static List<PBArg3> arg3List = new List<PBArg3>();

    ~SdkforWin()
    {
        Singleton<Game>.Instance.S2CThroughArgEvent -= new Game.OnS2CThroughArg(buyGold);
        Singleton<Game>.Instance.S2CchargeUpdateEvent -= new Game.OnS2CchargeUpdate(updateInfo);
        Singleton<Game>.Instance.OnsetRewardCNDSingle -= new Game.setRewardCNDSingle(SetRewardCNDSingle);
        Singleton<Game>.Instance.OnsetRewardCNDALL -= new Game.setRewardCNDALL(SetRewardCNDALL);
        GameDebug.Log("=====SdkforWin==== ", "MyDebug=");
    }

    public static void InitBaseInfo()
    {
        // Platform 0 or -1 selects test buying; any other value uses the SDK path.
        if (GamePlayerConfig.Platform == 0 || GamePlayerConfig.Platform == -1)
        {
            isTestBuy = true;
        }
        else
        {
            isTestBuy = false;
        }
        // An environment outside the three cases keeps the previous URL_ and logPlayerUrl.
        switch ((GamePlayerConfig.EClientEnvironment)GamePlayerConfig.ClientEnvironment)
        {
            case GamePlayerConfig.EClientEnvironment.EDevelop:
                URL_ = GameHttpUrlConfig.LogUrlDevelop;
                logPlayerUrl = GameHttpUrlConfig.LogPlayerUrlDevelop;
                break;
            case GamePlayerConfig.EClientEnvironment.ETest:
                URL_ = GameHttpUrlConfig.LogUrlTest;
                logPlayerUrl = GameHttpUrlConfig.LogPlayerUrlTest;
                break;
            case GamePlayerConfig.EClientEnvironment.EProduction:
                URL_ = GameHttpUrlConfig.LogUrl;
                logPlayerUrl = GameHttpUrlConfig.LogPlayerUrl;
                break;
        }
        // Rebuilt after URL_ may have changed, so each endpoint follows the chosen environment.
        logPostURL = URL_ + "start";
        homePostURL = URL_ + "home";
        pfsPostURL = URL_ + "fps";
        timeBtnPostURL = URL_ + "TimeBtn";
        logAllURL = URL_ + "log";
        GameDebug.Log("=====logPlayerUrl : " + logPlayerUrl, "MyDebug=");
    }

    public static void init()
    {
        // Each call adds one more subscription of each handler.
        Singleton<Game>.Instance.S2CchargeUpdateEvent += new Game.OnS2CchargeUpdate(updateInfo);
        Singleton<Game>.Instance.OnsetRewardCNDSingle += new Game.setRewardCNDSingle(SetRewardCNDSingle);
        Singleton<Game>.Instance.OnsetRewardCNDALL += new Game.setRewardCNDALL(SetRewardCNDALL);

        GameDebug.Log("=====SdkforWin Init===== ", "MyDebug=");
    }

    public static void ThroughArgs(string goodsID)
    {
        if (isNull)
        {
            // Subscribed lazily on the first purchase; isNull prevents repeats.
            Singleton<Game>.Instance.S2CThroughArgEvent += new Game.OnS2CThroughArg(buyGold);
            isNull = false;
        }
        GoodsID = goodsID;
        // The reply arrives through S2CThroughArgEvent and is handled by buyGold, which closes
        // this loading.
        GameSendMsg.C2SThroughArgs();
        LittleLoading.Open(10f);
    }

    public static IEnumerator Post(string url, Dictionary<string, string> postData)
    {
        WWWForm form = new WWWForm();
        if (postData != null)
        {
            // Pairs with a null key or value are skipped; a null dictionary posts an empty form.
            foreach (KeyValuePair<string, string> post_arg in postData)
            {
                if (post_arg.Value != null && post_arg.Key != null)
                {
                    form.AddField(post_arg.Key, post_arg.Value);
                }
            }

        }
        WWW www = new WWW(url, form);

        // Yielding the WWW suspends the coroutine until the request finishes.
        yield return www;

        if (www.error != null)
        {
        }
    }

    public static IEnumerator Post(string url, string postData)
    {
        WWWForm form = new WWWForm();
        // The body is the UTF-8 bytes of postData.
        WWW www = new WWW(url, System.Text.Encoding.UTF8.GetBytes(postData));

        yield return www;

        if (www.error != null)
        {
        }
    }

    public static IEnumerator PostHead(string url, string postData, string headstr)
    {
        WWWForm form = new WWWForm();
        // Headers start from a fresh form's defaults so Content-Type can be set before sending raw
        // UTF-8 bytes.
        Dictionary<string, string> headers = form.headers;
        //if you POST JSON text,must have this line
        headers["Content-Type"] = headstr;
        byte[] rawData = System.Text.Encoding.UTF8.GetBytes(postData);
        WWW www = new WWW(url, rawData, headers);

        yield return www;

        if (www.error != null)
        {
        }
    }



    public static void buyGold(string throughArg)
    {    
        LittleLoading.Close();
        // Test mode sends the goods id and pass-through argument to the server. Otherwise the pay
        // state is logged when the SDK instance exists, and the purchase is sent with isPayup "1".
        if(isTestBuy)
        {
            GameSendMsg.C2STestBuy(GoodsID, throughArg);
        }
        else
        {

            if (null != SpecialWarShips_SDK.Instance)
                SpecialWarShips_SDK.Instance.logPayState(SdkforWin.GoodsID, "0", throughArg, string.Empty, (true == SpecialWarShips_SDK.Instance.IsV3IAB) ? "true" : "false");
            string isPayup = "1";
            {
                SpecialWarShips_SDK.Instance.SendGooglePay(SdkforWin.GoodsID, throughArg, isPayup);
            }
        }
    }

    /// <summary>
    /// Returns the first matching flag value, or -1 when no entry has this key.
    /// </summary>
    public static int testRewardGetItem(int id)
    {
        for (int i = 0; i < testReward.Count; i++)
        {
            if (id == testReward[i].key)
            {
                return testReward[i].value;
            }
        }
        return -1;
    }

    //SetRewardCND:16  充值返回结果，第一次充值领取奖励，置位：0-未领取，1-可领取
    public static void SetRewardCNDSingle(PBIntKeyValue arg)
    {
        // Test mode updates every matching entry in place; an unknown key is not added. Otherwise
        // the item is wrapped in a one-item list for SetRewardCNDALL, which replaces argList with
        // just that item.
        if (isTestBuy)
        {
            for (int i = 0; i < testReward.Count; i++)
            {
                if (arg.key == testReward[i].key)
                {
                    testReward[i].value = arg.value;
                }
            }
        }
        else
        {
            List<PBIntKeyValue> listTempSingle = new List<PBIntKeyValue>();
            listTempSingle.Add(arg);
            SetRewardCNDALL(listTempSingle);
        }
        // Runs after either path so a special reward can trigger the full-screen request.
        JudgeIsRewardSpecial();
    }

    //判断是否有 特殊充值类型
    static void JudgeIsRewardSpecial()
    {
        GUIDebugger.AddDebugString("------JudgeIsRewardSpecial--------");
        bool isRewardSpecial = false;
        // Test mode looks for any flagged pay reward marked special. Otherwise it looks for a
        // special reward whose goods id has a loaded product. The request is sent only while
        // FullScreenReward has an instance.
        if (isTestBuy)
        {
            if (testReward == null)
            { return; }

            S2CPayReward s2cPtemp = null;
            for (int i = 0; i < testReward.Count; i++)
            {
                s2cPtemp = Game.PayMsg.GetPayRewardById(testReward[i].key);
                if (s2cPtemp != null)
                {
                    if (s2cPtemp.rewardSpecial == 1)
                    {
                        isRewardSpecial = true;
                        break;
                    }
                }
            }
        }
        else
        {
            S2CPayReward s2cPer = null;
            Product_Pay pPayItem = null;
            for (int i = 0; i < Game.PayMsg.PayRewardList.Count; i++)
            {
                s2cPer = Game.PayMsg.PayRewardList[i];
                if (s2cPer == null || s2cPer.rewardSpecial != 1)
                { continue; }
                pPayItem = Game.PayMsg.getProductItem(s2cPer.goodsId);
                if (pPayItem != null)
                {
                    isRewardSpecial = true;
                    break;
                }
            }
        }

        GUIDebugger.AddDebugString("------JudgeIsRewardSpecial-----isRewardSpecial---" + isRewardSpecial);
        if (isRewardSpecial && FullScreenReward._instance != null)
        {
            GameSendMsg.C2SFullScreenGet();
        }
    }
    /// <summary>
    /// Test mode stores the list as given. Otherwise, keys found in the Pay table set the start
    /// time on their product. Other keys match PayRewardList ids and apply only inside that
    /// reward's time window.
    /// </summary>
    public static void SetRewardCNDALL(List<PBIntKeyValue> arg)
    {
        if (isTestBuy)
        {
            testReward = arg;
        }
        else
        {
            argList = arg;
            for (int i = 0; i < arg.Count; i++)
            {
                GameDebug.Log("------SdkForWin SetRewardCNDALL arg[i].key===" + arg[i].key + ",,,arg[i].value" + arg[i].value, "MyDebug=");
                ExlRow row = ExlDataMgr.Pay.GetRowById(arg[i].key);
                if (row != null)
                {
                    GameDebug.Log("------isPay true SetRewardCNDALL-----", "MyDebug=");
                    Product_Pay ppTemp = Game.PayMsg.getProductItem(row.GetRowField(ExlField_Pay.Goods_ID).ToString());
                    if (ppTemp != null)
                    {
                        ppTemp.setCND_Start_time(arg[i].value);
                    }
                   
                }
                else
                {
                    for (int j = 0; j < Game.PayMsg.PayRewardList.Count; j++)
                    {
                        if (Game.PayMsg.PayRewardList[j].id != arg[i].key)
                        { continue; }

                        int curTime = (int)(Game.GetServerTimeSeconds() / 1000f);
                        long targetTime = 0;
                        long endTargetTime = 0;
                        targetTime = long.Parse(PayAcvitityList.endDateSeconds(Game.PayMsg.PayRewardList[j].startingTime));
                        endTargetTime = long.Parse(PayAcvitityList.endDateSeconds(Game.PayMsg.PayRewardList[j].rewardTs));
                        GameDebug.Log("-----isPay false  SdkForWin SetRewardCNDALL----curTime=="
                                                    + curTime + ",,,targetTime==" + targetTime + ",,,endTargetTime=="
                            + endTargetTime, "MyDebug=");
                        // The window includes the start and excludes the end. Example: with a
                        // window of 400 to 500, curTime 400 applies and 500 does not.
                        if (curTime >= targetTime && curTime < endTargetTime)
                        {
                            GameDebug.Log("------isPay false SdkForWin SetRewardCNDALL-----", "MyDebug=");
                            Product_Pay ppTemp = Game.PayMsg.getProductItem(Game.PayMsg.PayRewardList[j].goodsId);
                            if (ppTemp != null)
                            {
                                ppTemp.setCND_Start_time(arg[i].value);
                            }
                        }

                    }
                }
            }
            // The server-assigned flag is set only once the pay item list has entries.
            if (PayMgr.payItemList != null && PayMgr.payItemList.Count > 0)
            {
                Game.PayMsg.isAssignFinishByServer = true; 
            }
        }
    }

    /// <summary>
    /// Returns the first entry whose arg1 equals id, or null.
    /// </summary>
    public static PBArg3 testGetItem(int id)
    {
        for (int i = 0; i < testBuyList.Count; i++)
        {
            if (id == testBuyList[i].arg1)
            {
                return testBuyList[i];
            }
        }
        return null;
    }

    public static void updateInfo(PBArg3List arg)
    {
        GameDebug.Log("=======sdkforwin updateInfo==== arg count ===" + arg.args.Count, "MyDebug=");
        if (isTestBuy)
        {
            {
                // A single entry replaces the matching test entry in place, and an id not in the
                // list is dropped. A larger update replaces the whole list through SetBuyLimit.
                if (arg.args.Count == 1)
                {
                    for (int n = 0; n < testBuyList.Count; n++)
                    {
                        if (testBuyList[n].arg1 == arg.args[0].arg1)
                        {
                            testBuyList[n] = arg.args[0];
                            break;
                        }
                    }
                }
                else
                {
                    SetBuyLimit(arg.args);
                }
            }
        }
        else
        {
            // Outside test mode, a single entry also updates testBuyList. SetBuyLimit then
            // replaces arg3List with just that entry and updates its product.
            if (arg.args.Count == 1)
            {
                for (int n = 0; n < testBuyList.Count; n++)
                {
                    if (testBuyList[n].arg1 == arg.args[0].arg1)
                    {
                        testBuyList[n] = arg.args[0];
                        break;
                    }
                }
                SetBuyLimit(arg.args);
            }
            else
            {
                SetBuyLimit(arg.args);
            }
        }
        // Runs in both modes after the lists change.
        Game.S2CchargeUpdateAfterDelete();
    }

    //检查第一充值
    public static bool JudgeFirstPay(int payid)
    {
        // Ids of zero or below count as first pay. Otherwise the result is true only if an entry
        // for payid has arg3 below 1, so an absent id returns false. Example: entry {5, 2, 0}
        // makes payid 5 true.
        if (payid <= 0)
        {
            return true;
        }
        PBArg3 pTemp = null;
        for (int i = 0; i < arg3List.Count; i++)
        {
            pTemp = arg3List[i];
            if (pTemp.arg1 == payid)
            {
                if (pTemp.arg3 < 1)
                {
                    return true;
                }
            }
        }
        return false;
    }
    public static void SetBuyLimit(List<PBArg3> listTemp)
    {
        if (isTestBuy)
        {
            // Test mode keeps the list as given; the real path below pushes counts into products.
            testBuyList = listTemp;
        }else
        {
            arg3List = listTemp;
            for (int i = 0; i < listTemp.Count; i++)
            {
                GameDebug.Log("------SdkForWin SetBuyLimit listTemp[i].111===" + listTemp[i].arg1
                                                                  + ",,,listTemp[i].222 total count=="
                                                                  + listTemp[i].arg2 + ", listTemp[333] everyday count=="
                    + listTemp[i].arg3, "MyDebug=");
                ExlRow row = ExlDataMgr.Pay.GetRowById(listTemp[i].arg1);
                if (row != null)
                {
                    GameDebug.Log("-----isPay true SdkForWin SetBuyLimit--------", "MyDebug=");
                    Product_Pay ppTemp = Game.PayMsg.getProductItem(row.GetRowField(ExlField_Pay.Goods_ID).ToString());
                    if (ppTemp != null)
                    {
                        GameDebug.Log("-----isPay true SdkForWin listTemp[i].arg2-----+ "
                                                                          + listTemp[i].arg2 + ",  listTemp[i].arg4=="
                            + listTemp[i].arg3, "MyDebug=");
                        // Passes the total (arg2) and daily (arg3) counts to the product.
                        ppTemp.setCount(listTemp[i].arg2, listTemp[i].arg3);
                    }
                }
                else
                {
                    // Ids not in the Pay table are matched to PayRewardList and updated only while
                    // server time is inside that reward's start-to-end window, as in
                    // SetRewardCNDALL.
                    for (int j = 0; j < Game.PayMsg.PayRewardList.Count; j++)
                    {
                        if (Game.PayMsg.PayRewardList[j].id != listTemp[i].arg1)
                        {
                            continue;
                        }
                        int curTime = (int)(Game.GetServerTimeSeconds() / 1000f);
                        long targetTime = 0;
                        long endTargetTime = 0;
                        targetTime = long.Parse(PayAcvitityList.endDateSeconds(Game.PayMsg.PayRewardList[j].startingTime));
                        endTargetTime = long.Parse(PayAcvitityList.endDateSeconds(Game.PayMsg.PayRewardList[j].rewardTs));
                        GameDebug.Log("-----SdkForWin SetBuyLimit----curTime=="
                                                    + curTime + ",,,targetTime==" + targetTime + ",,,endTargetTime=="
                            + endTargetTime, "MyDebug=");
                        if (curTime >= targetTime && curTime < endTargetTime)
                        {
                            GameDebug.Log("-----isPay false SdkForWin SetBuyLimit--------", "MyDebug=");
                            Product_Pay ppTemp = Game.PayMsg.getProductItem(Game.PayMsg.PayRewardList[j].goodsId);
                            if (ppTemp != null)
                            {
                                GameDebug.Log("-----isPay false SdkForWin listTemp[i].arg2-----+ "
                                                                          + listTemp[i].arg2 + ",  listTemp[i].arg4=="
                                    + listTemp[i].arg3, "MyDebug=");
                                ppTemp.setCount(listTemp[i].arg2, listTemp[i].arg3);
                            }
                        }
                    }
                }
            }
            // The count-assigned flag is set only once the pay item list has entries.
            if (PayMgr.payItemList != null && PayMgr.payItemList.Count > 0)
            {
                Game.PayMsg.isAssignFinishByCount = true; 
            }
        }
        
    }

    public static string GetTotalMemory()
    {
        string name = "NULL_name";
        name = "";
        return name;
    }

    public static string GetAvailableMemory()
    {
        string name = "NULL_name";
        name = "";
        return name;
    }

    //设备型号
    public static string GetDeviceName()
    {
        string name = "NULL_name";
        name = "";
        return name;
    }

    //操作系统版本
    public static string GetOSName()
    { 
        string name = "NULL_name";
        name = "";
        return name;
    }

    public static string GetOSVersion()
    {

        string name = "NULL_name";
        name = "";
        return name;
    }

    //获取国家
    public static string GetCountry()
    {
        string name = "NULL_name";
        name = "";
        return name;
    }

    //分辨率密度 PPI（Pixel per Inch）
    public static string GetScreenDensity()
    {
        string name = "NULL_name";
        name = "";
        return name;
    }
    //分辨率 宽
    public static string GetDisplayWidth()
    {
        string name = "NULL_name";
        name = "";
        return name;
    }
    //分辨率 高
    public static string GetDisplayHeight()
    {
        string name = "NULL_name";
        name = "";
        return name;
    }
}

/*
 * Connects the game to its platform SDKs and runs the purchase receipt pipeline. InitSDKInfo
 * starts billing, Facebook, Twitter, Firebase messaging and the iOS hooks unless
 * SdkforWin.isTestBuy is set. A store purchase arrives as a pipe-separated string, is stored with
 * state 1 in Pay.PayCheckGoogleMgr or Pay.PayCheckIOSMgr, and is posted for server verification.
 * On the Google path the consume and verify callbacks then move the record to state 2 or 3, and
 * whichever arrives second deletes it; on iOS the verify reply deletes it. Each successful
 * verification then posts the first still-pending record.
 */
using UnityEngine;
using System;

using BattleWarShip.SDK;
using LitJson;
using System.Collections.Generic;

using TwitterKit.Internal;
using Firebase;
using Firebase.Messaging;

public class SpecialWarShips_SDK : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so Instance is null until this component has woken, and a later instance
    /// replaces an earlier one.
    /// </summary>
    private static SpecialWarShips_SDK _instance = null;
    public static SpecialWarShips_SDK Instance
    {
        get
        {
            return _instance;
        }
    }

    /// <summary>
    /// Starts as not available; StartFireBase overwrites it with a real dependency check before
    /// acting on it.
    /// </summary>
    private Firebase.DependencyStatus dependencyStatus = Firebase.DependencyStatus.UnavailableOther;
    /// <summary>
    /// Stays true unless GetIABsupportV3 receives result code 3; when false, SendCheckProducts
    /// sends an empty consumption string with the id list.
    /// </summary>
    private bool isV3IAB = true;

    static Dictionary<string, int> fm;
    void Awake()
    {
        _instance = this;
    }

    void OnEnable()
    {

    }

    void OnDisable()
    {

    }

    void Start()
    {
        // Logs the part of the address before its last "client" segment; LastIndexOf picks the
        // last occurrence, and an address without that segment would make Substring throw.
        string serverUrl = "http://cdn.example/client/1.59.0.58/android/";
        Debug.Log(serverUrl.Substring(0, serverUrl.LastIndexOf("client")));
    }

    #region 初始化

    /// <summary>
    /// Starts each SDK in a fixed order; in test-buy mode it returns at once and none of them is
    /// started.
    /// </summary>
    public void InitSDKInfo()
    {
        if (SdkforWin.isTestBuy)
        {
            return;
        }
        SendInitGooglePay();  //android 初始化Google Pay
        // onFaceBookInitSuccess is handed over as the callback, so the enter-city push to Facebook
        // only happens once Facebook init has completed.
        InitFB(onFaceBookInitSuccess);  //初始化FB
        StartTwitterInit();//初始化推特
        InitIOSIAP();  //初始化ios 支付
        StartFireBase();
        InitIOSSearchAds();
    }

    void OnDestory()
    {
        DisableFirebase();
    }

    // Firebase 初始化
    void StartFireBase()
    {
        // Checks synchronously first; only when dependencies are missing does it run the
        // asynchronous repair and check again, logging an error if they are still missing.
        dependencyStatus = Firebase.FirebaseApp.CheckDependencies();
        if (dependencyStatus != Firebase.DependencyStatus.Available)
        {
            Firebase.FirebaseApp.FixDependenciesAsync().ContinueWith(task =>
            {
                dependencyStatus = Firebase.FirebaseApp.CheckDependencies();
                if (dependencyStatus == Firebase.DependencyStatus.Available)
                {
                    InitializeFirebase();
                }
                else
                {
                    Debug.LogError(
                      "Could not resolve all Firebase dependencies: " + dependencyStatus);
                }
            });
        }
        else
        {
            InitializeFirebase();
        }
    }

    // Setup message event handlers.
    void InitializeFirebase()
    {
        // Handlers are attached with +=, and DisableFirebase removes the same delegates; calling
        // this twice without removal would attach each handler twice.
        Firebase.Messaging.FirebaseMessaging.MessageReceived += OnMessageReceived;
        Firebase.Messaging.FirebaseMessaging.TokenReceived += OnTokenReceived;
        GameDebug.Log("Firebase Messaging Initialized");
    }

    void DisableFirebase()
    {
        Firebase.Messaging.FirebaseMessaging.MessageReceived -= OnMessageReceived;
        Firebase.Messaging.FirebaseMessaging.TokenReceived -= OnTokenReceived;
        GameDebug.Log("Firebase Messaging DisableFirebase");
    }

    public void OnMessageReceived(object sender, Firebase.Messaging.MessageReceivedEventArgs e)
    {
        GameDebug.Log("Received a new message");
        // Only logs; each part of the message is checked before use because a message may carry a
        // notification block, a sender, a data map, or any mix of them.
        var notification = e.Message.Notification;
        if (notification != null)
        {
            GameDebug.Log("title: " + notification.Title);
            GameDebug.Log("body: " + notification.Body);
        }
        if (e.Message.From.Length > 0)
            GameDebug.Log("from: " + e.Message.From);
        if (e.Message.Data.Count > 0)
        {
            GameDebug.Log("data:");
            foreach (System.Collections.Generic.KeyValuePair<string, string> iter in
                     e.Message.Data)
            {
                GameDebug.Log("  " + iter.Key + ": " + iter.Value);
            }
        }
    }

    public void OnTokenReceived(object sender, Firebase.Messaging.TokenReceivedEventArgs token)
    {
        GameDebug.Log("Received Registration Token: " + token.Token);
        // The token is stored on Game first, so the uninstall registration uses exactly the value
        // the game keeps.
        Game.Instance.ServerPushToken = token.Token;
        AppsFlyerTrackerCallbacks.Instance.RegisterUninstall(Game.Instance.ServerPushToken);
    }

    #endregion

    #region 照片
    public void ShowPhoto(string imgName)
    {

    }

    public void ShowPhotoFilePath(string path)
    {
        RolePhotoControl.Instance.ShowPhotoFilePath(path);
    }

    #endregion
 
    #region googlePay
    public void SendInitGooglePay()
    {
        // Passes fixed strings and the debug flag, as text, to the billing plugin's init.
        SDKManager.InitGooglePay("Global", "OnGoolePlayCallback", GamePlayerConfig.MyDebug.ToString(), "Unity");
        
    }

    public void SendGooglePay(string productId, string payload,string buyType="1")
    {
        Game.IsInGamePausding = true;
        SDKManager.GooglePay(productId, payload, buyType);
    }

    /// <summary>
    /// Builds the store query from the Pay and PayReward tables. Each row whose DealType equals
    /// GamePlayerConfig.Platform adds its Goods_ID and a pipe, so matching ids a and b give "a|b|"
    /// with a trailing separator. The pending consumption string is attached only under the v3
    /// billing API. In test-buy mode the string is built and logged but not sent. The reply goes to
    /// GetProcuctsInitialize.
    /// </summary>
    public void SendCheckProducts()
    {
        int platform = 0;
        platform = GamePlayerConfig.Platform;
        System.Text.StringBuilder stringbuilder = new System.Text.StringBuilder();
        GameDebug.Log("=====check products Pay===" + ExlDataMgr.Pay.GetRowCount());
        for (int i = 0; i < ExlDataMgr.Pay.GetRowCount(); ++i)
        {
            string readSelectedCharId = string.Empty;
            ExlRow row = ExlDataMgr.Pay.GetRowByIndex(i);

            if (row != null)
            {
                if ((int)row.GetRowField(ExlField_Pay.DealType) == platform)
                {
                    readSelectedCharId = row.GetRowField(ExlField_Pay.Goods_ID).ToString();
                    stringbuilder.Append(readSelectedCharId + "|");
                }

            }
        }
        GameDebug.Log("=====check products PayReward===" + ExlDataMgr.PayReward.GetRowCount());
        for (int i = 0; i < ExlDataMgr.PayReward.GetRowCount(); ++i)
        {
            string readSelectedCharId = string.Empty;
            ExlRow row = ExlDataMgr.PayReward.GetRowByIndex(i);
            if (row != null)
            {
                if ((int)row.GetRowField(ExlField_Pay.DealType) == platform)
                {
                    readSelectedCharId = row.GetRowField(ExlField_PayReward.Goods_ID).ToString();
                    stringbuilder.Append(readSelectedCharId + "|");
                }
            }
        }
        GameDebug.Log("check products stringbuilder===" + stringbuilder.ToString());
        string sendStr = string.Empty;
        if (isV3IAB)
        {
            sendStr = Pay.PayCheckGoogleMgr.GetPayConsumption();
        }
        else
        {
            sendStr = string.Empty;
        }
        GameDebug.Log("check products payconsumStr===" + sendStr + ", ,,isV3IAB==" + isV3IAB);
        if (SdkforWin.isTestBuy)
        {
            return;
        }
        SDKManager.GoogleCheckProducts(stringbuilder.ToString(), sendStr, GetProcuctsInitialize);

    }

    /// <summary>
    /// Copies each store product's id, micro-unit price, formatted price, currency code, title and
    /// description onto the matching Game.PayMsg item. The rest only writes debug output, and an
    /// empty list changes nothing.
    /// </summary>
    public void GetProcuctsInitialize(List<SDKProducts> products)
    {
        GameDebug.Log("--------------商品列表获得---------------");
        GameDebug.Log("GetProcucts have product ount ====" + products.Count);
        for (int i = 0; i < products.Count; i++)
        {
            Product_Pay payItem = Game.PayMsg.getProductItem(products[i].GetProductId());
            payItem.SetProductID(products[i].GetProductId());
            payItem.SetPrice_Micros(products[i].GetPrice_Micros());
            payItem.SetFormattedPrice(products[i].GetFormattedPrice());
            payItem.SetPrice_currency_code(products[i].GetPriceCurrencyCode());
            payItem.SetTitle(products[i].GetTitle());
            payItem.SetDescription(products[i].GetDescription());
            GUIDebugger.AddDebugString("---------------prodeucts name = " + products[i].GetProductId());
        }
        GUIDebugger.AddDebugString("---------------Game.PayMsg.isAssignFinishByCount = " + Game.PayMsg.isAssignFinishByCount
            + "    Game.PayMsg.isAssignFinishBySDKCount = " + Game.PayMsg.isAssignFinishBySDKCount
            + "      SdkforWin.arg3List = " + SdkforWin.arg3List.Count);
        GUIDebugger.AddDebugString("现在程序里一共有" + PayMgr.payItemList.Count + "个！"
            + "    PayMgr.payItemList.cout = " + PayMgr.payItemList.Count);
        GUIDebugger.AddDebugString("*******************结束*************************");
        GameDebug.Log("现在程序里一共有" + products.Count + "个！");
        GameDebug.Log("-------------------结束-------------------");
    }

    public bool IsV3IAB
    {
        get
        {
            return isV3IAB;
        }
    }

    /// <summary>
    /// Only "3", which OnResultCode logs as a billing API version that does not support the
    /// request, turns v3 handling off. Any other value turns it back on.
    /// </summary>
    public void GetIABsupportV3(string errorResult)
    {
        if (errorResult.Equals("3"))
        {
            isV3IAB = false;
        }
        else
        {
            isV3IAB = true;
        }
    }


    //JAVA ===name, PRICE_MICROS, PRICE , PRICE_CURRENCY_CODE, PRODUCT_ID, TITLE, DESCRIPTION
    // [itemPropName,itemPropPriceMicros,itemPropFormattedPrice,itemPrice_currency_code,itemProductId,Title,Description]
    public void OnProductListBack(string purductList)
    {
        // The raw list string goes to SDKManager unparsed, with fields in the order described
        // above.
        SDKManager.GoolgPayProductListReturn(purductList);
    }

    //-----JAVA item.name, item.productId, item.statue, item.skuData, item.skuSignature, item.skuPayload);
    public void OnBuySuccessBack(string productInfo)
    {
        GameDebug.Log("=====购买成功=====");
        try
        {
            // Expects productId|purchaseData|signature|payload. A string with fewer than four
            // fields throws at the first missing index, and the catch then reports state -1 with
            // the raw string in the payload slot and the exception text as the result. With more
            // than four fields the detailed log is skipped, but the first four are still used.
            string[] infoArray = productInfo.Split('|');
            if (infoArray.Length == 4)
            {
                GameDebug.Log("OnBuySuccessBack id=====" + infoArray[0] + "，skus ProductData=====" + infoArray[1] + "，skus dataSignature=====" + infoArray[2] + ", sku payload==" + infoArray[3]);
            }
            // The record is stored as state 1 before verification is posted, so both the verify
            // reply and the consume callback find it.
            logPayState(infoArray[0], "1", infoArray[3], infoArray[1], infoArray[2]);
            Pay.PayCheckGoogleMgr.SetProductIdAndState(infoArray[0], 1, infoArray[1], infoArray[2], infoArray[3]);
            verifyDeveloperPayload(infoArray[0], infoArray[1], infoArray[2], infoArray[3]);

        }
        catch (Exception ex)
        {

            logPayState(string.Empty, "-1", productInfo, string.Empty, ex.ToString());
        }

        // Runs after success or failure and dumps the whole pending queue.
        for (int i = 0; i < Pay.PayCheckGoogleMgr.PayCheckList.Count; i++)
        {
            GameDebug.Log("OnBuySuccessBack productId=====" + Pay.PayCheckGoogleMgr.PayCheckList[i].ProductId
                + ",ProductState=====" + Pay.PayCheckGoogleMgr.PayCheckList[i].ProductState + ", payload===" + Pay.PayCheckGoogleMgr.PayCheckList[i].Payload);
        }
    }

    public void OnConsumSuccessBack(string productInfo)
    {
        try
        {
            string[] infoArray = productInfo.Split('|');
            if (infoArray.Length == 4)
            {
                GameDebug.Log("OnBuySuccessBack id=====" + infoArray[0] + "，skus ProductData=====" + infoArray[1] + "，skus dataSignature=====" + infoArray[2] + ", sku payload==" + infoArray[3]);
            }
            GameDebug.Log("=====消耗成功=====" + infoArray[0]);
            logPayState(infoArray[0], "2", infoArray[3], infoArray[1], infoArray[2]);


            // The outcome depends on which callback came first for this payload. State 3 means the
            // server already verified it, so the record is finished and deleted. State 1 means
            // verification is still pending, so it becomes 2 and the verify reply deletes it. Any
            // other state means there is no record yet, so it is stored as 2 and verification is
            // started here.
            string stateStr = Pay.PayCheckGoogleMgr.GetStateByPayLoad(infoArray[3]);
            if (stateStr.Equals("3")) //服务端验证成功后
            {
                Pay.PayCheckGoogleMgr.DeletePayloadState(infoArray[3]);

            }
            else if (stateStr.Equals("1"))//服务端没有回应之前，玩家点击的返回键
            {
                Pay.PayCheckGoogleMgr.SetProductIdAndState(infoArray[0], 2, infoArray[1], infoArray[2], infoArray[3]);
            }
            else //服务端没有回应之前，玩家点击的返回键
            {
                Pay.PayCheckGoogleMgr.SetProductIdAndState(infoArray[0], 2, infoArray[1], infoArray[2], infoArray[3]);
                verifyDeveloperPayload(infoArray[0], infoArray[1], infoArray[2], infoArray[3]);
            }

        }
        catch (Exception ex)
        {
            // State -2 marks a consume string that could not be parsed or handled; the raw string
            // goes in the payload slot.
            logPayState(string.Empty, "-2", productInfo, string.Empty, ex.ToString());
        }
        for (int i = 0; i < Pay.PayCheckGoogleMgr.PayCheckList.Count; i++)
        {
            GameDebug.Log("OnConsumSuccessBack productId=====" + Pay.PayCheckGoogleMgr.PayCheckList[i].ProductId
                    + "，skus ProductState=====" + Pay.PayCheckGoogleMgr.PayCheckList[i].ProductState + ", payload===" + Pay.PayCheckGoogleMgr.PayCheckList[i].Payload);
        }

    }

    /// <summary>
    /// Posts the signed data, signature, payload as through_cargo, an empty uid, PluginMgr's device
    /// number and the price. The price stays "0.0" when Game.PayMsg is null or has no item for the
    /// id. The coroutine hands the reply to verifyDeveloperReturn.
    /// </summary>
    public void verifyDeveloperPayload(string productId, string signedData, string signature, string payload)
    {
        Dictionary<string, string> Post = new Dictionary<string, string>();
        Post.Add("signedData", signedData);
        Post.Add("signature", signature);
        Post.Add("through_cargo", payload);
        Post.Add("uid", string.Empty);
        string gaid = Singleton<PluginMgr>.Instance.GetDeviceNumber2();
        Post.Add("gaid", gaid);
        string rmoneyCost = "0.0";
        Product_Pay payItem = null;
        if (Game.PayMsg != null)
        {
            payItem = Game.PayMsg.getProductItem(productId);
        }
        if (payItem != null)
        {
            rmoneyCost = Game.PayMsg.getProductItem(productId).GetFormat_Price();
        }

        Post.Add("rmoney", rmoneyCost);
        // Reports the device number through the orderId slot of logPayState.
        logPayState(productId, "gaid_999999", payload, gaid, "------Test check pay gaid------");
        StartCoroutine(SDKManager.Post(Post, verifyDeveloperReturn));
    }

    //{"result":"OK","productId":"gas.iap_1_1","developerPayload":"12697","rmoney":"0.99","orderId":"12.128647653112","content":["1004/1/1"]}
    void verifyDeveloperReturn(string resultInfo)
    {

        // On "FAIL" the record keeps its state. It is posted again only when a later successful
        // verification finds it first in the queue.
        if (resultInfo.Equals("FAIL"))
        {
            GameDebug.Log("=====验证失败=====");
        }
        else
        {
            // The reply JSON must supply productId, developerPayload and orderId as strings, as in
            // the sample above.
            JSONObject resultObject = JSONConvert.DeserializeObject(resultInfo);
            string productId = (string)resultObject["productId"];
            string payload = (string)resultObject["developerPayload"];
            string OrderId = (string)resultObject["orderId"];
			logPayState (productId, "3", payload, OrderId, "success");

            int plarForm = 0;
            plarForm = GamePlayerConfig.Platform;

			Debug.Log ("------orderId : " + OrderId);

			// Charge is counted only for order ids that are non-empty, not "0" and start with
			// "GPA"; those are also reported to MonitorSDK. Debug and small-bag builds count other
			// orders too, but without that report. Other builds skip the charge yet still update
			// the pending record below.
			if (!string.IsNullOrEmpty (OrderId) && OrderId != "0" && OrderId.StartsWith ("GPA")) {
				Debug.Log ("-=======================orderId : " + OrderId);
				MonitorSDK.MonitorSDKManager.PayByProductId (productId, GamePlayerConfig.Platform, payload, OrderId, Game.Instance.ClientRoleInfo.role_id.ToString (), Game.Instance.ClientRoleInfo.city_name, Game.Instance.ClientRoleInfo.level.ToString (), Game.Instance.ClientRoleInfo.serverId.ToString (), Game.Instance.ClientRoleInfo.serverId.ToString ());
				//---使用GooglSDK支付，谷歌充值上报
				int sourceType = -1;
				// Looks the product up in the Pay table first and falls back to PayReward, reading
				// the Pay column of whichever table matched. For example, an id found only in
				// PayReward reads ExlField_PayReward.Pay. The parsed value is added to
				// total_charge.
				ExlRow payItem = ExlField_Pay.GetRowByGoodId(productId, plarForm);
				if (payItem == null)
				{
					payItem = ExlField_PayReward.GetRowByGoodId(productId, plarForm);
					sourceType = ExlField_PayReward.Pay;
				}
				else
				{
					sourceType = ExlField_Pay.Pay;
				}
				float payValue = float.Parse(payItem.GetRowField(sourceType).ToString());

				Game.Instance.ClientRoleInfo.total_charge += payValue;
				GameDebug.Log("-----isPay false SdkForWin SetBuyLimit-- pays==" + payValue + ",,,total_charge" + Game.Instance.ClientRoleInfo.total_charge);
				//---使用GooglSDK支付，谷歌充值上报
				LogManager.Instance.PushPayChargeLog(productId, productId,OrderId);
			} 
			else if (GamePlayerConfig.ClientEnvironment == ClientEnvironmentType.DebugVersion || GamePlayerConfig.ClientEnvironment == ClientEnvironmentType.SmallBagRelease)
			{
				int sourceType = -1;
				ExlRow payItem = ExlField_Pay.GetRowByGoodId(productId, plarForm);
				if (payItem == null)
				{
					payItem = ExlField_PayReward.GetRowByGoodId(productId, plarForm);
					sourceType = ExlField_PayReward.Pay;
				}
				else
				{
					sourceType = ExlField_Pay.Pay;
				}
				float payValue = float.Parse(payItem.GetRowField(sourceType).ToString());
				Game.Instance.ClientRoleInfo.total_charge += payValue;
				GameDebug.Log("-----isPay false SdkForWin SetBuyLimit-- pays1==" + payValue + ",,,total_charge" + Game.Instance.ClientRoleInfo.total_charge);
				//---使用GooglSDK支付，谷歌充值上报
				LogManager.Instance.PushPayChargeLog(productId, productId,OrderId);
			}
            GameDebug.Log("=====验证成功=====payload=" + payload + ",productId==" + productId);
            // State 1 means the purchase is not yet consumed, so the record becomes 3 and
            // OnConsumSuccessBack deletes it later. State 2 means consumption already happened, so
            // the record is deleted now.
            string stateStr = Pay.PayCheckGoogleMgr.GetStateByPayLoad(payload);
            if (stateStr.Equals("1"))//消费没有回应之前，玩家点击的返回键
            {
                Pay.PayCheckGoogleMgr.SetProductIdAndState(productId, 3, string.Empty, string.Empty, payload);
            }
            else if (stateStr.Equals("2"))//服务端验证成功
            {
                Pay.PayCheckGoogleMgr.DeletePayloadState(payload);
            }
            if (Pay.PayCheckGoogleMgr.PayCheckList == null)
            {
                return;
            }
            // Chains the next request: if the first record still waits in state 1 or 2, it is
            // posted and its reply returns here. This walks the queue one verification at a time.
            if (Pay.PayCheckGoogleMgr.PayCheckList.Count > 0)
            {
                if (Pay.PayCheckGoogleMgr.PayCheckList[0].ProductState.Equals("1") || Pay.PayCheckGoogleMgr.PayCheckList[0].ProductState.Equals("2"))
                {
                    verifyDeveloperPayload(Pay.PayCheckGoogleMgr.PayCheckList[0].ProductId, Pay.PayCheckGoogleMgr.PayCheckList[0].PurchaseData, Pay.PayCheckGoogleMgr.PayCheckList[0].Signature, Pay.PayCheckGoogleMgr.PayCheckList[0].Payload);
                }
            }
        }
    }

    /// <summary>
    /// Posts one payment step to SdkforWin.homePostURL with type fixed to "home". The product id
    /// goes under guiID, the state code under deviceType, the role id under SystemVersion, the
    /// payload under AvailableMemory, the order id under TotalMemory and the result text under fbl.
    /// </summary>
    public void logPayState(string productId, string state, string payload = "", string orderId = "", string verifyResult = "")
    {
        Dictionary<string, string> postStep = new Dictionary<string, string>();
        postStep.Add("type", "home");
        postStep.Add("guiID", productId);
        postStep.Add("deviceType", state);
        postStep.Add("SystemVersion", Game.Instance.ClientRoleInfo.role_id + string.Empty);
        postStep.Add("AvailableMemory", payload);
        postStep.Add("TotalMemory", orderId);
        postStep.Add("fbl", verifyResult);
        StartCoroutine(SdkforWin.Post(SdkforWin.homePostURL, postStep));
    }

    public void OnResultCode(string info)
    {
        GameDebug.Log("=====OnResultCode=====" + info);
        // Codes 0 to 8 are only logged; other codes skip the switch. Every code is still posted
        // with an empty state.
        switch (info)
        {
            case "0":
                GameDebug.Log("=====成功=====");
                break;
            case "1":
                GameDebug.Log("=====用户按下了“返回”或者取消了对话=====");
                break;
            case "2":
                GameDebug.Log("=====网络连接丢失=====");
                break;
            case "3":
                GameDebug.Log("=====Billing API 版本不受所请求类型的支持=====");
                break;
            case "4":
                GameDebug.Log("=====请求的商品不可以购买=====");
                break;
            case "5":
                GameDebug.Log("=====向 API 提供的参数无效=====");
                break;
            case "6":
                GameDebug.Log("=====API操作期间发生致命错误=====");
                break;
            case "7":
                GameDebug.Log("=====由于已经拥有该商品，购买失败=====");
                break;
            case "8":
                GameDebug.Log("=====由于未拥有该商品，消耗失败=====");
                break;
        }
        logPayState(string.Empty, string.Empty, string.Empty, string.Empty, info);
    }


    #endregion

    #region Facebook Plugin

    public void InitFB(OnFaceBookInit onFaceBookInit)
    {
        SDKManager.StartInitFB(onFaceBookInit);
    }

    void onFaceBookInitSuccess()
    {
        SDKManager.PushEnterGameCityFB();
    }

    public void LoginGameBySDK(OnFaceBookLoginInSuccess onFaceBookLoginInSuccess, OnFaceBookLoginFailed onFaceBookLoginFailed, OnFaceBookLoginCancel onFBCancel = null)
    {
        Game.IsInGamePausding = true;
        SDKManager.LoginFB(onFaceBookLoginInSuccess, onFaceBookLoginFailed, onFBCancel);
    }


    public void LogOutFB()
    {
        SDKManager.LogoutFB();
    }

    #endregion

    #region Twitter Plugin

    public void StartTwitterInit()
    {
        // Adds a new TwitterInit component on every call before starting the Twitter SDK.
        gameObject.AddComponent(typeof(TwitterInit));
        Utils.Log("Adding TwitterInit Component");
        SDKManager.InitTwitter();
    }

    public void StartTwitterLogin(OnTwitterLoginSuccess successAction, OnTwitterLoginFail failAction )
    {
        SDKManager.StartTwitterLogin(successAction, failAction);
    }

    public void TwitterLogout()
    {
        SDKManager.StartTwitterLogout();
    }

    #endregion

    #region IAP-IOS

    public void InitIOSIAP()
    {

    }

    void IOSResult(string resultJson)
    {
        // The JSON must carry an int "msg" code and a string "data" result. Only code 0 with
        // "FAIL" has a visible effect: a one-button message on the camera that renders the MyUI
        // layer. The other codes only log.
        JsonData jsonObject = JsonMapper.ToObject(resultJson);

        int code = (int)jsonObject["msg"];
        string result = (string)jsonObject["data"];
        Debug.Log("----------IOSResult = " + code + "    result : " + result);
        if (code == -1)
        {
            if (result.Equals("RESTORE"))
            {
            }
            else if (result.Equals("FAIL") || result.Equals("CANCELLED"))
            {
            }
            GameDebug.Log(string.Empty);
        }
        else if (code == 0)
        {
            if (result.Equals("SUCCESS"))
            {
            }
            else if (result.Equals("FAIL"))
            {
                GameDebug.Log("没有打开app内购买...........");
                MessageCase msg = new MessageCase();
                GameObject tempObj = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("MyUI")).gameObject;
                if (tempObj != null)
                {
                    msg.ShowSingleBtn(ExlDataMgr.GetText(2000443), tempObj);
                }
            }
            GameDebug.Log("check available==" + result + ",,resultcode==" + code);
        }
        else if (code == 1)
        {
            if (result.Equals("FAIL"))
            {
            }
        }
        else if (code == 2)//buy products 
        {
            GameDebug.Log("buy  product :" + result + ",resultcode==" + code);
        }

    }
    //IOS获得商品列表
    public void GetIAPProductList()
    {
        // Builds the same pipe-terminated id list as SendCheckProducts, but always sends it,
        // without a consumption string. The reply goes to InitProductsCallBack.
        int platform = 0;
        platform = GamePlayerConfig.Platform;
        System.Text.StringBuilder stringbuilder = new System.Text.StringBuilder();

        GameDebug.Log("=====check products Pay===" + ExlDataMgr.Pay.GetRowCount());
        for (int i = 0; i < ExlDataMgr.Pay.GetRowCount(); ++i)
        {
            string readSelectedCharId = string.Empty;
            ExlRow row = ExlDataMgr.Pay.GetRowByIndex(i);

            if (row != null)
            {
                if ((int)row.GetRowField(ExlField_Pay.DealType) == platform)
                {
                    readSelectedCharId = row.GetRowField(ExlField_Pay.Goods_ID).ToString();
                    stringbuilder.Append(readSelectedCharId + "|");
                }

            }
        }
        GameDebug.Log("=====check products PayReward===" + ExlDataMgr.PayReward.GetRowCount());
        for (int i = 0; i < ExlDataMgr.PayReward.GetRowCount(); ++i)
        {
            string readSelectedCharId = string.Empty;
            ExlRow row = ExlDataMgr.PayReward.GetRowByIndex(i);
            if (row != null)
            {
                if ((int)row.GetRowField(ExlField_Pay.DealType) == platform)
                {
                    readSelectedCharId = row.GetRowField(ExlField_PayReward.Goods_ID).ToString();
                    stringbuilder.Append(readSelectedCharId + "|");
                }
            }
        }
        GameDebug.Log("check products stringbuilder===" + stringbuilder.ToString());

        SDKManager.GetProductList(stringbuilder.ToString(), InitProductsCallBack);
    }

    void IOSReturnProducts(string resultInfo)
    {
        byte[] temp = System.Text.Encoding.UTF8.GetBytes(resultInfo);
        string userInfo = System.Text.Encoding.UTF8.GetString(temp);

        SDKManager.IOSReturnProductList(resultInfo);
    }
    public void BuyProduct(string productId)
    {
        SDKManager.Buy(productId);
    }

    void IOSRetuenProvideContent(string transaction)
    {
        // Expects transactionId|receipt; any other field count is ignored without a log. A valid
        // string is stored with state 1 before verification is posted.
        string[] trans = transaction.Split('|');
        if (trans.Length == 2)
        {
            logPayState(trans[0], "1_ios", trans[1]);
            Pay.PayCheckIOSMgr.SetProductIdAndState(trans[0], 1, trans[1]);
            verifyIAP(trans[0], trans[1]);
        }
    }

    #region IOS 验证购买
    /// <summary>
    /// Sends the receipt under orderId, the role id as through_cargo and a fixed price of "0.0".
    /// The reply goes to verifyIAPReturn.
    /// </summary>
    public void verifyIAP(string transactionId, string receiptData)
    {
        Dictionary<string, string> Post = new Dictionary<string, string>();
        Post.Add("orderId", receiptData);
        Post.Add("through_cargo", Game.Instance.ClientRoleInfo.role_id.ToString());
        Post.Add("uid", string.Empty);
        string rmoneyCost = "0.0";

        Post.Add("rmoney", rmoneyCost);
        StartCoroutine(SDKManager.Post(Post, verifyIAPReturn));
    }

    void verifyIAPReturn(string resultInfo)
    {
        GameDebug.Log("===============================================verifyIAPReturn : " + resultInfo);
        if (resultInfo.Equals("FAIL"))
        {
            GameDebug.Log("=====验证失败=====");
        }
        else
        {
            JsonData jsonObject = JsonMapper.ToObject(resultInfo);
            // The reply JSON must hold transactionId, goodsId and isSandbox as strings. On success
            // the record is deleted whatever its state. Then the first remaining record, if it is
            // still in state 1, is verified next, so pending receipts are sent one after another.
            string transactionId = (string)jsonObject["transactionId"];
            string productId = (string)jsonObject["goodsId"];
            string isSandbox = (string)jsonObject["isSandbox"];
            GameDebug.Log("-------------------transactionId : " + transactionId + "  goodsId: " + productId + "   goodsName : " + isSandbox);
            logPayState(transactionId, "2_ios", "success");
            GameDebug.Log("=====验证成功=====transactionId=" + transactionId);
            string stateStr = Pay.PayCheckIOSMgr.GetStateByTransactionId(transactionId);
            Pay.PayCheckIOSMgr.DeletePayloadState(transactionId);
            if (Pay.PayCheckIOSMgr.PayCheckList == null)
            {
                return;
            }
            if (Pay.PayCheckIOSMgr.PayCheckList.Count > 0)
            {
                if (Pay.PayCheckIOSMgr.PayCheckList[0].transactionState.Equals("1"))
                {
                    verifyIAP(Pay.PayCheckIOSMgr.PayCheckList[0].transactionId, Pay.PayCheckIOSMgr.PayCheckList[0].transactionReceipt);
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// Same copy as GetProcuctsInitialize except that the currency code is not set.
    /// </summary>
    private void InitProductsCallBack(List<SDKProducts> products)
    {
        GameDebug.Log("--------------IOS商品列表获得---------------");
        GameDebug.Log("GetProcucts have product ount ====" + products.Count);
        for (int i = 0; i < products.Count; i++)
        {
            Product_Pay payItem = Game.PayMsg.getProductItem(products[i].GetProductId());
            payItem.SetProductID(products[i].GetProductId());
            payItem.SetPrice_Micros(products[i].GetPrice_Micros());
            payItem.SetFormattedPrice(products[i].GetFormattedPrice());
            payItem.SetTitle(products[i].GetTitle());
            payItem.SetDescription(products[i].GetDescription());
            GUIDebugger.AddDebugString("---------------prodeucts name = " + products[i].GetProductId());
        }
        GUIDebugger.AddDebugString("---------------Game.PayMsg.isAssignFinishByCount = " + Game.PayMsg.isAssignFinishByCount
            + "    Game.PayMsg.isAssignFinishBySDKCount = " + Game.PayMsg.isAssignFinishBySDKCount
            + "      SdkforWin.arg3List = " + SdkforWin.arg3List.Count);
        GUIDebugger.AddDebugString("现在程序里一共有" + PayMgr.payItemList.Count + "个！"
            + "    PayMgr.payItemList.cout = " + PayMgr.payItemList.Count);
        GUIDebugger.AddDebugString("*******************结束*************************");
        GameDebug.Log("现在程序里一共有" + products.Count + "个！");
        GameDebug.Log("-------------------结束-------------------");
    }
    #endregion

    #region IOS-拍照

    void IOSCameraPickBack(string base64)
    {
        // Base64 image data from the picker is passed to RolePhotoControl as is.
        RolePhotoControl.Instance.ShowPhotoBase64(base64);
    }

    void IOSCameraPickCancel(string result)
    {
        // Negative codes are only logged; unknown values are ignored.
        switch (result)
        {
            case "-1":
                GameDebug.Log("===Open Carema Fail-===");
                break;
            case "-2":
                GameDebug.Log("===Choose Photo Fail-===");
                break;
            case "-3":
                GameDebug.Log("===Open Pick Fail-===");
                break;
            case "-4":
                GameDebug.Log("===Cancel===");
                break;
        }
    }
    #endregion

    #region IOS-searchAds

    void InitIOSSearchAds()
    {

    }

    void IOSSearchAdsSuccess(string detailJson)
    {
        GameDebug.Log("===IOSSearchAds Success===" + detailJson);
    }

    void IOSSearchAdsError(string error)
    {
        GameDebug.Log("===IOSSearchAdsError===" + error);
    }

    #endregion

    void OnGUI()
    {
    }
}

/*
 * Reports game events to AppsFlyer through its plugin. The component stores itself as the shared
 * instance when it wakes. Init configures the SDK with the key, debug flag, bundle identifier and,
 * if it passes a filter, the Android ID, then starts it. Each reporting method builds a string
 * dictionary of event fields, adds the server time under af_date_a, sends it with
 * AppsFlyer.trackRichEvent and writes a debug log. The lower-case methods at the end only print
 * what the SDK reports back about conversion, receipt validation and app-open attribution.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class AppsFlyerTrackerCallbacks : MonoBehaviour
{
    /// <summary>
    /// Passed to AppsFlyer.setIsDebug during Init, so changing it afterwards has no effect until
    /// Init runs again.
    /// </summary>
    public bool IsDebug;
    //我们游戏的key
    const string AppsFlyerKey = "YOUR_APPSFLYER_DEV_KEY";
    const string IOSAppId = "YOUR_IOS_APP_ID";
    /// <summary>
    /// Backing field for Instance. It is set in Awake, so it stays null until a component has
    /// woken, and the most recent Awake wins if several exist.
    /// </summary>
    static AppsFlyerTrackerCallbacks _Instance;
    public const int SET_LEVEL = 10;
    void Awake()
    {
        _Instance = this;
    }

    #region 账号登录
    /// <summary>
    /// Order matters here: the Android ID and key are set first, then debug mode, app ID and the
    /// conversion-data listener, and init is called last with the same key. The imei argument is
    /// only logged.
    /// </summary>
    public void Init(string imei, string androidId)
    {
        Application.runInBackground = true;
        GameDebug.Log("AppsFlyerTrackerCallbacks on Start   init ...............", "MyDebug=");
        // Only an ID that is non-empty, not "-1", longer than three characters and not the
        // fifteen-zero string is forwarded. For example, "-1" and "abc" are both skipped, and the
        // SDK is then set up without an Android ID.
        if(!string.IsNullOrEmpty(androidId) && androidId != "-1" && androidId.Length > 3 && androidId != "000000000000000")
        {
            AppsFlyer.setAndroidIdData(androidId);
        }
        GameDebug.Log("imei : " + imei + "   android id = " + androidId, "MyDebug=");
        AppsFlyer.setAppsFlyerKey(AppsFlyerKey);
        AppsFlyer.setIsDebug(IsDebug);
        // The bundle identifier of the running app is used as the app ID, not the IOSAppId
        // constant.
        AppsFlyer.setAppID(UnityEngine.Application.identifier);
        // The string passed here matches this class name, which is the name under which the
        // callback methods below expect to be reached.
        AppsFlyer.loadConversionData("AppsFlyerTrackerCallbacks");
        AppsFlyer.init(AppsFlyerKey);
    }
    #endregion

    #region Static Var
    public static AppsFlyerTrackerCallbacks Instance
    {
     	get 
        {
            return _Instance;
        }
    }
    #endregion

    #region 支付
    /// <summary>
    /// 支付成功
    /// </summary>
    /// <param name="userId"></param>
    /// <param name="productId"></param>
    /// <param name="cash"></param>
    /// <param name="contentType"></param>
    /// <param name="currency">货币类型，比如USD</param>
    /// <param name="quantity">数量</param>
    /// <param name="orderId">支付平台方返会的orderId  </param>
    public void Purchase(long userId, string productId, double cash, string contentType, string currency, int quantity, string orderId)
    {
        Dictionary<string, string> eventValue = new Dictionary<string, string>();
        // Numbers are turned into text with ToString using the current culture, because every
        // event value in the dictionary is a string.
        eventValue.Add("af_revenue", cash.ToString());
        eventValue.Add("af_content_type", contentType);
        eventValue.Add("af_content_id", productId);
        eventValue.Add("af_currency", currency);
        eventValue.Add("af_quantity", quantity.ToString());
        eventValue.Add("af_order_id", orderId);
        eventValue.Add("af_payment_info_available", orderId);
        eventValue.Add("af_date_a", Game.FormatTime(Game.GetServerTimeSeconds(), "yyMMdd HH:mm:ss"));
        AppsFlyer.trackRichEvent("af_purchase", eventValue);

        // The customer user ID is set after the purchase event has already been sent.
        AppsFlyer.setCustomerUserID(userId.ToString());
        GameDebug.Log("BattleWarships============Appsflyer 支付成功的上报接口.......productId : " + productId + "   cash : " + cash, "MyDebug=");
    }
    #endregion

    #region 注册
    /// <summary>
    /// 设置注册完成上报接口
    /// </summary>
    /// <param name="registrationMethod">注册的方式，如facebook，email 。。</param>
    public void SetUserCompleteRegistration(string registrationMethod = "Device Number")
    {
        Dictionary<string, string> eventValue = new Dictionary<string, string>();
        eventValue.Add("af_registration_method", registrationMethod);
        eventValue.Add("af_date_a", Game.FormatTime(Game.GetServerTimeSeconds(), "yyMMdd HH:mm:ss"));
        AppsFlyer.trackRichEvent("af_complete_registration", eventValue);
        GameDebug.Log("Appsflyer============设置用户注册上报接口.......", "MyDebug=");
    }
    #endregion

    #region 登录
    /// <summary>
    /// 设置登录完成上报接口
    /// </summary>
    public void SetUserLogin()
    {
        Dictionary<string, string> eventValue = new Dictionary<string, string>();
        eventValue.Add("af_date_a", Game.FormatTime(Game.GetServerTimeSeconds(), "yyMMdd HH:mm:ss"));
        AppsFlyer.trackRichEvent("af_login", eventValue);
        GameDebug.Log("Appsflyer============设置用户登录上报接口.......", "MyDebug=");
    }
    #endregion

    #region 等级达到10级
    /// <summary>
    /// Sends whatever level it receives. Nothing here compares it with SET_LEVEL, so the caller
    /// decides when to report.
    /// </summary>
    public void SetRoleLevel(int level)
    {
        Dictionary<string, string> eventValue = new Dictionary<string, string>();
        eventValue.Add("af_level", level.ToString());
        eventValue.Add("af_date_a", Game.FormatTime(Game.GetServerTimeSeconds(), "yyMMdd HH:mm:ss"));
        AppsFlyer.trackRichEvent("af_level_achieved", eventValue);
        GameDebug.Log("Appsflyer============设置角色等级上报接口.......", "MyDebug=");
    }
    #endregion

    #region 接受到推送
    /// <summary>
    /// 是通过消息栏点开游戏界面的上报接口
    /// </summary>
    public void SetOpenedFromPushNotification()
    {
        Dictionary<string, string> eventValue = new Dictionary<string, string>();
        eventValue.Add("af_date_a", Game.FormatTime(Game.GetServerTimeSeconds(), "yyMMdd HH:mm:ss"));
        AppsFlyer.trackRichEvent("af_opened_from_push_notification", eventValue);
        GameDebug.Log("Appsflyer============是通过消息栏点开游戏界面的上报接口.......", "MyDebug=");
    }
    #endregion

    #region 新手引导
    /// <summary>
    /// 设置新手引导步骤上报接口 达到通关新手疏导时调用(舰船展示的只有前三步，所以新手完成引导步骤是第三步)
    /// </summary>
    /// <param name="tutorialId"></param>
    public void SetTutorialCompletion(int tutorialId)
    {
        Dictionary<string, string> eventValue = new Dictionary<string, string>();
        // true.ToString() yields "True", so the event always records success.
        eventValue.Add("af_success", true.ToString());
        eventValue.Add("af_content_id", tutorialId.ToString());
        eventValue.Add("af_date_a", Game.FormatTime(Game.GetServerTimeSeconds(), "yyMMdd HH:mm:ss"));
        AppsFlyer.trackRichEvent("af_tutorial_completion", eventValue);
        GameDebug.Log("Appsflyer============设置新手引导步骤上报接口.......", "MyDebug=");
    }
    #endregion

    #region 更新
    /// <summary>
    /// 设置各种更新内容上报接口
    /// </summary>
    public void SetUpdateContent(EUpdateContent content, string parameters)
    {
        Dictionary<string, string> eventValue = new Dictionary<string, string>();
        // The content ID is the enum member's name followed directly by parameters. For example,
        // member Foo with parameters "_3" gives "Foo_3". If content is not a defined member,
        // GetName returns null and only parameters is sent.
        eventValue.Add("af_content_id", Enum.GetName(typeof(EUpdateContent), content) + parameters);
        eventValue.Add("af_date_a", Game.FormatTime(Game.GetServerTimeSeconds(), "yyMMdd HH:mm:ss"));
        AppsFlyer.trackRichEvent("af_update", eventValue);
        GameDebug.Log("Appsflyer============设置新手引导步骤上报接口.......", "MyDebug=");
    }
    #endregion

    #region 设置可以接收推送
    public void RegisterUninstall(string token)
    {
        // The token is handed to the SDK as its GCM project number.
        AppsFlyer.setGCMProjectNumber(token);
        GameDebug.Log("Appsflyer  token : "+ token, "MyDebug=");
    }
    #endregion

	// Unity calls this method when conversion data is recieved
	public void didReceiveConversionData(string conversionData) {
		// Callbacks in this group only print their payload and hold no state.
		print ("AppsFlyerTrackerCallbacks:: got conversion data = " + conversionData);
	}

    public void didReceiveConversionDataWithError(string error)
    {
        print("AppsFlyerTrackerCallbacks:: got conversion data error = " + error);
    }

	// Unity calls this method when validation data is recieved
	public void didFinishValidateReceipt(string validateResult) {
		print ("AppsFlyerTrackerCallbacks:: got didFinishValidateReceipt  = " + validateResult);
	}

	public void didFinishValidateReceiptWithError(string error) {
		print ("AppsFlyerTrackerCallbacks:: got idFinishValidateReceiptWithError error = " + error);
	}
	
	public void onAppOpenAttribution(string validateResult) {
		print ("AppsFlyerTrackerCallbacks:: got onAppOpenAttribution  = " + validateResult);
	}
	
	public void onAppOpenAttributionFailure(string error) {
		print ("AppsFlyerTrackerCallbacks:: got onAppOpenAttributionFailure error = " + error);
	}
}

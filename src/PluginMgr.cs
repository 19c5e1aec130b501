using UnityEngine;
using System.Collections;
using LitJson;
using System.Runtime.InteropServices;

public class PluginMgr : Singleton<PluginMgr>
{
    public const string IOSAppId = "YOUR_IOS_APP_ID";
    public const string IOSAppUrl = "https://itunes.apple.com/WebObjects/MZStore.woa/wa/viewSoftware?id={0}&mt=8";
    public const string Customer_TITLE = "Battle Warship";

    #region OtherSdkPluginFunc
#region Apple Interface
    public const string CustomServiceProductCode = "YOUR_CUSTOM_SERVICE_PRODUCT_CODE";
    [DllImport("__Internal")]
    private static extern void CopyTextToPasteboard(string text);
    [DllImport("__Internal")]
    private static extern string GetIOSDeviceNumber();
    [DllImport("__Internal")]
    private static extern string GetBundleId();
    [DllImport("__Internal")]
    private static extern string GetIOSDeviceName();
    [DllImport("__Internal")]
    private static extern string GetOsVersion();
    [DllImport("__Internal")]
    private static extern string GetVersionName();
    [DllImport("__Internal")]
    private static extern string GetOperatorName();
    [DllImport("__Internal")]
    private static extern string GetNetworkType();
    [DllImport("__Internal")]
    private static extern string GetMemorySize();
    [DllImport("__Internal")]
    private static extern string GetMacAddress();
    [DllImport("__Internal")]
    private static extern string GetIDFA();
    [DllImport("__Internal")]
    private static extern string GetIPAddress();
    [DllImport("__Internal")]
    private static extern string GetCountry();

    [DllImport("__Internal")]
    private static extern string setColorStyle(int style);

    [DllImport("__Internal")]
    private static extern string onStartCustomerService(string product, string channelCode, string uid,
                                                        string userName, string roleId, string roleName,
                                                        string serverName, string roleParty, string title);
    [DllImport("__Internal")]
    private static extern string onEnterCustomerService(string product, string channelCode, string uid,
                                                        string userName, string roleId, string roleName,
                                                        string serverName, string roleParty, string title);

   

#endregion
    /// <summary>
    /// Opens the app detail.
    /// </summary>
    /// <param name='parameters'>
    /// Parameters.
    /// </param>
    public void OpenAppDetail(string parameters = "")
    {
        if (AndroidActivity == null) return;

        string packageName = Application.identifier;

        using (AndroidJavaClass shareClass = new AndroidJavaClass(packageName + ".push.ShowGooglePlayDetail"))
        {
            shareClass.CallStatic("Show", new object[] { parameters, AndroidActivity });
        }
    }

    AndroidJavaObject _androidActivity = null;

    /// <summary>
    /// 获得Androidco得当前Activity
    /// </summary>
    private AndroidJavaObject AndroidActivity
    {
        get
        {
            if (_androidActivity == null)
            {
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                _androidActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            }
            return _androidActivity;
        }
    }


    /// <summary>
    /// 获得点击status进来的通知ID, 如果不是通过点击status进来的，返回-1
    /// 目前支持Android
    /// </summary>
    public int GetOpenedFromPushNotificationId()
    {
        GameDebug.Log("====OpenedFromPushNotificationId===================AndroidActivity = " + AndroidActivity, "MyDebug=");

        if (AndroidActivity == null) return -1;
        int result = AndroidActivity.Call<int>("GetNotificationID");

        GameDebug.Log("end=====OpenedFromPushNotificationId==================AndroidActivity = " + AndroidActivity + "   notificationId = " + result, "MyDebug=");
        return result;
    }

    /// <summary>
    /// 获得设备序列号
    /// </summary>
    public string GetDeviceNumber()
    {
        return "null";
    }


    /// <summary>
    /// 获得设备序列号, 先从PlayerPreference获取，如果获取不到则调用GetDeviceNumber()
    /// </summary>
    public string GetDeviceNumber2()
    {
        string deviceNumber2 = PlayerPrefs.GetString("DeviceNumber2");
        GameDebug.Log("============deviceNumber22222 : " + deviceNumber2, "MyDebug=");
        if (!string.IsNullOrEmpty(deviceNumber2))
        {
            return deviceNumber2;
        }

        string packageName = Application.identifier;

        if (AndroidActivity == null) return SystemInfo.deviceUniqueIdentifier;

        using (AndroidJavaClass giftClass = new AndroidJavaClass(packageName + ".util.AndroidInfor"))
        {
            //set DeviceNumber2,so don't call GetDeviceNumber()
            deviceNumber2 = giftClass.CallStatic<string>("GetDeviceNumber2", new object[] { AndroidActivity });
            PlayerPrefs.SetString("DeviceNumber2", deviceNumber2);
            GameDebug.Log("============deviceNumber22222 : " + deviceNumber2, "MyDebug=");
            return deviceNumber2;
        }
    }
    public static Hashtable _JsonObjDeviceInfo = null;
    public string GetDeviceInfo()
    {
        if (_JsonObjDeviceInfo != null)
        {
            return NGUIJson.jsonEncode(_JsonObjDeviceInfo);
        }

        string packageName = Application.identifier;

        if (AndroidActivity == null) return SystemInfo.deviceUniqueIdentifier;

        using (AndroidJavaClass shareClass = new AndroidJavaClass(packageName + ".util.AndroidInfor"))
        {
            string result = shareClass.CallStatic<string>("GetDeviceInfo", new object[] { AndroidActivity });
            _JsonObjDeviceInfo = (Hashtable)NGUIJson.jsonDecode(result);
            GameDebug.Log("-----------device infor : " + result + "    == : " + NGUIJson.jsonEncode(_JsonObjDeviceInfo), "MyDebug=");
            return result;
        }
    }
    /// <summary>
    /// 通过字段名称直接获取其相应的数据
    /// </summary>
    public string GetDeviceInfoByName(string name)
    {
        if (_JsonObjDeviceInfo == null || !_JsonObjDeviceInfo.ContainsKey(name))
        {
            return string.Empty;
        }
        return _JsonObjDeviceInfo[name].ToString();
    }

    #region Ios 初始化设备信息
    public void InitIosDeviceInfo()
    {
        if (_JsonObjDeviceInfo == null)
        {
            _JsonObjDeviceInfo = new Hashtable();
        }
        _JsonObjDeviceInfo.Add("IP", GetIPAddress());
        _JsonObjDeviceInfo.Add("IDFA", GetIDFA());
        _JsonObjDeviceInfo.Add("MAC", GetMacAddress());
        _JsonObjDeviceInfo.Add("UDID", "null");
        _JsonObjDeviceInfo.Add("DeviceName", GetIOSDeviceName());
        _JsonObjDeviceInfo.Add("Language", GetLocalLanguages());
        _JsonObjDeviceInfo.Add("Country", GetCountry());
        _JsonObjDeviceInfo.Add("OsVersion", GetOsVersion());
        _JsonObjDeviceInfo.Add("DeviceID", GetDeviceNumber2());
        _JsonObjDeviceInfo.Add("VersionName", GetVersionName());
        _JsonObjDeviceInfo.Add("PackageName", GetBundleId());
        _JsonObjDeviceInfo.Add("OperatorName", GetOperatorName());
        _JsonObjDeviceInfo.Add("MemorySize", GetMemorySize());
        _JsonObjDeviceInfo.Add("NetworkType", GetNetworkType());
        _JsonObjDeviceInfo.Add("ScreenHeight", Screen.height.ToString());
        _JsonObjDeviceInfo.Add("ScreenWidth", Screen.width.ToString());
        GameDebug.Log("============" + NGUIJson.jsonEncode(_JsonObjDeviceInfo), "MyDebug=");
    }

    #endregion

    public net_pb.PBStringKeyValue GetStringKeyValue(string key, string value, int valueType = 0)
    {
        net_pb.PBStringKeyValue tempKeyValue = new net_pb.PBStringKeyValue();
        tempKeyValue.key = key;
        string infoValue = GetDeviceInfoByName(value);
        if (valueType == 0)
        {
            tempKeyValue.value = infoValue;
        }
        else
        {
            tempKeyValue.value = string.IsNullOrEmpty(infoValue) ? "0" : infoValue;
        }
        return tempKeyValue;
    }
    /// <summary>
    /// 用来进行复制
    /// </summary>
    public void CopyTextToClipboard(string text)
    {
        GameDebug.Log("只有Android和IOS才有客服系统", "MyDebug=");

        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("CopyTextToClipboard", jo, text);
            }
        }
    }



#region 客户系统调用接口
    
   public void CustomerInit(){
        string packageName = Application.identifier;
        if (AndroidActivity == null) {
            GameDebug.Log("获得当前Activity失败", "MyDebug=");
            return;
        }
        using(AndroidJavaClass giftClass = new AndroidJavaClass(packageName + ".txsdk.QuickSdkCustomService"))
        {
            giftClass.CallStatic("customInit",AndroidActivity);
        }
   }


   public void IOSSetCustomerServiceColorStyle(int style) {
#if UNITY_IOS
       setColorStyle(style);
#endif
  }


   /**
    * 启动接入侧客户系统的聊天窗口
    * @param uid(雪球SDK返回的uid)
    * @param userName 游戏内玩家名称
    * @param roleId 角色编号
    * @param roleName 角色名称
    * @param roleBalance 角色余额
    * @param serverName 服务器编号
    * @param roleParty 玩家性别（测试）
    * @param vipLevel VIP等级
    */
    public void CustomerOnStartCustomerService(string uid,
                                                   string userName,
                                                   string roleId,
                                                   string roleName,
                                                   string roleBalance,
                                                   string serverName,
                                                   string roleParty,
                    string vipLevel)
    {

        if (string.IsNullOrEmpty(uid) || string.IsNullOrEmpty(roleId) || string.IsNullOrEmpty(serverName))
        {
            return;
        }

        string packageName = Application.identifier;

        if (roleParty == null)
        {
            roleParty = string.Empty;
        }

        if (AndroidActivity == null) {
            GameDebug.Log("获得当前Activity失败", "MyDebug=");
            return;
        }

        
        using(AndroidJavaClass giftClass = new AndroidJavaClass(packageName + ".txsdk.QuickSdkCustomService"))
        {
            giftClass.CallStatic("customLaunch",AndroidActivity,uid,userName,roleBalance,roleId,roleName,roleParty,serverName,CustomServiceProductCode,vipLevel);
        }
   
    }



    /**
    * 重新进入客服窗口
    * @param uid(雪球SDK返回的uid)
    * @param userName 游戏内玩家名称
    * @param roleId 角色编号
    * @param roleName 角色名称
    * @param serverName 服务器编号
    * @param roleParty 玩家性别（测试）
    */
   public void CustomerOnEnterCustomerService(string uid,
                                                  string userName,
                                                  string roleId,
                                                  string roleName,
                                                  string serverName,
                                                  string roleParty)
   {

        if (string.IsNullOrEmpty(uid) || string.IsNullOrEmpty(roleId) || string.IsNullOrEmpty(serverName)) {
            return;
        }

        string packageName = Application.identifier;

        if (roleParty == null){
            roleParty = string.Empty;
        }

        if (AndroidActivity == null) {
            GameDebug.Log("获得当前Activity失败", "MyDebug=");
            return;
        }
        
        using(AndroidJavaClass giftClass = new AndroidJavaClass(packageName + ".txsdk.QuickSdkCustomService"))
        {
            Game.IsInGamePausding = true;
            giftClass.CallStatic("showCustomService",AndroidActivity);
        }
   }

   #endregion

   public string GetLocalLanguages(){
      
       return Application.systemLanguage.ToString();
   }

#endregion
}

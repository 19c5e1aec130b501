/*
 * Builds player telemetry records as JSON and posts them to a logging endpoint through
 * SdkforWin.PostHead. A lazily created LogManager singleton survives scene loads. InitCommonInfo
 * caches device and app details from PluginMgr into string fields, and most Push methods combine
 * those cached values with role data read from Game into a LitJson object. Each method then
 * serialises the object and starts the post as a coroutine on this component. The methods that
 * send screen size and memory parse the cached strings as integers, so InitCommonInfo has to run
 * before them.
 */
using System;
using UnityEngine;
using LitJson;

public class LogManager : MonoBehaviour
{
    private static LogManager _instance;
    /// <summary>
    /// Lazy accessor: returns the cached instance, else searches the loaded scene for an existing
    /// LogManager, and only when none is found creates a new GameObject carrying one, so callers
    /// can use Instance without placing the component by hand.
    /// </summary>
    public static LogManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<LogManager>();
                if (_instance == null)
                {
                    _instance = new GameObject("InitRoleManager").AddComponent<LogManager>();
                }
            }
            return _instance;
        }
    }

    void Awake()
    {
        // Keeps the host GameObject alive across scene loads; the posts are coroutines running on
        // this component, and Unity stops a component's coroutines when it is destroyed.
        DontDestroyOnLoad(this.gameObject);
    }

    /// <summary>
    /// Cached device and app values, filled only by InitCommonInfo. Until then the int.Parse calls
    /// on the screen and memory values get no numeric text and throw, so the records that send them
    /// fail before posting.
    /// </summary>
    string VEVICENAME_VALUE = string.Empty;
    string VERSION_VALUE = string.Empty;
    string OPERATORNAME_VALUE = string.Empty;
    string NETWORK_VALUE = string.Empty;
    string SCREENWIDTH_VALUE = string.Empty;
    string SCREENHIGHT_VALUE = string.Empty;
    string MEMORY_VALUE = string.Empty;
    string MAC_VALUE = string.Empty;
    string IDFA_VALUE = string.Empty;
    string GAID_VALUE = string.Empty;
    string UDID_VALUE = string.Empty;
    string OPENUDID_VALUE = string.Empty;
    string ANDROIDID_VALUE = string.Empty;
    string IMEI_VALUE = string.Empty;
    string LANG_VALUE = string.Empty;
    string IP_VALUE = string.Empty;
    string COUNTRY_VALUE = string.Empty;
    string CLIENTVERSION_VALUE = string.Empty;
    string PACKAGENAME_VALUE = string.Empty;
    string OS_VALUE = string.Empty;
    /// <summary>
    /// Key names in the posted JSON; the value type of each entry comes from the C# value assigned
    /// to it, not from the key.
    /// </summary>
    private const string VEVICENAME = "vDeviceName";
    private const string VERSION = "vOsVersion";
    private const string OPERATORNAME = "vTelecomOper";
    private const string NETWORK = "vNetwork";
    private const string SCREENWIDTH = "iScreenWidth";
    private const string SCREENHIGHT = "iScreenHight";
    private const string MEMORY = "iMemory";
    private const string MAC = "vMAC";
    private const string IDFA = "vIDFA";
    private const string GAID = "vGAID";
    private const string UDID = "vUDID";
    private const string OPENUDID = "vOpenUDID";
    private const string ANDROIDID = "vAndroidID";
    private const string IMEI = "vIMEI";
    private const string LANG = "vLang";
    private const string IP = "vIP";
    private const string COUNTRY = "vCountry";
    private const string CLIENTVERSION = "vClientVersion";
    private const string PACKAGENAME = "vPackageName";
    private const string OS = "vOS";
    private const string EVENTTIMESTRING = "dtEventTime";
    private const string EVENTTIMEINT = "iEventTime";
    private const string LEVEL = "iLevel";
    private const string VIPLEVEL = "iVipLevel";
    private const string TOTALPAY = "iTotalPay";
    private const string GAMESVRID = "vGameSvrID";
    private const string NAME = "vName";
    private const string UID = "vUID";
    private const string ROLEID = "iRoleID";

    public void InitCommonInfo()
    {
        // Each value is fetched by name from PluginMgr and stored as returned; calling this again
        // overwrites all twenty cached fields.
        VEVICENAME_VALUE = Singleton<PluginMgr>.Instance.GetDeviceInfoByName("DeviceName");
        VERSION_VALUE = Singleton<PluginMgr>.Instance.GetDeviceInfoByName("OsVersion");
        OPERATORNAME_VALUE = Singleton<PluginMgr>.Instance.GetDeviceInfoByName("OperatorName");
        NETWORK_VALUE = Singleton<PluginMgr>.Instance.GetDeviceInfoByName("NetworkType");
        SCREENWIDTH_VALUE = Singleton<PluginMgr>.Instance.GetDeviceInfoByName("ScreenWidth");
        SCREENHIGHT_VALUE = Singleton<PluginMgr>.Instance.GetDeviceInfoByName("ScreenHeight");
        MEMORY_VALUE = Singleton<PluginMgr>.Instance.GetDeviceInfoByName("MemorySize");
        MAC_VALUE = Singleton<PluginMgr>.Instance.GetDeviceInfoByName("MAC");
        IDFA_VALUE = Singleton<PluginMgr>.Instance.GetDeviceInfoByName("IDFA");
        GAID_VALUE = Singleton<PluginMgr>.Instance.GetDeviceInfoByName("GAID");
        UDID_VALUE = Singleton<PluginMgr>.Instance.GetDeviceInfoByName("UDID");
        OPENUDID_VALUE = Singleton<PluginMgr>.Instance.GetDeviceInfoByName("OpenUDID");
        ANDROIDID_VALUE = Singleton<PluginMgr>.Instance.GetDeviceInfoByName("AndroidId");
        IMEI_VALUE = Singleton<PluginMgr>.Instance.GetDeviceInfoByName("IMEI");
        LANG_VALUE = Singleton<PluginMgr>.Instance.GetDeviceInfoByName("Language");
        IP_VALUE = Singleton<PluginMgr>.Instance.GetDeviceInfoByName("IP");
        COUNTRY_VALUE = Singleton<PluginMgr>.Instance.GetDeviceInfoByName("Country");
        CLIENTVERSION_VALUE = Singleton<PluginMgr>.Instance.GetDeviceInfoByName("VersionName");
        PACKAGENAME_VALUE = Singleton<PluginMgr>.Instance.GetDeviceInfoByName("PackageName");        
        OS_VALUE = Singleton<PluginMgr>.Instance.GetDeviceInfoByName("Platform");        
    }
    public void PushTest()
    {
        // Minimal record with only the server-ID key, posted to the "test" suffix of the log URL
        // rather than to a named event endpoint.
        JsonData jsonData = new JsonData();
        jsonData[GAMESVRID] = "00000001";
        string _json = JsonMapper.ToJson(jsonData);
        StartCoroutine(SdkforWin.PostHead(SdkforWin.logPlayerUrl+"test", _json, "application/json"));
    }

    public void PushLoginLog(int step)
    {
        // Login-stage record that needs no loaded role: it reads only the user ID from Game, fills
        // every role field with zero or empty placeholders, and carries the caller's step in
        // iType.
        JsonData jsonData = new JsonData();

        //规则:固定参数,又可以多出自定义事件参数,
        jsonData[UID] = Singleton<Game>.Instance._UserID + string.Empty;
        jsonData[ROLEID] = 0;
        jsonData[EVENTTIMESTRING] = string.Empty;
        jsonData[EVENTTIMEINT] = 0;
        jsonData[LEVEL] = 0;
        jsonData[VIPLEVEL] = 0;
        jsonData[TOTALPAY] = 0;
        jsonData[GAMESVRID] = 0;
        jsonData[NAME] = string.Empty;
        jsonData["iGold"] = 0;
        jsonData["iTicket"] = 0;
        jsonData["iPower"] = 0;
        jsonData["iType"] = step;
        GameDebug.Log("LogManager  PlayerLogin=== step==" + step, "MyDebug=");
        jsonData[LANG] = LANG_VALUE;
        jsonData[IP] = IP_VALUE;
        jsonData[COUNTRY] = COUNTRY_VALUE;
        jsonData[CLIENTVERSION] = CLIENTVERSION_VALUE;
        jsonData[PACKAGENAME] = PACKAGENAME_VALUE;
        jsonData[OS] = 2;//ios苹果2 android3

        jsonData[VEVICENAME] = VEVICENAME_VALUE;
        jsonData[VERSION] = VERSION_VALUE;
        jsonData[OPERATORNAME] = OPERATORNAME_VALUE;
        jsonData[NETWORK] = NETWORK_VALUE;
        // int.Parse throws if the plugin returned non-numeric text, which aborts the whole method
        // before anything is posted.
        jsonData[SCREENWIDTH] = int.Parse(SCREENWIDTH_VALUE);
        jsonData[SCREENHIGHT] = int.Parse(SCREENHIGHT_VALUE);
        jsonData[MEMORY] = int.Parse(MEMORY_VALUE);
        jsonData[MAC] = MAC_VALUE;
        jsonData[IDFA] = IDFA_VALUE;
        jsonData[GAID] = GAID_VALUE;
        jsonData[UDID] = UDID_VALUE;
        jsonData[OPENUDID] = OPENUDID_VALUE;
        jsonData[ANDROIDID] = ANDROIDID_VALUE;
        jsonData[IMEI] = IMEI_VALUE;

        // Nested object sent alongside the flat fields; in this method both entries come from
        // GetDeviceNumber2.
        jsonData["transmission"] = new JsonData();
        jsonData["transmission"]["devCode"] = Singleton<PluginMgr>.Instance.GetDeviceNumber2();
        jsonData["transmission"]["devCode2"] = Singleton<PluginMgr>.Instance.GetDeviceNumber2();
        // JsonMapper turns the JsonData tree into the text body, which PostHead sends with a JSON
        // content type.
        string _json = JsonMapper.ToJson(jsonData);
        GameDebug.Log("LogManager  PlayerLogin=== step===" + _json, "MyDebug=");
        GameDebug.Log("LogManager  PlayerLogin=== step SdkforWin.logPlayerUrl + curLogServerUrl===" + SdkforWin.logPlayerUrl + "PlayerLogin", "MyDebug=");
        // StartCoroutine returns at once, so this method neither waits for nor inspects the
        // response.
        StartCoroutine(SdkforWin.PostHead(SdkforWin.logPlayerUrl + "PlayerLogin", _json, "application/json"));
    }

    public void PushLoginLog()
    {
        // In-city variant: the same key set as the step version, but filled with live role data
        // and a fixed iType of 3.
        JsonData jsonData = new JsonData();
        jsonData[UID] = Singleton<Game>.Instance._UserID + string.Empty;
        jsonData[ROLEID] = Singleton<Game>.Instance.ClientRoleInfo.role_id;
        // The server time value is divided by 1000 with integer division and cast to int; for
        // example 5,000,500 gives 5000. The same calculation feeds both the formatted string and
        // the numeric event-time field.
        jsonData[EVENTTIMESTRING] = DateTimeExtend.ToTimeFormatStringByQuan((int)(Game.GetServerTimeSeconds() / 1000L));
        jsonData[EVENTTIMEINT] = (int)(Game.GetServerTimeSeconds() / 1000L);
        // The reported level is the CVBase building level from CityMgr, not a separate character
        // level.
        jsonData[LEVEL] = Game.CityMgr.BuildLevel(BuildingType.CVBase);
        jsonData[VIPLEVEL] = Singleton<Game>.Instance.ClientRoleInfo.vip_level;
        jsonData[TOTALPAY] = Singleton<Game>.Instance.ClientRoleInfo.total_charge;
        jsonData[GAMESVRID] = Singleton<Game>.Instance.CurrentServerId + string.Empty;
        jsonData[NAME] = Singleton<Game>.Instance.ClientRoleInfo.city_name;
        jsonData["iGold"] = 0;
        // iTicket carries the role's gold value cast to int, while iGold is sent as 0.
        jsonData["iTicket"] = (int)Singleton<Game>.Instance.ClientRoleInfo.gold;
        jsonData["iPower"] = (int)Singleton<Game>.Instance.GetTotalPower();
        jsonData["iType"] = 3;//1登录,2进游戏,3进主城
        GameDebug.Log("LogManager  PushLoginLog=== LANG" + LANG_VALUE + ", ,IP==" + IP_VALUE, "MyDebug=");
        jsonData[LANG] = LANG_VALUE;
        jsonData[IP] = IP_VALUE;
        jsonData[COUNTRY] = COUNTRY_VALUE;
        jsonData[CLIENTVERSION] = CLIENTVERSION_VALUE;
        jsonData[PACKAGENAME] = PACKAGENAME_VALUE;
        jsonData[OS] = 2;//ios苹果2 android3

        jsonData[VEVICENAME] = VEVICENAME_VALUE;
        jsonData[VERSION] = VERSION_VALUE;
        jsonData[OPERATORNAME] = OPERATORNAME_VALUE;
        jsonData[NETWORK] = NETWORK_VALUE;
        jsonData[SCREENWIDTH] = int.Parse(SCREENWIDTH_VALUE);
        jsonData[SCREENHIGHT] = int.Parse(SCREENHIGHT_VALUE);
        jsonData[MEMORY] = int.Parse(MEMORY_VALUE);
        jsonData[MAC] = MAC_VALUE;
        jsonData[IDFA] = IDFA_VALUE;
        jsonData[GAID] = GAID_VALUE;
        jsonData[UDID] = UDID_VALUE;
        jsonData[OPENUDID] = OPENUDID_VALUE;
        jsonData[ANDROIDID] = ANDROIDID_VALUE;
        jsonData[IMEI] = IMEI_VALUE;

        jsonData["transmission"] = new JsonData();
        // Here devCode comes from GetDeviceNumber and devCode2 from GetDeviceNumber2.
        jsonData["transmission"]["devCode"] = Singleton<PluginMgr>.Instance.GetDeviceNumber();
        jsonData["transmission"]["devCode2"] = Singleton<PluginMgr>.Instance.GetDeviceNumber2();
        string _json = JsonMapper.ToJson(jsonData);
        GameDebug.Log("LogManager  PushLoginLog===" + _json, "MyDebug=");
        GameDebug.Log("LogManager  PushLoginLog SdkforWin.logPlayerUrl + curLogServerUrl===" + SdkforWin.logPlayerUrl + "PlayerLogin", "MyDebug=");
        StartCoroutine(SdkforWin.PostHead(SdkforWin.logPlayerUrl + "PlayerLogin", _json, "application/json"));
    }

    void OnGUI()
    {

        
    }

    public void PushPayChargeLog(string productId, string productName, string orderId)
    {
        // Payment record for the PayFlow endpoint: common role and device fields, plus price,
        // granted amount, product index, title and order ID.
        JsonData jsonData = new JsonData();
        //规则:固定参数,又可以多出自定义事件参数,
        jsonData[UID] = Singleton<Game>.Instance._UserID + string.Empty;
        jsonData[ROLEID] = Singleton<Game>.Instance.ClientRoleInfo.role_id;
        jsonData[EVENTTIMESTRING] = DateTimeExtend.ToTimeFormatStringByQuan((int)(Game.GetServerTimeSeconds() / 1000L));
        jsonData[EVENTTIMEINT] = (int)(Game.GetServerTimeSeconds() / 1000L);
        jsonData[LEVEL] = Game.CityMgr.BuildLevel(BuildingType.CVBase);
        jsonData[VIPLEVEL] = Singleton<Game>.Instance.ClientRoleInfo.vip_level;
        jsonData[TOTALPAY] = Singleton<Game>.Instance.ClientRoleInfo.total_charge;
        jsonData[GAMESVRID] = Singleton<Game>.Instance.CurrentServerId + string.Empty;
        jsonData[NAME] = Singleton<Game>.Instance.ClientRoleInfo.city_name;

        jsonData[LANG] = LANG_VALUE;
        jsonData[IP] = IP_VALUE;
        jsonData[COUNTRY] = COUNTRY_VALUE;
        jsonData[CLIENTVERSION] = CLIENTVERSION_VALUE;
        jsonData[PACKAGENAME] = PACKAGENAME_VALUE;
        jsonData[OS] = 2;//ios苹果2 android3

        jsonData[VEVICENAME] = VEVICENAME_VALUE;
        jsonData[VERSION] = VERSION_VALUE;
        jsonData[OPERATORNAME] = OPERATORNAME_VALUE;
        jsonData[NETWORK] = NETWORK_VALUE;
        jsonData[SCREENWIDTH] = int.Parse(SCREENWIDTH_VALUE);
        jsonData[SCREENHIGHT] = int.Parse(SCREENHIGHT_VALUE);
        jsonData[MEMORY] = int.Parse(MEMORY_VALUE);
        jsonData[MAC] = MAC_VALUE;
        jsonData[IDFA] = IDFA_VALUE;
        jsonData[GAID] = GAID_VALUE;
        jsonData[UDID] = UDID_VALUE;
        jsonData[OPENUDID] = OPENUDID_VALUE;
        jsonData[ANDROIDID] = ANDROIDID_VALUE;
        jsonData[IMEI] = IMEI_VALUE;

        //自定义事件参数
        string strPayMoney = string.Empty;
        // Price lookup order: the PayReward table first, and the Pay table only when that returns
        // null or empty.
        strPayMoney = ExlField_PayReward.GetPay(productId);
        if (string.IsNullOrEmpty(strPayMoney))
        {
            strPayMoney = ExlField_Pay.GetPay(productId);
        }

        // If both tables give nothing, the string "0" is sent, so iPayMoney is always a string.
        jsonData["iPayMoney"] = string.IsNullOrEmpty(strPayMoney) ? "0" : strPayMoney;
        int payGold = 0;
        // The granted amount uses the same table order, but it falls back when the first table
        // returns 0 rather than an empty value; 0 from both tables is sent as 0.
        payGold = ExlField_PayReward.GetPay_GetGold(productId);
        if (payGold == 0)
        {
           payGold = ExlField_Pay.GetPay_GetGold(productId);
        }           
        jsonData["iTicketCount"] = payGold;

        // The product index is the second-to-last dot-separated segment: "a.b.12.x" splits into
        // four parts, index 2 is "12", and 12 is sent. An ID with no dot throws
        // IndexOutOfRangeException, and a non-numeric segment throws FormatException.
        string[] goosDz = productId.Split('.');
        int goosID_Index = int.Parse(goosDz[goosDz.Length - 2]);
        //因为测试的经常会涨价,所以用用户购买的时商品ID的下标角标goosID_Index,而不是复制价格=> ~
        jsonData["iProductID"] = goosID_Index;
        // The title comes from the PayMsg product entry for the same product ID.
        jsonData["iProductName"] = Game.PayMsg.getProductItem(productId).GetTitle();
        jsonData["vOrderID"] = orderId;
        jsonData["vPayChannel"] = "GoogldPlay";
        jsonData["iGold"] = 0;
        jsonData["iTicket"] = (int)Singleton<Game>.Instance.ClientRoleInfo.gold;
        jsonData["iPower"] = (int)Singleton<Game>.Instance.GetTotalPower();
        jsonData["transmission"] = new JsonData();
        jsonData["transmission"]["devCode"] = Singleton<PluginMgr>.Instance.GetDeviceNumber();
        jsonData["transmission"]["devCode2"] = Singleton<PluginMgr>.Instance.GetDeviceNumber2();

        GameDebug.Log("LogManager  PushPayChargeLog=== LANG==" + LANG_VALUE + ", ,IP==" + IP_VALUE + ",,,iProductID goosID_Index== " + goosID_Index, "MyDebug=");
        string _json = JsonMapper.ToJson(jsonData);
        GameDebug.Log("LogManager  PushPayChargeLog===" + _json, "MyDebug=");
        GameDebug.Log("LogManager  PushPayChargeLog= SdkforWin.logPlayerUrl + curLogServerUrl==" + SdkforWin.logPlayerUrl + "PayFlow", "MyDebug=");
        StartCoroutine(SdkforWin.PostHead(SdkforWin.logPlayerUrl + "PayFlow", _json, "application/json"));
    }
    public void PushLvLog(int oldLv)
    {
        // Level-change record for the PlayerExpFlow endpoint. Unlike the login, pay and guide
        // records, it carries no device or identifier fields, so it does not depend on
        // InitCommonInfo's integer values.
        JsonData jsonData = new JsonData();
        jsonData[UID] = Singleton<Game>.Instance._UserID + string.Empty;
        jsonData[ROLEID] = Singleton<Game>.Instance.ClientRoleInfo.role_id;
        jsonData[EVENTTIMESTRING] = DateTimeExtend.ToTimeFormatStringByQuan((int)(Game.GetServerTimeSeconds() / 1000L));
        jsonData[EVENTTIMEINT] = (int)(Game.GetServerTimeSeconds() / 1000L);
        // The current level is derived as oldLv + 1, so a caller passing 4 reports iBeforeLevel 4
        // and iLevel 5.
        jsonData[LEVEL] = oldLv + 1;//当前等级
        jsonData[VIPLEVEL] = Singleton<Game>.Instance.ClientRoleInfo.vip_level;
        jsonData[TOTALPAY] = Singleton<Game>.Instance.ClientRoleInfo.total_charge;
        jsonData[GAMESVRID] = Singleton<Game>.Instance.CurrentServerId + string.Empty;
        jsonData[NAME] = Singleton<Game>.Instance.ClientRoleInfo.city_name;// 角色名称
        jsonData[LANG] = LANG_VALUE;
        jsonData[IP] = IP_VALUE;
        jsonData[COUNTRY] = COUNTRY_VALUE;
        jsonData[CLIENTVERSION] = CLIENTVERSION_VALUE;
        jsonData[PACKAGENAME] = PACKAGENAME_VALUE;
        jsonData[OS] = 2;//ios苹果2 android3

        // The experience change is always 0 here, and the reason is fixed, so this method reports
        // only main-city upgrades.
        jsonData["iExpChange"] = 0;
        jsonData["iBeforeLevel"] = oldLv;
        jsonData["vReason"] = "building_upgrade";//原因  升级主城

        jsonData["transmission"] = new JsonData();
        jsonData["transmission"]["devCode"] = Singleton<PluginMgr>.Instance.GetDeviceNumber();
        jsonData["transmission"]["devCode2"] = Singleton<PluginMgr>.Instance.GetDeviceNumber2();

        GameDebug.Log("LogManager  PushLvLog=== LANG" + LANG_VALUE + ", ,IP==" + IP_VALUE, "MyDebug=");
        string _json = JsonMapper.ToJson(jsonData);
        GameDebug.Log("LogManager  PushLvLog===" + _json, "MyDebug=");
        GameDebug.Log("LogManager  PushLvLog SdkforWin.logPlayerUrl + curLogServerUrl===" + SdkforWin.logPlayerUrl + "PlayerExpFlow", "MyDebug=");
        StartCoroutine(SdkforWin.PostHead(SdkforWin.logPlayerUrl + "PlayerExpFlow", _json, "application/json"));
    }
    public void PushVIPLvLog(int oldLv, int updateExp, int type)
    {
        // VIP experience record for the PlayerVipExpFlow endpoint, with the change amount and
        // previous level taken from the caller; like PushLvLog, it has no device fields.
        JsonData jsonData = new JsonData();
        jsonData[UID] = Singleton<Game>.Instance._UserID + string.Empty;
        jsonData[ROLEID] = Singleton<Game>.Instance.ClientRoleInfo.role_id;
        jsonData[EVENTTIMESTRING] = DateTimeExtend.ToTimeFormatStringByQuan((int)(Game.GetServerTimeSeconds() / 1000L));
        jsonData[EVENTTIMEINT] = (int)(Game.GetServerTimeSeconds() / 1000L);
        jsonData[LEVEL] = Game.CityMgr.BuildLevel(BuildingType.CVBase);
        jsonData[VIPLEVEL] = Singleton<Game>.Instance.ClientRoleInfo.vip_level;
        jsonData[TOTALPAY] = Singleton<Game>.Instance.ClientRoleInfo.total_charge;
        jsonData[GAMESVRID] = Singleton<Game>.Instance.CurrentServerId + string.Empty;
        jsonData[NAME] = Singleton<Game>.Instance.ClientRoleInfo.city_name;// 角色名称
        jsonData[LANG] = LANG_VALUE;
        jsonData[IP] = IP_VALUE;
        jsonData[COUNTRY] = COUNTRY_VALUE;
        jsonData[CLIENTVERSION] = CLIENTVERSION_VALUE;
        jsonData[PACKAGENAME] = PACKAGENAME_VALUE;
        jsonData[OS] = 2;//ios苹果2 android3

        jsonData["iExpChange"] = updateExp;
        jsonData["iBeforeLevel"] = oldLv;
        // A type of 1 or 2 maps to a fixed reason string; any other value leaves the vReason key
        // out of the JSON entirely.
        if (type == 1)
        { jsonData["vReason"] = "login_update"; }//原因     Vip玩家登录时
        if (type == 2)
        { jsonData["vReason"] = "use_item"; }//原因     玩家使用道具
        jsonData["transmission"] = new JsonData();
        jsonData["transmission"]["devCode"] = Singleton<PluginMgr>.Instance.GetDeviceNumber();
        jsonData["transmission"]["devCode2"] = Singleton<PluginMgr>.Instance.GetDeviceNumber2();
        GameDebug.Log("LogManager  PushVIPLvLog=== LANG" + LANG_VALUE + ", ,IP==" + IP_VALUE, "MyDebug=");
        string _json = JsonMapper.ToJson(jsonData);
        GameDebug.Log("LogManager  PushVIPLvLog===" + _json, "MyDebug=");
        GameDebug.Log("LogManager  PushVIPLvLog SdkforWin.logPlayerUrl + curLogServerUrl===" + SdkforWin.logPlayerUrl + "PlayerVipExpFlow", "MyDebug=");
        StartCoroutine(SdkforWin.PostHead(SdkforWin.logPlayerUrl + "PlayerVipExpFlow", _json, "application/json"));
    }

    public void PushGuideLog(int guideId,int key)
    {
        // Tutorial-step record for the NewPlayerNode endpoint, with the guide step ID sent as
        // iNodeID.
        JsonData jsonData = new JsonData();
        jsonData[UID] = Singleton<Game>.Instance._UserID + string.Empty;
        jsonData[ROLEID] = Singleton<Game>.Instance.ClientRoleInfo.role_id;
        jsonData[EVENTTIMESTRING] = DateTimeExtend.ToTimeFormatStringByQuan((int)(Game.GetServerTimeSeconds() / 1000L));
        jsonData[EVENTTIMEINT] = (int)(Game.GetServerTimeSeconds() / 1000L);
        jsonData[LEVEL] = Game.CityMgr.BuildLevel(BuildingType.CVBase);
        jsonData[VIPLEVEL] = Singleton<Game>.Instance.ClientRoleInfo.vip_level;
        jsonData[TOTALPAY] = Singleton<Game>.Instance.ClientRoleInfo.total_charge;
        jsonData[GAMESVRID] = Singleton<Game>.Instance.CurrentServerId + string.Empty;
        jsonData[NAME] = Singleton<Game>.Instance.ClientRoleInfo.city_name;// 角色名称
        jsonData["iNodeID"] = guideId;
        // A positive key selects the step title from ExlField_GuideDetail; zero or a negative key
        // sends a fixed label instead, without a table lookup.
        if (key > 0)
        {
            jsonData["vNodeName"] = ExlField_GuideDetail.GetTitleByID(guideId);
        }
        else 
        { 
            jsonData["vNodeName"] = "启动游戏没进入主城之前操作";
        }

        jsonData["iGold"] = 0;
        jsonData["iTicket"] = (int)Singleton<Game>.Instance.ClientRoleInfo.gold;
        jsonData["iPower"] = (int)Singleton<Game>.Instance.GetTotalPower();
        jsonData["transmission"] = new JsonData();
        jsonData["transmission"]["devCode"] = Singleton<PluginMgr>.Instance.GetDeviceNumber();
        jsonData["transmission"]["devCode2"] = Singleton<PluginMgr>.Instance.GetDeviceNumber2();

        GameDebug.Log("LogManager  PushGuideLog=== LANG" + LANG_VALUE + ", ,IP==" + IP_VALUE, "MyDebug=");
        // The common fields are added after the transmission block here, but each key is still set
        // once, so the record carries the same fields as the login records.
        jsonData[LANG] = LANG_VALUE;
        jsonData[IP] = IP_VALUE;
        jsonData[COUNTRY] = COUNTRY_VALUE;
        jsonData[CLIENTVERSION] = CLIENTVERSION_VALUE;
        jsonData[PACKAGENAME] = PACKAGENAME_VALUE;
        jsonData[OS] = 2;//ios苹果2 android3

        jsonData[VEVICENAME] = VEVICENAME_VALUE;
        jsonData[VERSION] = VERSION_VALUE;
        jsonData[OPERATORNAME] = OPERATORNAME_VALUE;
        jsonData[NETWORK] = NETWORK_VALUE;
        // These parses throw on non-numeric cached values, so this record also needs
        // InitCommonInfo to have run first.
        jsonData[SCREENWIDTH] = int.Parse(SCREENWIDTH_VALUE);
        jsonData[SCREENHIGHT] = int.Parse(SCREENHIGHT_VALUE);
        jsonData[MEMORY] = int.Parse(MEMORY_VALUE);
        jsonData[MAC] = MAC_VALUE;
        jsonData[IDFA] = IDFA_VALUE;
        jsonData[GAID] = GAID_VALUE;
        jsonData[UDID] = UDID_VALUE;
        jsonData[OPENUDID] = OPENUDID_VALUE;
        jsonData[ANDROIDID] = ANDROIDID_VALUE;
        jsonData[IMEI] = IMEI_VALUE;
        string _json = JsonMapper.ToJson(jsonData);
        GameDebug.Log("LogManager  PushGuideLog===" + _json, "MyDebug=");
        GameDebug.Log("LogManager  PushGuideLog= SdkforWin.logPlayerUrl + curLogServerUrl==" + SdkforWin.logPlayerUrl + "NewPlayerNode", "MyDebug=");
        // Posted the same way as the other records; only the URL suffix selects the endpoint.
        StartCoroutine(SdkforWin.PostHead(SdkforWin.logPlayerUrl + "NewPlayerNode", _json, "application/json"));
    }
}

using System;
using System.Collections.Generic;
using net_pb;
using UnityEngine;

/// <summary>
/// The client's hub. Its static members hold the managers and the server clock, and raise the
/// events that GameProcessMsg's handlers report; its instance (Singleton&lt;Game&gt;.Instance) holds
/// the logged-in player's state and the events the screens listen to.
/// </summary>
public partial class Game
{
	public static Game Instance
	{
		get { return Singleton<Game>.Instance; }
	}

	#region Socket and session

	/// <summary>
	/// Socket states as SocketState holds them; 4 is a closed connection.
	/// </summary>
	public class EState
	{
		public const int NONE = 0;
		public const int CONNECTING = 1;
		public const int CONNECTED = 2;
		public const int CLOSE = 4;
	}

	public static ClientNetWork ClientNetWork = new ClientNetWork();
	public static bool IsInGamePausding = false;

	public int SocketState = EState.NONE;
	public ClientInfo CInfo = new ClientInfo();

	private GameProcessMsg _GameProcess;

	/// <summary>
	/// Creates the message processor and hands it to the socket layer, so received frames reach
	/// GameProcessMsg's handlers.
	/// </summary>
	public void InitGameClient()
	{
		if (_GameProcess == null)
		{
			_GameProcess = new GameProcessMsg();
		}
		ClientNetWork.SetGameProcess(_GameProcess);
		SdkforWin.InitBaseInfo();
		InitDeviceInfo();
	}

	/// <summary>
	/// Takes this machine's values as the device's, where no platform plugin gave them.
	/// </summary>
	private static void InitDeviceInfo()
	{
		if (PluginMgr._JsonObjDeviceInfo == null)
		{
			PluginMgr._JsonObjDeviceInfo = new System.Collections.Hashtable();
			PluginMgr._JsonObjDeviceInfo["DeviceID"] = SystemInfo.deviceUniqueIdentifier;
			PluginMgr._JsonObjDeviceInfo["DeviceName"] = SystemInfo.deviceName;
			PluginMgr._JsonObjDeviceInfo["Language"] = Application.systemLanguage.ToString();
			PluginMgr._JsonObjDeviceInfo["OsVersion"] = SystemInfo.operatingSystem;
			PluginMgr._JsonObjDeviceInfo["MemorySize"] = SystemInfo.systemMemorySize.ToString();
			PluginMgr._JsonObjDeviceInfo["ScreenHeight"] = Screen.height.ToString();
			PluginMgr._JsonObjDeviceInfo["ScreenWidth"] = Screen.width.ToString();
		}
	}

	/// <summary>
	/// Runs once a frame from Global.Update: hands the frames the socket received to their
	/// handlers on the main thread and keeps SocketState current.
	/// </summary>
	public void Update()
	{
		ClientNetWork.ProcessMessages();
		if (EnterGameServerState)
		{
			StoreMgr.Update();
			PayMsg.Update();
			RewardMgr.Update();
			CrossServerMgr.Update();
			VIPMgr.Update();
			QueTimeMgr.Update();
		}
		if (ClientNetWork.IsConnected())
		{
			SocketState = EState.CONNECTED;
		}
		else if (SocketState == EState.CONNECTED)
		{
			SocketState = EState.CLOSE;
		}
	}

	#endregion

	#region Server time

	/// <summary>
	/// Server time in milliseconds; the client's clock until the server answers, then moved on
	/// by each frame's delta.
	/// </summary>
	private static double _LocalServerTime = (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;

	public static long GetServerTimeSeconds()
	{
		return (long)_LocalServerTime;
	}

	public static void UpdateLocalServerTime(float deltaTime)
	{
		_LocalServerTime += deltaTime * 1000.0;
	}

	public static void SetServerTime(long serverTime)
	{
		_LocalServerTime = serverTime;
	}

	/// <summary>
	/// Formats a server time in milliseconds as local time.
	/// </summary>
	public static string FormatTime(long time, string format)
	{
		return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(time).ToLocalTime().ToString(format);
	}

	public void GetServerTimes()
	{
		GameSendMsg.C2SGetServerTime(GetServerTimeSeconds());
	}

	/// <summary>
	/// The server answered a time request: the connection is alive.
	/// </summary>
	public static void S2CGamePing()
	{
		if (Instance.GamePing != null)
		{
			Instance.GamePing();
		}
	}

	public static void S2CGetServerTimes_bw(long serverTime)
	{
		SetServerTime(serverTime);
	}

	public static void S2CActivityGetServerTimes_bw(long serverTime)
	{
		if (Instance.ActivityServerTimes != null)
		{
			Instance.ActivityServerTimes(serverTime);
		}
	}

	public static event Action ServerTimeUpdateEvt;

	/// <summary>
	/// The server clock crossed into a new game minute.
	/// </summary>
	public static void OnServerTimeUpdateEvt()
	{
		if (ServerTimeUpdateEvt != null)
		{
			ServerTimeUpdateEvt();
		}
	}

	#endregion

	#region The player

	public PBRoleInfo ClientRoleInfo = new PBRoleInfo();
	public S2CEnterGame ays_EnterGame = new S2CEnterGame();

	/// <summary>
	/// The player's counters by role data type (levels, flags, times), as the server sends them.
	/// </summary>
	public Dictionary<int, long> RoleData = new Dictionary<int, long>();

	/// <summary>
	/// Power by source; the total is their sum.
	/// </summary>
	public Dictionary<int, long> RolePower = new Dictionary<int, long>();

	public void RoleDataDictionary(List<PBRoleData> datas)
	{
		RoleData.Clear();
		foreach (PBRoleData data in datas)
		{
			RoleData[data.type] = data.value;
		}
	}

	public void RoleDataUpdate(PBRoleData data)
	{
		RoleData[data.type] = data.value;
	}

	/// <summary>
	/// Tells the screens that a role data counter changed (RoleDataUpdate stored it first).
	/// </summary>
	public static void S2CRoleDataUpdate()
	{
		if (Instance.RoleDataUpdateTo != null)
		{
			Instance.RoleDataUpdateTo();
		}
	}

	public void RolePowerDictionary(List<PBIntLongKeyValue> powers)
	{
		RolePower.Clear();
		foreach (PBIntLongKeyValue power in powers)
		{
			RolePower[power.key] = power.value;
		}
	}

	public void RolePowerUpdate(PBIntKeyValue power)
	{
		RolePower[power.key] = power.value;
	}

	public long GetTotalPower()
	{
		long total = 0;
		foreach (long power in RolePower.Values)
		{
			total += power;
		}
		return total;
	}

	/// <summary>
	/// Shows a text in the middle of the screen: MessageTotalMgr calls it, UIMainMgr listens.
	/// </summary>
	public void DisplayPromptCenter(int textId, string text, int color)
	{
		if (DisplayPromptCenterEvt != null)
		{
			DisplayPromptCenterEvt(textId, text, color);
		}
	}

	#endregion

	#region Login

	public int AuthType = GameConstant.LOGIN_GAME_DEVICE_AUTH;
	public ELoginMode LoginMode = ELoginMode.EDevice;
	public bool CheckSocketServerIp = false;
	public bool BeginGetResList = false;
	public long CurrTime = 0;
	public bool EnterGameServerState = false;
	public bool _EnterGamed = false;
	public bool IsOnClickSwtichServer = false;
	public bool IsOnClickFBAccount = false;
	public bool OnStartCustomerService = false;

	public long _UserID = 0;
	public string _TokenStr = string.Empty;
	public int IsBind = 0;
	public int LastLoginServerId = 0;
	public string User_Account = string.Empty;
	public int QuickDeviceId = 0;
	public int IsFirstLogin = 0;
	public string AccountBindName = string.Empty;
	/// <summary>
	/// The roles the account has on its servers (server id -> role id), null until login.
	/// </summary>
	public Dictionary<int, long> HavaRoleId = null;
	public string ServerPushToken = string.Empty;
	public string devicecode2 = string.Empty;
	public string ServerName = string.Empty;

	/// <summary>
	/// True until the first loading screen after login has run.
	/// </summary>
	public bool isLoadingFirst = true;
	public bool isNeedInitEnterGame = false;
	public bool LoadObjectForCityScence = false;

	public static CheckVersionMgr CheckVersionMgr = new CheckVersionMgr();
	public static QuestMgr QuestMgr = new QuestMgr();
	public static S2CFightResult S2CFightResult = null;
	public static string MarkingMessage = string.Empty;
	public static string MarkingMsgCode = string.Empty;
	public static string Channel = string.Empty;
	public static string Fpid = string.Empty;

	private bool _TablesLoaded = false;

	/// <summary>
	/// Loads the tables the login screen needs (texts, game config).
	/// </summary>
	public void InitBaseData()
	{
		ExlDataMgr.Instance.InitBase();
		InitSavedLanguageText();
	}

	/// <summary>
	/// The tables load Data/Texts; the saved language's own texts replace them, as a switch reads
	/// them (Loadddd.ReloadLanguage).
	/// </summary>
	private void InitSavedLanguageText()
	{
		ExlDataMgr.Instance.InitText(Global.checkLanguage(PlayerPrefs.GetString("SystemLanguage")).ToLower());
	}

	/// <summary>
	/// A new login starts from a closed connection with no session.
	/// </summary>
	public void InitBaseGame_bw()
	{
		_EnterGamed = false;
		EnterGameServerState = false;
		SocketState = EState.NONE;
		CInfo = new ClientInfo();
	}

	/// <summary>
	/// Loads every table once and tells the login screen; a second call only tells it again.
	/// </summary>
	public void InitData_bw()
	{
		if (!_TablesLoaded)
		{
			ExlDataMgr.Instance.Init();
			InitSavedLanguageText();
			_TablesLoaded = true;
		}
		if (ExlDataInitEndEvt != null)
		{
			ExlDataInitEndEvt();
		}
	}

	private bool _SessionRequested = false;

	/// <summary>
	/// Runs each frame while the login screen connects. Until the socket is up the state reads
	/// connecting; once it is up with a token to log in with (AuthType 1), the session is asked
	/// for, once a connection.
	/// </summary>
	public void InitGame_bw()
	{
		if (!ClientNetWork.IsConnected())
		{
			SocketState = EState.CONNECTING;
			_SessionRequested = false;
			return;
		}
		if (AuthType == GameConstant.LOGIN_GAME_HTTP_TOKEN_AUTH && !_SessionRequested)
		{
			CreateSession();
		}
	}

	/// <summary>
	/// Forgets the logged-in player before a new login.
	/// </summary>
	public void ClearLocalData_bw()
	{
		ClientNetWork.SocketClose();
		SocketState = EState.CLOSE;
		EnterGameServerState = false;
		EnterGameState = false;
		CheckSocketServerIp = false;
		ClientRoleInfo = new PBRoleInfo();
		ays_EnterGame = new S2CEnterGame();
		RoleData.Clear();
		RolePower.Clear();
		isLoadingFirst = true;
		isNeedInitEnterGame = false;
		CInfo = new ClientInfo();
		ClearManagers();
	}

	/// <summary>
	/// The managers hold the logged-in account's data: the next account starts with new ones.
	/// </summary>
	private static void ClearManagers()
	{
		ActivityMgr = new ActivityMgr();
		ActiveDailyMgr = new ActiveDailyMgr();
		LoginRewardMgr = new LoginRewardMgr();
		RewardMgr = new RewardMgr();
		PopupControlMgr = new PopupControlMgr();
		LotteryMgr = new LotteryMgr();
		CrossServerMgr = new CrossServerMgr();
		TaskMgr = new TaskMgr();
		CVMgr = new CVMgr();
		AirPlaneMgr = new AirPlaneMgr();
		EquipmentMgr = new EquipmentMgr();
		WarshipAcademyMgr = new WarshipAcademyMgr();
		AcademyMgr = new AcademyMgr();
		CityMgr = new CityMgr();
		QueTimeMgr = new QueueTimeMgr();
		DockMgr = new DockMgr();
		BarrackMgr = new BarrackMgr();
		HospitalMgr = new HospitalMgr();
		ArmTowerMgr = new ArmTowerMgr();
		LevelUpRewardManger = new LevelUpRewardManger();
		ClientControlMgr = new ClientControlMgr();
		DayCountMgr = new DayCountMgr();
		LocalResMgr = new LocalResMgr();
		VIPMgr = new VIPMgr();
		RoleBoostsBufferMgr = new RoleBoostsBufferMgr();
		PayMsg = new PayMgr();
		RoleBoostsMgr = new RoleBoostsMgr();
		RankingMgr = new RankingMgr();
		ChatMgr = new ChatMgr();
		FriendMgr = new FriendMgr();
		StoreMgr = new StoreMgr();
		ItemsMgr = new ItemMgr();
		MailMgr = new MailMgr();
		AlliancesMgr = new AlliancesMgr();
		PirateMgr = new PirateMgr();
		MiracleMgr = new MiracleMgr();
		MyMarchListMgr = new MyMarchListMgr();
		WorldBossMgr = new WorldBossMgr();
		BookMarkMgr = new BookMarkMgr();
		BufferMgr = new BufferMgr();
		FreshmanGuideMgr = new FreshmanGuideMgr();
		QuestMgr = new QuestMgr();
	}

	public void HavaRoleSave(List<PBIntLongKeyValue> roles)
	{
		HavaRoleId = new Dictionary<int, long>();
		foreach (PBIntLongKeyValue role in roles)
		{
			HavaRoleId[role.key] = role.value;
		}
	}

	public void SetProgress(float value, string text)
	{
		if (SetProgressEvent != null)
		{
			SetProgressEvent(value, text);
		}
	}

	public void CheckVersionOver()
	{
		if (CheckVersionOverEvent != null)
		{
			CheckVersionOverEvent();
		}
	}

	/// <summary>
	/// The login server's list of game servers arrived.
	/// </summary>
	public static void S2C_CheckVersionLater(List<PBServerInfo> servers)
	{
		Instance.ServerList = servers;
		if (Instance.CheckGetLaterEvent != null)
		{
			Instance.CheckGetLaterEvent();
		}
	}

	public List<PBServerInfo> ServerList = new List<PBServerInfo>();

	public static void GetServerVersion()
	{
		if (Instance.GetServerVersionEvent != null)
		{
			Instance.GetServerVersionEvent();
		}
	}

	/// <summary>
	/// The login server took the device login: from now on the token logs in.
	/// </summary>
	public static void LoginGameServerLater()
	{
		Instance.AuthType = GameConstant.LOGIN_GAME_HTTP_TOKEN_AUTH;
	}

	/// <summary>
	/// The login server named the game server: leave it and open the session there.
	/// </summary>
	public static void GetServerIpPortLater()
	{
		ClientNetWork.SocketClose();
		ClientNetWork.SocketConnect(GameIpConfig.LoginServerIp, GameIpConfig.LoginServerPort, new ConnectedHandler_bw(CreateSession));
	}

	private static void CreateSession()
	{
		Instance.SocketState = EState.CONNECTED;
		Instance._SessionRequested = true;
		GameSendMsg.C2SCreateSession(Instance._UserID, Instance._TokenStr);
	}

	public static void S2CCreatSessionSuccess_bw()
	{
		if (Instance.CreatSessionSuccess != null)
		{
			Instance.CreatSessionSuccess();
		}
	}

	/// <summary>
	/// Login was refused (error -10022): back to the device login.
	/// </summary>
	public static void S2CLoginFail()
	{
		Instance.AuthType = GameConstant.LOGIN_GAME_DEVICE_AUTH;
		CallReloginInvalidToken();
	}

	public static void CallReloginInvalidToken()
	{
		if (Instance.ReLoginInvalidToken != null)
		{
			Instance.ReLoginInvalidToken();
		}
	}

	/// <summary>
	/// The managers are seeded from S2CAfterEnterGame: the screens refresh from them.
	/// </summary>
	public static void S2CAfterEnterGame()
	{
		Instance.EnterGameServerState = true;
		S2CRoleDataUpdate();
		MonitorMainCityData();
	}

	public static void OnS2CGameEnter()
	{
		if (Instance.OnS2CEnterGameEvt != null)
		{
			Instance.OnS2CEnterGameEvt();
		}
	}

	#endregion

	#region Config tables

	/// <summary>
	/// Raised by ExlDataMgr.InitBase before any table is loaded.
	/// </summary>
	public static void OnExlDataInitStartEvt()
	{
		if (Instance.ExlDataInitStartEvt != null)
		{
			Instance.ExlDataInitStartEvt();
		}
	}

	#endregion

	#region Events the screens listen to

	public event Action<int> AcademySkillUpdate;
	public event Action ActiveDailyBoxEve;
	public event Action ActiveDailyScoreEve;
	public event Action<long> ActivityServerTimes;
	public delegate void OnAirItemAdd(PBItem Equip);
	public event OnAirItemAdd AirItemAdd;
	public event Action<int> AirItemDelete;
	public event Action<PBPlaneInfo> AirOnACChanged;
	public event Action AllianceChangeMember;
	public delegate void OnAllianceChangeSymbolSuccess();
	public event OnAllianceChangeSymbolSuccess AllianceChangeSymbolSuccess;
	public event Action AllianceJoinOrCreate;
	public event Action AllianceLeave;
	public event Action<S2CPlayerMaxReinforces> AllianceReinforceMax;
	public event Action AllianceWarCountUpdate;
	public event Action<S2CTroopInfo> BarracksTroopAddUpdate;
	public event Action ChangeLanguageEvt;
	public event Action CheckGetLaterEvent;
	public event Action CheckVersionOverEvent;
	public event Action CreatSessionSuccess;
	public event Action<int> CVAddDeleteEvent;
	public delegate void DisplayPromptCenterDelegate(int text_id, string text, int color);
	public event DisplayPromptCenterDelegate DisplayPromptCenterEvt;
	public delegate void OnEquipmentAdd(PBItem Equip);
	public event OnEquipmentAdd EquipmentAdd;
	public delegate void OnEquipmentDelete(int EquipId);
	public event OnEquipmentDelete EquipmentDelete;
	public delegate void OnEquipmentUpdate(PBItem Equip);
	public event OnEquipmentUpdate EquipmentUpdate;
	public event Action<S2CEventInfo> EventInfo;
	public event Action<S2CEventRecords> EventRecord;
	public event Action ExlDataInitStartEvt;
	public event Action ExlDataInitEndEvt;
	public event Action<int> FullScreenEvt;
	public delegate void OnGamePing();
	public event OnGamePing GamePing;
	public event Action<S2CRoleCreateRss> GetARes;
	public event Action GetPlane;
	public event Action GetPrepareFormation;
	public event Action GetServerVersionEvent;
	public event Action<S2CTitles> GetTitleInfo;
	public event Action Guide;
	public event Action<S2CAllianceMarches> HallWarAllianceMarches;
	public delegate void OnHaveRewardUpdate();
	public event OnHaveRewardUpdate HaveRewardUpdateEvt;
	public event Action HeroExpUpdate;
	public event Action InitBlackItemsEve;
	public delegate void OnItemBuySuccess(int successID);
	public event OnItemBuySuccess ItemBuySuccess;
	public delegate void OnS2CItemUpdate(int itemid);
	public event OnS2CItemUpdate ItemUpdate;
	public event Action LoginRewardResp;
	public event Action<PBLongs> MailDeleteOnce;
	public event Action MailGetRewardSuc;
	public event Action MailInGroupCountEvent;
	public event Action MailList;
	public event Action<S2CGroupMail> MailListLoadMore;
	public event Action<S2CMaillInfo> MailNewEvent;
	public event Action<S2CMaillInfo> MailOpen;
	public event Action<int, long> MailSelectOpen;
	public event Action<S2CMaillInfo> MailSend;
	public delegate void OnS2CMainCityDel();
	public event OnS2CMainCityDel MainCityDataEvt;
	public delegate void OnMarketHelpTime(int time);
	public event OnMarketHelpTime MarketHelpTime;
	public event Action OnActivityRefreshEvt;
	public event Action<S2CTrackLocal> OnAddTrackingPositonEvt;
	public event Action<int> OnBindAccountEvent;
	public event Action<string> OnChangeCountryFlagEvent;
	public event Action<S2CWarShipFormation> OneFormation;
	public event Action<PBRewardList> OnlineRewardDeliverResp;
	public event Action<S2COnlineRewardInfo> OnlineRewardInfo;
	public event Action OnPayRewardEvt;
	public delegate void OnPromotePay();
	public event OnPromotePay OnPromoteEvt;
	public delegate void OnPromotePayCostRankList();
	public event OnPromotePayCostRankList OnPromotePayCostRankListEvt;
	public event Action<S2CPromotePay> OnPromotePayEvt;
	public event Action<int> OnPromotePaySelfCostRankEvt;
	public event Action OnReloadWatchTowerEvt;
	public event Action<int> OnResourceUpdate;
	public event Action OnS2CAccountBindEvent;
	public event Action OnS2CAccountBindNameEvent;
	public event Action<int> OnS2CAccountBindTypeEvent;
	public event Action<S2CAccountChange> OnS2CAccountSwitchEvent;
	public event Action OnS2CAccountUnbindEvent;
	public event Action<int> OnS2CAccountUnBindTypeEvent;
	public event Action OnS2CChangePhotoEvent;
	public event Action<S2CUniverseWarRankingTop> OnS2CCrossServerRankDetailEve;
	public event Action<S2CUniverseWarRankingRecords> OnS2CCrossServerRankRecordEve;
	public event Action OnS2CEnterGameEvt;
	public event Action OnS2CGameStartDaysEvt;
	public event Action<string> OnS2CGetUploadAuthEvent;
	public event Action<PBRss> OnS2CMiracleChangeStateEvt;
	public event Action OnS2CMiracleVideoListEvt;
	public event Action OnS2CMonthRewardEvt;
	public event Action<S2CWonderInfo> OnS2CShowWonderInfoEvt;
	public event Action<S2CTranslateText> OnS2CTranslationTextEvent;
	public delegate void OnS2CUserRankingDel();
	public event OnS2CUserRankingDel OnS2CUserRankingEvt;
	public event Action OnS2CWeaponDebrisEvent;
	public event Action<S2CMarches> OnS2CWonderMarchsEvt;
	public delegate void setRewardCNDALL(List<PBIntKeyValue> arg);
	public event setRewardCNDALL OnsetRewardCNDALL;
	public delegate void setRewardCNDSingle(PBIntKeyValue arg);
	public event setRewardCNDSingle OnsetRewardCNDSingle;
	public event Action<int, long> OnSortTableEvent;
	public event Action<int> OnUpdatePayActivityEvt;
	public event Action<S2CWatchInfo> OnUpdateWatchTowerInfoListEvt;
	public event Action<S2CWatchInfo> OnWatchTowerInfoRmEvt;
	public event Action<PBAlliance> OtherAllianceInfo;
	public event Action PirateAttackEve;
	public delegate void OnQueueTimeFinish(QueueTimeType type);
	public event OnQueueTimeFinish QueueTimeFinish;
	public event Action<QueueTimeType, int, PBQueueTimeInfo> QueueTimeFinshInMgr;
	public delegate void OnS2CQueueTimeUpdate(PBQueueTimeInfo qInfo);
	public event OnS2CQueueTimeUpdate QueueTimeUpdate;
	public delegate void OnAccountReLoginAfterUpdate();
	public event OnAccountReLoginAfterUpdate ReAccountLoginAfterUpdateEvent;
	public delegate void OnReLoginAfterUpdate();
	public event OnReLoginAfterUpdate ReLoginAfterUpdateEvent;
	public event Action ReLoginInvalidToken;
	public event Action<S2CBuildingInfo> ResUpdateEvt;
	public event Action RoleBoostsUpdateTo;
	public event Action RoleDataUpdateTo;
	public event Action<S2CAllianceScienceNoticDonate> S2CAllianceAllDonateUpdateEvent;
	public event Action S2CAllianceDonateRankEvent;
	public event Action<PBAllianceScienceDonate> S2CAllianceSelfDonateUpdateEvent;
	public event Action S2CAllianceTechEvent;
	public event Action<PBAllianceScienceInfo> S2CAllianceTechUpdateEvent;
	public event Action S2CAllWorldBossActivityEve;
	public delegate void OnS2CchargeUpdateAfter();
	public event OnS2CchargeUpdateAfter S2CchargeUpdateAfterEvent;
	public delegate void OnS2CchargeUpdate(PBArg3List arg);
	public event OnS2CchargeUpdate S2CchargeUpdateEvent;
	public event Action<S2CAirCraftCarrier> S2CCVBuyAndUpEvt;
	public event Action S2CCVBuyAndUpTimeEvt;
	public delegate void OnS2CCVInfoUpdate(S2CAirCraftCarrier info);
	public event OnS2CCVInfoUpdate S2CCVInfoUpdateEvent;
	public event Action S2CCVPieceUpdateEvent;
	public event Action<int> S2CCVReveiceEvent;
	public event Action S2CCVShowBuyEvt;
	public event Action<S2CTroopInfo> S2CDeliverShipEvent;
	public event Action<S2CEventRanking> S2CEventRankHandle;
	public event Action<S2CEventRewards> S2CEventRewardsHandle;
	public event Action<PBArg3> S2CFightScriptID;
	public delegate void OnS2CGetCV(S2CAirCraftCarrier newinfo);
	public event OnS2CGetCV S2CGetCVEvent;
	public event Action S2CGetGiftsLaterEvent;
	public event Action S2CGetHelpsLaterEvent;
	public event Action S2CGetMemebersLaterEvent;
	public event Action<List<PBReward>> S2CGetRewardAllEvent;
	public event Action S2CGetTowerResLaterEvent;
	public event Action<PBRss> S2CLandResChangeEvt;
	public event Action<int, int, int, int, int> S2CMaxRallyCountEvt;
	public event Action<PBIntKeyValue> S2CPayCheckEvent;
	public event Action<PBMarchInfo> S2CPlayerMarchChangeEvt;
	public event Action<int> S2CShopPromotionEvent;
	public delegate void OnS2CThroughArg(string throughArg);
	public event OnS2CThroughArg S2CThroughArgEvent;
	public event Action<PBWorldBoss> S2CUpdateWorldBossActivityEve;
	public event Action<PBIntKeyValue> S2CWONDER_SEE_SCORE_Event;
	public event Action<PBRss> S2CWorldLandBuildingInfoEvt;
	public event Action S2CWoundEvt;
	public event Action<float, string> SetProgressEvent;
	public event Action<int> SetTitleSuccess;
	public event Action ShipFactoryEvt;
	public event Action<bool> ShowEffect;
	public event Action<bool> ShowWindowEffect;
	public event Action<string> StrongholdChangeName;
	public event Action<int> UnlockOK;
	public event Action UpdateActivity;
	public event Action UpdateArmTowerEvent;
	public event Action<PBIntKeyValue> UpdateBlackItemEve;
	public event Action<List<PBReward>> UseExchangeEvent;
	public event Action VIPPoint;
	public event Action VIPTime;
	public delegate void OnWantedPirateUpdate();
	public event OnWantedPirateUpdate WantedPirateUpdateEve;

	#endregion
}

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
		public const int ERROR = 3;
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
	}

	/// <summary>
	/// Runs once a frame from Global.Update: hands the frames the socket received to their
	/// handlers on the main thread and keeps SocketState current.
	/// </summary>
	public void Update()
	{
		ClientNetWork.ProcessMessages();
		SocketState = ClientNetWork.IsConnected() ? EState.CONNECTED : (SocketState == EState.NONE ? EState.NONE : EState.CLOSE);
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

/*
 * Runs an activity detail window with two tabs, event details and ranking, filled from config
 * tables and server replies. Init reads the event row and uses FindExlrow to pick an EventData row
 * by game day and power. It then builds the points list through ShowAll, or shows a minimum-power
 * message through PowerNotEnough. Server replies reach handlers that OnEnable subscribes and
 * OnDisable removes: EventInfo sets the points, S2CEventRewards fills the target tiers, slider and
 * rank-1 rewards, S2CEventRank fills the ranking, and EventRecord opens the history window. The
 * state field decides what ClickEvent and ClickEventRank show, and list rows come from pools that
 * reuse hidden children.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ActivityDetail : ComponentBase
{
	public GameObject None;
	public UIScrollView Eventscrollview;
	public UIScrollView Rankscrollview;
	public UIRadioButton EventDetailBtn;
	public UIRadioButton EventRankingBtn;
	public GameObject EventDetailPanel;
	public UILabel EventDetailTitle;
	public GameObject EventtableOb;
	public GameObject EventRankingPanel;
	public GameObject RanktableOb;
	public GameObject EventRankTitleObj;
	public GameObject EventRankTitleBtn;
	public UILabel EventRankTitle;
	public UILabel MyRankLab;
	public UILabel TimeLab;
	public GameObject EventTypeDesBtn;
	public GameObject EventGetWayDesBtn;
	public GameObject EventRankDesBtn;
	public GameObject EventRankTotalDesBtn;
	public UILabel TargetLabel1;
	public UILabel TargetLabel2;
	public UILabel TargetLabel3;
	public UISlider slider;
	public UILabel CountDownLable;
	public UILabel CountDownLable2;
	public UILabel MyPointTitle;
	public UILabel MyPointLable;
	public UILabel prize1;
	public UITexture prizeIcon1;
	public UILabel prize2;
	public UITexture prizeIcon2;
	public UILabel prize3;
	public UITexture prizeIcon3;
	/// <summary>
	/// Item ids of the three target rewards, used for the icon tips; 0 means the tier showed an
	/// alliance gift, and ClickIconDown then shows nothing.
	/// </summary>
	private int Item1;
	private int Item2;
	private int Item3;

	public GameObject GetWayTable;
	public GameObject RewardTable;
	public GameObject RewardTableTitle;
	public GameObject RewardTableAnchor;
	public GameObject EventBtn;
	public UILabel EventBtnLab;
	public GameObject RankBtn;
	public UILabel RankBtnLab;

	private string DesLabel;
	private string prizeDes;
	private string prizeTip;
	private string leadersDes;
	private string leadersTip;
	private string EventTitle;
	private string EventDes;
	private string EventGetWayDes;
	private string EventRankDes;
	/// <summary>
	/// Countdown colours: red when the event has started, green when it has not; ShowAll and
	/// PowerNotEnough2 pick between them.
	/// </summary>
	private Color red = new Color(0.827451f, 0.3372549f, 0.2078431f);
	private Color green = new Color(0.2941177f, 0.7215686f, 0.1803922f);
	/// <summary>
	/// History records from EventRecord replies. OnEnable empties the list, so an empty list means
	/// history must be requested from the server again.
	/// </summary>
	private List<net_pb.S2CEventRecord> recordinfo = new List<net_pb.S2CEventRecord>();
	public List<net_pb.S2CEventRecord> Recordinfo {get{return recordinfo;}}
	private GameObject titlePrefab;
	private GameObject GetWayListPrefab;
	private GameObject RewardListPrefab;
	private GameObject RankListPrefab;
	private UITable Eventtable;
	private UITable Ranktable;
	private string histroydetail;
	private GameObject histroyitem;
	private GameObject histroyitemtitle;
	private GameObject GetPointsOb;
	/// <summary>
	/// Seconds left on the countdown, set by Init and lowered every frame in Update.
	/// </summary>
	private double CountDown;
	/// <summary>
	/// Format string for both countdown labels, chosen in Init by whether the event has started;
	/// the formatted remaining time goes into its first placeholder.
	/// </summary>
	private string timeAfterStr = string.Empty;
	/// <summary>
	/// Counter used only to name pooled points rows; it is never reset, so names keep rising across
	/// refreshes, e.g. EventItem201, EventItem202 and so on.
	/// </summary>
	private int GetWatIndex = 201;
	private int AllPoints ;
	private long Mypoints ;
	private List<ActivityGetWayList> totalWay = new List<ActivityGetWayList>();
	/// <summary>
	/// Object field of the chosen EventData row. It stays 0 until ShowAll runs, and while it is 0
	/// OnClickAllPrizesBtn does nothing.
	/// </summary>
	private int ob;

	/// <summary>
	/// The type passed to Init. Value 3 switches to alliance power, alliance points, alliance texts
	/// and alliance rank matching.
	/// </summary>
	private int EventObjType;
	private int eventId;
	private int eventType;
	private bool isalliance = false;
	private long power;
	/// <summary>
	/// View state: 1 means waiting or no data (set by Init), 2 means power too low, 3 means details
	/// shown, and 4 means the ranking came back empty.
	/// </summary>
	private int state ;
	private ActivityDetail _instance;
	public ActivityDetail Instance{get{return _instance;}}
    private GameObject GetPointParent;
	private ExlRow myEvent;
    private ExlRow myEventInfo;
    //排行榜
    private List<net_pb.S2CEventRankReward> tempRankrewards = new List<net_pb.S2CEventRankReward>();
    /// <summary>
    /// Counter used to name pooled reward rows; it starts at 101 and only grows.
    /// </summary>
    private int rankRewardIndex = 101;//ID头
    private List<ActivityRewardItemList> totalItem = new List<ActivityRewardItemList>();
    private List<net_pb.PBRanker> rankList = new List<net_pb.PBRanker>();
    private List<ActivityRankList> templist = new List<ActivityRankList>();
    private bool isHavaHistory = false;
	/// <summary>
	/// Loads every prefab once and caches the two tables, because Init and ClickEvent call
	/// Reposition on Eventtable before any reply arrives.
	/// </summary>
	void Awake( )
	{
		_instance = this;
		titlePrefab = GameAssetCache.LoadPrefab("Prefabs/CommonPrefab/CommonUITitleSmall", false, true, true) as GameObject;
		histroyitem = GameAssetCache.LoadPrefab("Prefabs/Activity/ActivityHistroyItem", false, true, true) as GameObject;
		histroyitemtitle = GameAssetCache.LoadPrefab("Prefabs/Activity/ActivityHistroyitemTitle", false, true, true) as GameObject;
		GetPointsOb = GameAssetCache.LoadPrefab("Prefabs/Activity/ActivityGetPoints", false, true, true) as GameObject;
		GetWayListPrefab = GameAssetCache.LoadPrefab("Prefabs/Activity/ActivityGetWayList", false, true, true) as GameObject;
		RewardListPrefab = GameAssetCache.LoadPrefab("Prefabs/Activity/ActivityRewardList", false, true, true) as GameObject;
		RankListPrefab = GameAssetCache.LoadPrefab("Prefabs/Activity/ActivityRankList", false, true, true) as GameObject;
		Eventtable = EventtableOb.GetComponent<UITable>();
		Ranktable = RanktableOb.GetComponent<UITable>();
	}

	void Start()
	{
		
	}

	/// <summary>
	/// Subscribes the four reply handlers and returns the window to the detail tab. It also drops
	/// the cached ranking and history, so the next open of either one sends a fresh request.
	/// </summary>
	void OnEnable()
	{
		Game.Instance.EventInfo += EventInfo;
		Game.Instance.EventRecord += EventRecord;
		Game.Instance.S2CEventRankHandle += S2CEventRank;
		Game.Instance.S2CEventRewardsHandle += S2CEventRewards;
		ClickEvent();
		if (rankList != null && rankList.Count > 0)
		{
			rankList.Clear();
		}
		if (recordinfo != null && recordinfo.Count > 0)
		{
			recordinfo.Clear();
		}
		Eventscrollview.ResetPosition();
	}

	/// <summary>
	/// Removes the same four handlers, so a hidden window no longer reacts to event replies.
	/// </summary>
	void OnDisable()
	{
		Game.Instance.EventInfo -= EventInfo;
		Game.Instance.EventRecord -= EventRecord;
		Game.Instance.S2CEventRankHandle -= S2CEventRank;
		Game.Instance.S2CEventRewardsHandle -= S2CEventRewards;
	}

	/// <summary>
	/// While time remains, the labels show the truncated seconds plus one, e.g. 4.3 shows 5, so the
	/// display reaches 1 and not 0 before the count goes below zero. A negative count shows the
	/// truncated value, and exactly 0 leaves the labels unchanged.
	/// </summary>
	void Update(){

		if(CountDown > 0)
		{
			CountDown -= RealTime.deltaTime;
			CountDownLable.text = string.Format(timeAfterStr, DateTimeExtend.ToSmartTimeFormatString((int)CountDown+1) );
			CountDownLable2.text = string.Format(timeAfterStr, DateTimeExtend.ToSmartTimeFormatString((int)CountDown+1) );
		}
		else if(CountDown < 0)
		{
			CountDownLable.text = string.Format(timeAfterStr, DateTimeExtend.ToSmartTimeFormatString((int)CountDown) );
			CountDownLable2.text = string.Format(timeAfterStr, DateTimeExtend.ToSmartTimeFormatString((int)CountDown) );
		}

	}

	private CommonUITitleSmall uiTitle;
	private bool myStart;
	private Texture myAvater ;
	/// <summary>
	/// Resets the window for one event. Setting state 1 before calling ClickEvent makes the
	/// empty-state label show the waiting text. A null row skips all table lookups and leaves only
	/// the delayed table refresh.
	/// </summary>
	public void Init(ExlRow line, bool started, double Countdown, int type, string title = null, Texture avater = null)
	{
		state = 1;
		// The title widget is created on the first Init only and reused afterwards; its text comes
		// from RankTypeTitle for the given type.
		if (uiTitle == null)
		{
			uiTitle = NGUITools.AddChild(gameObject, titlePrefab).GetComponent<CommonUITitleSmall>();
		}
		if (uiTitle != null)
		{
			uiTitle.Init(RankTypeTitle(type), 0, false);
		}
		EventDetailTitle.text = title;
		EventRankTitle.text = title + " " + ExlDataMgr.GetText(2000038);
		EventtableOb.SetActive(false);
		None.SetActive(true);
		None.GetComponent<UILabel>().text = ExlDataMgr.GetText(2737);
		myEvent = line;
		myStart = started;
		CountDown = Countdown;
		if (myStart)
		{
			timeAfterStr = ExlDataMgr.GetText(2745);
		}else{
			timeAfterStr = ExlDataMgr.GetText(2746);
		}
		EventObjType = type;
		myAvater = avater;
		ClickEvent();
		if(myEvent != null)
        {
            eventId = (int)myEvent.GetRowField(ExlField_Event.ID);
            eventType = (int)myEvent.GetRowField(ExlField_Event.EventType);
            // The info row is keyed by both the window type and the event type. If it is missing,
            // the four description strings keep whatever values an earlier Init set.
            myEventInfo = ExlField_EventInfo.GetEventInfoLine(type, eventType);
            if(myEventInfo != null)
            {
                EventDes = ExlDataMgr.GetTranslation(myEventInfo.GetRowField(ExlField_EventInfo.Description).ToString());
                EventTitle = ExlDataMgr.GetTranslation(myEventInfo.GetRowField(ExlField_EventInfo.Name).ToString());
                EventGetWayDes = ExlDataMgr.GetText((int)myEventInfo.GetRowField(ExlField_EventInfo.Information));
                EventRankDes = ExlDataMgr.GetText((int)myEventInfo.GetRowField(ExlField_EventInfo.RankText));
            }
			// A matching row leads to ShowAll, which sets state 3. No match leads to
			// PowerNotEnough, which sets state 2 only if some row fits the current day.
			ExlRow areas = FindExlrow();
			if(areas != null){
				EventtableOb.SetActive(true);
				ShowAll(areas);
			}
			else{
				PowerNotEnough();
			}
		}
		Invoke("RefreshTable", 0.05f);//推迟一帧重置不然布局会错乱
	}
	//主界面刷新
	private void RefreshTable(){
		Eventtable.Reposition();
	}
	//获得积分表
	void SetGetWatList(){
		// Hides every existing row first. GetFreeWayList then reactivates hidden rows before
		// creating new ones, so rows from a previous event are reused and extra ones stay hidden.
		for(int i = 0;i<GetWayTable.transform.childCount;i++){
			GetWayTable.transform.GetChild(i).gameObject.SetActive(false);
		}
		int type = (int)myEvent.GetRowField(ExlField_Event.EventType);
		// Adds one row per PtData line of this event type; the way text is translated, and the
		// point value is shown as raw text.
		List<ExlRow> list =ExlField_PtData.GetPtDataLines(type);
		for(int i = 0;i<list.Count;i++) {
			string way = ExlDataMgr.GetTranslation(list[i].GetRowField(ExlField_PtData.GetWay).ToString());
			string point = list[i].GetRowField(ExlField_PtData.GetPt).ToString();
			ActivityGetWayList item = GetFreeWayList();
			item.gameObject.name = "EventItem" + GetWatIndex;
			item.Init(way,point);
			GetWatIndex ++;
		}
		GetWayTable.GetComponent<UITable>().Reposition();
	}

	//获得积分表空闲实例
	private ActivityGetWayList GetFreeWayList()
	{
		for (int i = 0; i < totalWay.Count; i++)
		{
			if (totalWay[i] != null && !totalWay[i].gameObject.activeSelf)
			{
				totalWay[i].gameObject.SetActive(true);
				return totalWay[i];
			}
		}
		var go = NGUITools.AddChild(GetWayTable, GetWayListPrefab);
		ActivityGetWayList addComp = go.GetComponent<ActivityGetWayList>();
		totalWay.Add(addComp);
		return addComp;
	}

    //排行榜奖励列表
    private void SetRankRewardList(List<net_pb.S2CEventRankReward> rankrewards)
    {
        tempRankrewards = rankrewards;
        for (int i = 0; i < RewardTable.transform.childCount; i++)
        {
            RewardTable.transform.GetChild(i).gameObject.SetActive(false);
        }
        RewardTableAnchor.gameObject.SetActive(true);
        RewardTableTitle.gameObject.SetActive(true);
        if (rankrewards == null)
        {
            return;
        }
        for (int i = 0; i < rankrewards.Count; i++)
        {
            //展示排名1的奖励
            string[] rankRange = rankrewards[i].ranking_range.Split(',');
            if (1 >= int.Parse(rankRange[0]) && 1 <= int.Parse(rankRange[1]))
            {
                int gift = rankrewards[i].reward_gift;
                // A gift value of -1 means no gift. Any other value is mapped through GetgiftID
                // and shown with count "1".
                if (gift != -1)
                {
                    ActivityRewardItemList free = GetFreeItemList();
                    free.gameObject.name = "Reward" + rankRewardIndex;
                    free.Init(ExlField_AllianceGift.GetGiftIcon(GetgiftID(gift)), ExlField_AllianceGift.GetGiftName(GetgiftID(gift)), "1");
                    rankRewardIndex++;
                }
                for (int j = 0; j < rankrewards[i].rewards.Count; j++)
                {
                    // A reward is shown only when both its type and its item id are something
                    // other than -1. A missing count stays -1 and is passed on unchanged.
                    int type = -1;
                    if (rankrewards[i].rewards[j].type != null)
                    {
                        type = rankrewards[i].rewards[j].type;
                    }
                    int itemId = -1;
                    if (rankrewards[i].rewards[j].arg1 != null && type != -1)
                    {
                        itemId = (int)rankrewards[i].rewards[j].arg1;
                    }
                    int count = -1;
                    if (rankrewards[i].rewards[j].arg2 != null)
                    {
                        count = rankrewards[i].rewards[j].arg2;
                    }
                    if (type != -1 && itemId != -1)
                    {
                        ActivityRewardItemList free = GetFreeItemList();
                        free.gameObject.name = "Reward" + rankRewardIndex;
                        free.InitById(type, itemId, count);
                        rankRewardIndex++;
                    }
                }
            }
        }
        RewardTable.GetComponent<UITable>().Reposition();
    }

    //获得奖励表表空闲实例
    private ActivityRewardItemList GetFreeItemList()
    {
        for (int i = 0; i < totalItem.Count; i++)
        {
            if (totalItem[i] != null && !totalItem[i].gameObject.activeSelf)
            {
                totalItem[i].gameObject.SetActive(true);
                return totalItem[i];
            }
        }
        var go = NGUITools.AddChild(RewardTable, RewardListPrefab);
        ActivityRewardItemList addComp = go.GetComponent<ActivityRewardItemList>();
        totalItem.Add(addComp);
        return addComp;
    }

	//查找展示界面EXL
	private ExlRow FindExlrow()
	{
		// Type 3 compares alliance power and the other types compare total power. Only rows whose
		// Object and EventType equal those of the current event are tested, and the first row that
		// fits is returned.
		long power = 0;
		if(EventObjType != 3){
			power = Game.Instance.GetTotalPower();
		}else{
			power = Game.AlliancesMgr.AllianceInfo.power;//联盟战力
		}
		int GameDay = Game.Instance.GameStartDays;
		ExlRow line = null;
		for(int i=0; i<= ExlDataMgr.EventData.GetRowCount();i++)
		{
			line = ExlDataMgr.EventData.GetRowByIndex(i); 
			if(line != null && (int)myEvent.GetRowField(ExlField_Event.Object) == (int)line.GetRowField(ExlField_EventData.Object) && (int)myEvent.GetRowField(ExlField_Event.EventType) == (int)line.GetRowField(ExlField_EventData.EventType))
			{
				string[] GameAreas = line.GetRowField(ExlField_EventData.AreaStart).ToString().Split(',');//区域（个人联盟）
				string[] GamePower = line.GetRowField(ExlField_EventData.PowerRange).ToString().Split(',');//战力（个人联盟）
				// Rows without exactly two day parts and two power parts are skipped. An upper
				// bound of -1 means no upper limit. Example: days "1,-1", power "5000,20000", day
				// 40, power 8000; the first test fails because 40 > -1, and the third test
				// matches.
				if(GameAreas.Length == 2 && GamePower.Length == 2)	//区域
				{

					if(GameDay >= int.Parse(GameAreas[0]) && GameDay <= int.Parse(GameAreas[1])  && power >= long.Parse(GamePower[0]) && power <= long.Parse(GamePower[1]))
					{
						return line;
					}
					else if(long.Parse(GamePower[1]) == -1 && power >= long.Parse(GamePower[0]) && GameDay >= int.Parse(GameAreas[0]) && GameDay <= int.Parse(GameAreas[1])){
						return line;
					}
					else if(int.Parse(GameAreas[1]) == -1 && GameDay >= int.Parse(GameAreas[0])  && power >= long.Parse(GamePower[0]) && power <= long.Parse(GamePower[1])){
						return line;
					}
					else if(long.Parse(GamePower[1]) == -1 && int.Parse(GameAreas[1]) == -1 && power >= long.Parse(GamePower[0]) && GameDay >= int.Parse(GameAreas[0])) {
						return line;
					}
				}
			}
		}
		return null;
	}

	//初次打开活动详情窗口状态
	void ShowAll(ExlRow dataline){
		if(myStart)
		{
			CountDownLable.color = red;
			CountDownLable2.color = red;
		}
		else
		{
			CountDownLable.color = green;
			CountDownLable2.color = green;
		}
		state = 3;
		InitEventDetail();
		ob = (int)dataline.GetRowField(ExlField_EventData.Object);
		SetGetWatList();
		Eventtable.Reposition();
		Eventscrollview.RepositionLate();
	}

    /// <summary>
    /// Same flow as OnClickHistroyBtn: with no cached records it requests them, and EventRecord
    /// then opens the window; otherwise it reopens the window with the last reply.
    /// </summary>
    private void EventRank()
    {   
        if (recordinfo.Count == 0)
        {
            LittleLoading.Open(10f);
            GameSendMsg.C2SEventrecord(EventObjType);
        }
        else
        {
            ComponentBase component = WorldUIMain.Instance.OpenWindowsBase("Prefabs/Activity/ActivityHistroyDetail", false);
            (component as ActivityHistroyDetai).InitHistroyDetail(curInfo.activityType, curInfo);
        }
    }

    /// <summary>
    /// Maps types 1 to 4 to their title text; any other type gives an empty title.
    /// </summary>
    private string RankTypeTitle(int type)
    {
        switch(type){
            case 1:
                return ExlDataMgr.GetText(2704);//资源
            case 2:
                return ExlDataMgr.GetText(2701);//战斗力
            case 3:
                return ExlDataMgr.GetText(2702);//联盟
            case 4:
                return ExlDataMgr.GetText(2703);//城建
            default:
                break;
        }
        return string.Empty;
    }

    #region EventInfo Page
    /// <summary>
    /// Finds the first row matching the event's Object and EventType whose day range holds today,
    /// ignoring power, and shows its lower power bound as the power needed. If no row fits, state
    /// stays 1 and the waiting text from Init remains.
    /// </summary>
    private void PowerNotEnough()
	{
		int eventObject = (int)myEvent.GetRowField(ExlField_Event.Object);
		int eventType = (int)myEvent.GetRowField(ExlField_Event.EventType);
		for(int i=0; i <= ExlDataMgr.EventData.GetRowCount();i++)
		{
			var line = ExlDataMgr.EventData.GetRowByIndex(i);
			if (line != null)
			{
				string[] data = line.GetRowField(ExlField_EventData.AreaStart).ToString().Split(',');
				// The day must lie within both bounds of a two-part field, and a -1 upper bound
				// means no upper limit.
				if (data.Length == 2 && Game.Instance.GameStartDays >= int.Parse(data[0])
					&& (data[1] == "-1" || Game.Instance.GameStartDays <= int.Parse(data[1])))
				{
					if ((int)line.GetRowField(ExlField_EventData.Object) == eventObject && (int)line.GetRowField(ExlField_EventData.EventType) == eventType)
					{
						var powerRange = line.GetRowField(ExlField_EventData.PowerRange).ToString();
						var rangeArray = powerRange.Split(',');
						// Stores the required power in the field, so ClickEvent can rebuild the
						// same message in state 2 after a tab switch.
						power = long.Parse(rangeArray[0]);
						if(EventObjType != 3){
							None.GetComponent<UILabel>().text = string.Format(ExlDataMgr.GetText(2738),GameCoinUtil.ToQianFenHaoString(power));
						}else{
							None.GetComponent<UILabel>().text = string.Format(ExlDataMgr.GetText(2739),GameCoinUtil.ToQianFenHaoString(power));
						}
						PowerNotEnough2();
						return;
					}
				}
			}
		}
	}

	/// <summary>
	/// Enters the power-too-low view: state 2, the empty-state label visible, the countdown
	/// coloured by started status and the table laid out again.
	/// </summary>
	private void PowerNotEnough2(){
		state = 2;
		None.SetActive(true);
		if(myStart)
		{
			CountDownLable.color = red;
			CountDownLable2.color = red;
		}
		else
		{
			CountDownLable.color = green;
			CountDownLable2.color = green;
		}
		Eventtable.Reposition();
		Eventscrollview.RepositionLate();
	}

	/// <summary>
	/// Chooses personal or alliance texts. It sets isalliance, which EventInfo reads to choose
	/// which points to show, and clears the reward widgets until S2CEventRewards arrives.
	/// </summary>
	private void InitEventDetail()
	{
		if(myEvent == null) return;
		EventtableOb.SetActive(true);
		None.SetActive(false);
		if(EventObjType != 3)
		{
			isalliance = false;
			prizeDes = ExlDataMgr.GetText(2711);
			prizeTip = ExlDataMgr.GetText(2713);
			leadersDes = ExlDataMgr.GetText(2718);
			leadersTip = ExlDataMgr.GetText(2719);
		}
		else
		{
			isalliance = true;
			prizeDes = ExlDataMgr.GetText(2726);
			prizeTip = ExlDataMgr.GetText(2727);
			leadersDes = ExlDataMgr.GetText(2728);
			leadersTip = ExlDataMgr.GetText(2729);
		}
		SetRewardNull();
	}

	//个人活动积分
	private void EventInfo(net_pb.S2CEventInfo info)
	{
		state = 3;
		if(isalliance)
		{
			Mypoints = info.alliance_point;
		}else{
			Mypoints = info.user_point;
		}
		showPointsByInfo(Mypoints);
	}

	/// <summary>
	/// Stores the value in _myPoints, which S2CEventRewards uses for the slider. The label formats
	/// the Mypoints field, which holds the same value when EventInfo is the caller.
	/// </summary>
	void showPointsByInfo(long myPoints)
	{
		_myPoints = myPoints;
		if(EventObjType != 3)
		{
			MyPointTitle.text = ExlDataMgr.GetText(2707)+" ";
		}else{
			MyPointTitle.text = ExlDataMgr.GetText(2770)+" ";
		}
		MyPointLable.text = GameCoinUtil.ToQianFenHaoString(Mypoints);
	}

	private long _myPoints;
    //进度条
    private void S2CEventRewards(net_pb.S2CEventRewards rewards)
    {
        if (rewards == null)
            return;
        long target1 = 0;
        long target2 = 0;
        long target3 = 0;
        if (rewards.rewards != null && rewards.rewards.Count > 0 && rewards.rewards[0] != null)
        {
			target1 = rewards.rewards[0].target_point;
		}
        if (rewards.rewards != null && rewards.rewards.Count > 1 && rewards.rewards[1] != null)
        {
			target2 = rewards.rewards[1].target_point;
		}
        if (rewards.rewards != null && rewards.rewards.Count > 2 && rewards.rewards[2] != null)
        {
			target3 = rewards.rewards[2].target_point;
		}
        TargetLabel1.text = GameCoinUtil.ToQianFenHaoString(target1);
        TargetLabel2.text = GameCoinUtil.ToQianFenHaoString(target2);
        TargetLabel3.text = GameCoinUtil.ToQianFenHaoString(target3);
        // Each tier fills one third of the slider. With targets 100, 300 and 600: 50 points gives
        // 50/300 ≈ 0.167, 200 points gives (200-100)/(300-100)/3 + 0.333 = 0.5, and 600 or more
        // gives 1.
        if (_myPoints < (long)target1)
            slider.value = (float)_myPoints / (float)((long)target1 * 3L);
        else if (_myPoints >= (long)target1 && _myPoints < (long)target2)
            slider.value = (_myPoints - target1) / ((float)target2 - (float)target1) / 3.0f + 0.3333333f;
        else if (_myPoints >= (long)target2 && _myPoints < (long)target3)
            slider.value = (_myPoints - target2) / ((float)target3 - (float)target2) / 3.0f + 0.6666667f;
        else if (_myPoints >= (long)target3)
            slider.value = 1.0f;
        // After the slider, this fills the three prize slots and the rank-1 reward list, then lays
        // out the table and scroll view again.
        showtargetReward(rewards);
        SetRankRewardList(rewards.rankRewards);
        Eventtable.Reposition();
        Eventscrollview.RepositionLate();
    }

    //每日目标奖励
    private void showtargetReward(net_pb.S2CEventRewards rewards)
	{
		if(rewards == null)
			return;
		int itemType1 = -1;
		long itemId1 = -1;
		int itemCount1 = -1;
		int itemType2 = -1;
		long itemId2 = -1;
		int itemCount2 = -1;
		int itemType3 = -1;
		long itemId3 = -1;
		int itemCount3 = -1;
		if (rewards.rewards != null && rewards.rewards.Count > 0 && rewards.rewards[0] != null)
        {
			if (rewards.rewards[0].target_reward != null)
            {
				itemType1 = rewards.rewards[0].target_reward.type;
				itemId1 = rewards.rewards[0].target_reward.arg1;
				itemCount1 = rewards.rewards[0].target_reward.arg2;
			}
		}
        if (rewards.rewards != null && rewards.rewards.Count > 1 && rewards.rewards[1] != null)
        {
			if (rewards.rewards[1].target_reward != null)
            {
				itemType2 = rewards.rewards[1].target_reward.type;
				itemId2 = rewards.rewards[1].target_reward.arg1;
				itemCount2 = rewards.rewards[1].target_reward.arg2;
			}
		}
        if (rewards.rewards != null && rewards.rewards.Count > 2 && rewards.rewards[2] != null)
        {
			if (rewards.rewards[2].target_reward != null)
            {
				itemType3 = rewards.rewards[2].target_reward.type;
				itemId3 = rewards.rewards[2].target_reward.arg1;
				itemCount3 = rewards.rewards[2].target_reward.arg2;
			}
		}
		if(itemType1 != -1)
        {
			// For item ids 10001 to 10009 the count line always reads "× 1"; other ids show the
			// reward's own count.
			if(itemId1 > 10000 && itemId1 < 10011 && itemId1 != 10010)
            {
				prize1.text = RewardText(itemType1, itemId1,itemCount1)+"\n"+ "× 1 ";
			}
            else
            {
				prize1.text = RewardText(itemType1, itemId1,itemCount1)+"\n"+ "× " + itemCount1;
			}
			Item1 = (int)itemId1;
			prizeIcon1.mainTexture = GameAssetCache.LoadTexture(RewardIcon(itemType1,itemId1,itemCount1), true, true, true, true, true);
		}
        else
        {
			Item1 = 0;
            if (rewards.rewards != null && rewards.rewards.Count > 0 && rewards.rewards[0] != null)
            {
                int gift = rewards.rewards[0].alliance_gift;
                prizeIcon1.mainTexture = GameAssetCache.LoadTexture(ExlField_AllianceGift.GetGiftIcon(GetgiftID(gift)), true, true, true, true, true);
				prize1.text = ExlField_AllianceGift.GetGiftName(GetgiftID(gift));
            }
		}
		
		// Same handling as the first tier, for the second slot; its text uses two spaces after the
		// sign.
		if(itemType2 != -1)
        {
            if (itemId2 > 10000 && itemId2 < 10011 && itemId2 != 10010)
            {
                prize2.text = RewardText(itemType2, itemId2, itemCount2) + "\n" + "×  1 ";
            }
            else
            {
                prize2.text = RewardText(itemType2, itemId2, itemCount2) + "\n" + "×  " + itemCount2;
            }

			Item2 = (int)itemId2;
			prizeIcon2.mainTexture = GameAssetCache.LoadTexture(RewardIcon(itemType2,itemId2,itemCount2), true, true, true, true, true);
		}
        else
        {
			Item2 = 0;
            if (rewards.rewards != null && rewards.rewards.Count > 1 && rewards.rewards[1] != null)
            {
                int gift = rewards.rewards[1].alliance_gift;
                prizeIcon2.mainTexture = GameAssetCache.LoadTexture(ExlField_AllianceGift.GetGiftIcon(GetgiftID(gift)), true, true, true, true, true);
				prize2.text = ExlField_AllianceGift.GetGiftName(GetgiftID(gift));
            }
		}
		
		// Same handling again, for the third slot and Item3.
		if(itemType3 != -1)
        {
            if (itemId3 > 10000 && itemId3 < 10011 && itemId3 != 10010)
            {
                prize3.text = RewardText(itemType3, itemId3, itemCount3) + "\n" + "×  1 ";
            }
            else
            {
                prize3.text = RewardText(itemType3, itemId3, itemCount3) + "\n" + "×  " + itemCount3;
            }
            Item3 = (int)itemId3;
			prizeIcon3.mainTexture = GameAssetCache.LoadTexture(RewardIcon(itemType3,itemId3,itemCount3), true, true, true, true, true);
		}else{
			Item3 = 0;
            if (rewards.rewards != null && rewards.rewards.Count > 2 && rewards.rewards[2] != null)
            {
                int gift = rewards.rewards[2].alliance_gift;
                prizeIcon3.mainTexture = GameAssetCache.LoadTexture(ExlField_AllianceGift.GetGiftIcon(GetgiftID(gift)), true, true, true, true, true);
				prize3.text = ExlField_AllianceGift.GetGiftName(GetgiftID(gift));
            }
		}
	}

	//初始化界面
	void SetRewardNull()
	{
		MyPointLable.text = "0";
		TargetLabel1.text = string.Empty;
		TargetLabel2.text = string.Empty;
		TargetLabel3.text = string.Empty;
		slider.value = 0;
		prize1.text = string.Empty;
		prize2.text = string.Empty;
		prize3.text = string.Empty;
		prizeIcon1.mainTexture = GameAssetCache.LoadTexture("a0", true, true, true, true, true);
		prizeIcon2.mainTexture = GameAssetCache.LoadTexture("a0", true, true, true, true, true);
		prizeIcon3.mainTexture = GameAssetCache.LoadTexture("a0", true, true, true, true, true);
	}

	//从表里获得联盟的排名王冠
    private int GetgiftID(int type)
    {
        for (int i = 0; i <= ExlDataMgr.AllianceGift.GetRowCount(); i++)
        {
            ExlRow row = ExlDataMgr.AllianceGift.GetRowByIndex(i);
            if (row != null && (int)row.GetRowField(ExlField_AllianceGift.QualityID) == type)
            {
                return (int)row.GetRowField(ExlField_AllianceGift.GiftID);
            }
        }
        return 0;
    }

	//获得奖励的名称
	private string RewardText(int type, long arg1, int arg2)
	{
        // Wraps the three values in a temporary PBReward, so RewardTools can look up the name;
        // RewardIcon does the same for the icon path.
        return RewardTools.GetRewardNameLab(new net_pb.PBReward() { type=type, arg1=arg1, arg2=arg2 });
	}
	private string RewardIcon(int type, long arg1, int arg2)
    {
        return RewardTools.GetRewardIconPath(new net_pb.PBReward() { type = type, arg1 = arg1, arg2 = arg2 });
    }
	#endregion
	/// <summary>
	/// Selects the detail tab. The empty-state label follows state: 1 shows the waiting text, 2
	/// rebuilds the power message from the stored power, and any other state hides it.
	/// </summary>
	public void ClickEvent()
    {
		//切换按钮动画
		EventDetailBtn.Set(true);
		EventRankingBtn.Set(false);
		//切换界面
		if(state == 1){
			None.SetActive(true);
			None.GetComponent<UILabel>().text = ExlDataMgr.GetText(2737);
		}
		else if(state == 2)
        {
			None.SetActive(true);
			if(EventObjType != 3)
			{
				None.GetComponent<UILabel>().text = string.Format(ExlDataMgr.GetText(2738),GameCoinUtil.ToQianFenHaoString(power));
			}else{
				None.GetComponent<UILabel>().text = string.Format(ExlDataMgr.GetText(2739),GameCoinUtil.ToQianFenHaoString(power));
			}
		}
        else
        {
			None.SetActive(false);
		}
		// The two buttons swap first arguments here, and ClickEventRank swaps them back.
		Game.Instance.ChangeRadioButton(0, EventBtn, 120);
		Game.Instance.ChangeRadioButton(1, RankBtn, 120);
		EventDetailPanel.SetActive(true);
		EventRankingPanel.SetActive(false);
		Eventtable.Reposition();
		Eventscrollview.RepositionLate();
	}

	/// <summary>
	/// Selects the ranking tab. Before the event starts, it shows only the waiting text. After it
	/// starts, it requests the ranking when none is cached and state is 3 or 4; otherwise it
	/// rebuilds rows from the cache, which may be empty in states 1 and 2.
	/// </summary>
	public void ClickEventRank(){
		//切换按钮动画
		EventDetailBtn.Set(false);
		EventRankingBtn.Set(true);
		Game.Instance.ChangeRadioButton(1, EventBtn, 120);
		Game.Instance.ChangeRadioButton(0, RankBtn, 120);
		//切换界面
		EventDetailPanel.SetActive(false);
		EventRankingPanel.SetActive(true);
		if(myStart)
		{
			if(rankList.Count == 0 && state != 2 && state != 1)
			{
                LittleLoading.Open(10f);
				// The loading overlay opens with 10 as its argument; S2CEventRank closes it when
				// the reply comes.
				GameSendMsg.C2SEventRank(eventId);
			}else{
				for(int i = 0;i<RanktableOb.transform.childCount;i++){
					RanktableOb.transform.GetChild(i).gameObject.SetActive(false);
				}
				if (state == 2 || state == 1)
				{
					EventRankTitleObj.SetActive(false);
				}
				else
				{
					EventRankTitleObj.SetActive(true);
				}
				EventRankTitleBtn.SetActive(true);
				None.SetActive(false);
				ShowRankList();
			}
		}
		else
		{
			for(int i = 0;i<RanktableOb.transform.childCount;i++)
			{
				RanktableOb.transform.GetChild(i).gameObject.SetActive(false);
			}
			EventRankTitleObj.SetActive(false);
			EventRankTitleBtn.SetActive(true);
			None.SetActive(true);
			None.GetComponent<UILabel>().text = ExlDataMgr.GetText(2737);
		}
		Ranktable.Reposition();
	}

    //排行榜界面
    net_pb.S2CEventRanking curRankInfo;
    /// <summary>
    /// Appends the reply to rankList, which only OnEnable clears, and remembers it in curRankInfo.
    /// The rank label defaults to "10000+" and changes to the 1-based position of the first entry
    /// matching the player's role, or else the player's alliance.
    /// </summary>
    private void S2CEventRank(net_pb.S2CEventRanking info)
    {
        LittleLoading.Close();
		curRankInfo = info;
        int index = 1;
		if (EventObjType == 3)
        {
			MyRankLab.text = ExlDataMgr.GetText(3404) + ": 10000+";
		}
		else
        {
			MyRankLab.text = ExlDataMgr.GetText(3403) + ": 10000+";
		}
		foreach (var item in info.ranking)
        {
			rankList.Add(item);
			if (item.role_id == Game.Instance.ClientRoleInfo.role_id)
            {
				MyRankLab.text = ExlDataMgr.GetText(3403) + ":" + index;
			}
            else if (Game.AlliancesMgr.AllianceState && Game.AlliancesMgr.AllianceInfo.id == item.allianceId)
            {
				MyRankLab.text = ExlDataMgr.GetText(3404) + ":" + index;
			}
			index++;
		}
		for(int i = 0; i < RanktableOb.transform.childCount; i++)
        {
			RanktableOb.transform.GetChild(i).gameObject.SetActive(false);
		}
		if (state == 2 || state == 1)
        {
			EventRankTitleObj.SetActive(false);
		}else{
			EventRankTitleObj.SetActive(true);
		}
		EventRankTitleBtn.SetActive(true);
		// An empty ranking sets state 4, which makes ClickEvent hide its label. It also leaves the
		// list empty, so the next ClickEventRank sends the request again.
		if (rankList.Count == 0)
		{
			state = 4;
			EventRankTitleBtn.SetActive(true);
			EventRankTitleObj.SetActive(false);
			None.SetActive(true);
			None.GetComponent<UILabel>().text = ExlDataMgr.GetText(2747);
			Ranktable.Reposition();
		}
        else
        {
			None.SetActive(false);
			ShowRankList();
			Ranktable.Reposition();
		}
	}

	//显示排行表
	void ShowRankList()
	{
		int index = 101;
		int rank = 1;
		for (int i = 0; i < rankList.Count; i++)
        {
			ActivityRankList free = GetFreeRankList();
			free.gameObject.name = "RankItem" + index;
			bool isSelf = false;
			if (EventObjType == 3)
            {
                if (Game.AlliancesMgr.AllianceState)
                {
                    isSelf = Game.AlliancesMgr.AllianceInfo.id == rankList[i].allianceId ? true : false;
                }
			}
			else
            {
				isSelf = Game.Instance.ClientRoleInfo.role_id == rankList[i].role_id ? true : false;
			}
			free.Init(EventObjType, rank, rankList[i], isSelf);
			index++;
            rank++;
		}
	}

	//获得排行表空闲实例
	private ActivityRankList GetFreeRankList()
	{
		for (int i = 0; i < templist.Count; i++)
		{
			if (templist[i] != null && !templist[i].gameObject.activeSelf)
			{
				templist[i].gameObject.SetActive(true);
				return templist[i];
			}
		}
		var go = NGUITools.AddChild(RanktableOb, RankListPrefab);
		ActivityRankList addComp = go.GetComponent<ActivityRankList>();
		templist.Add(addComp);
		return addComp;
	}

    //查看历史记录
    public void OnClickHistroyBtn()
    {
        if (recordinfo.Count == 0)
        {
            LittleLoading.Open(10f);
            GameSendMsg.C2SEventrecord(EventObjType);
        }
        else
        {
            ComponentBase component = WorldUIMain.Instance.OpenWindowsBase("Prefabs/Activity/ActivityHistroyDetail", false);
            (component as ActivityHistroyDetai).InitHistroyDetail(curInfo.activityType, curInfo);
        }
    }
        
	net_pb.S2CEventRecords curInfo;
	/// <summary>
	/// Keeps the reply in curInfo and appends its records, so later clicks open the window without
	/// a new request until OnEnable clears the list.
	/// </summary>
	private void EventRecord(net_pb.S2CEventRecords info)
    {
        LittleLoading.Close();
		curInfo = info;
		foreach (var item in info.record){
			recordinfo.Add(item);
		}
		ComponentBase component = WorldUIMain.Instance.OpenWindowsBase("Prefabs/Activity/ActivityHistroyDetail", false);
		( component as ActivityHistroyDetai).InitHistroyDetail(info.activityType,info);
	}

	//查看阶段大奖按钮
	public void OnClickAllPrizesBtn()
	{
		if(ob != 0)
		{
			ComponentBase component = WorldUIMain.Instance.OpenWindowsBase("Prefabs/Activity/ActivityRewardInformation", false);
			(component as ActivityRewardInformation).InitEventRewardInformation(ob,tempRankrewards);
		}
	}

	//获得积分TIPs
	public void OnClickEventTypeDesDown()
	{
		// Each Down handler opens a tip anchored to its button with a fixed offset, and the
		// matching Up handler closes it.
		DesTipMgr.OnenTip(string.Empty,EventDes,EventTypeDesBtn, new Vector3(-250, -70, 0),false);
	}

	public void OnClickEventTypeDesUp()
	{
		DesTipMgr.CloseTip ();
	}

	//排名Tips
	public void OnClickEventRankDesDown()
	{
		DesTipMgr.OnenTip(string.Empty,EventDes,EventRankTotalDesBtn, new Vector3(-325, -75, 0),false);
	}

	public void OnClickEventRankDesUp()
	{
		DesTipMgr.CloseTip ();
	}

	//获得积分释义
	public void OnClickGetWayDesDown()
	{
		DesTipMgr.OnenTip(string.Empty,EventGetWayDes,EventGetWayDesBtn, new Vector3(-325, -60, 0),false);
	}

	public void OnClickGetWayUp()
	{
		DesTipMgr.CloseTip();
	}

	//Rank Des
	public void OnClickRankDesDown()
	{
		DesTipMgr.OnenTip(string.Empty,EventRankDes,EventRankDesBtn, new Vector3(-325, -70, 0),false);
	}

	public void OnClickRankDesUp()
	{
		DesTipMgr.CloseTip ();
	}

	/// <summary>
	/// The third argument raises the tip for each slot: -50, 50 and 150.
	/// </summary>
	public void ClickIcon1()
	{
		ClickIconDown(Item1, prize1.text, -50); 
	}
	public void ClickIcon2()
	{
		ClickIconDown(Item2, prize2.text, 50);
	}
	public void ClickIcon3()
	{
		ClickIconDown(Item3, prize3.text, 150);
	}
	/// <summary>
	/// Id 0 shows no tip. titleInfo is the item description with the owned count filled in, and
	/// stays empty if formatting throws. desInfo is the plain description, and "0" counts as none.
	/// Example for slot 2 (height 50): without a description the tip sits at y 70, with one it is
	/// titled and sits at y 173.
	/// </summary>
	void ClickIconDown(int ItemId, string title, float height)
	{
		if(ItemId == 0)
            return;
		string titleInfo = string.Empty;
		string desInfo = string.Empty;
		ExlRow row  = ExlDataMgr.Item.GetRowById(ItemId);
		if(row != null)
        {	
            try
            {
                titleInfo = string.Format(ExlDataMgr.GetTranslation(row.GetRowField(ExlField_Item.ItemDescription).ToString()), GameCoinUtil.ToQianFenHaoString(Game.ItemsMgr.ItemOwnCount(ItemId)));
            }
            catch
            {
                GameDebug.Log("有异常了     ItemId: " + ItemId,"MyDebug=");
            }	
			
			desInfo = ExlDataMgr.GetTranslation(row.GetRowField(ExlField_Item.ItemDescription).ToString());
            if(desInfo == "0")
                desInfo = string.Empty;
		}
		if(desInfo == string.Empty)
        {
            // With no description, this shows titleInfo unless it equals "0", and otherwise falls
            // back to the prize label text.
            if (titleInfo != "0")
            {
                DesTipMgr.OnenTip(string.Empty, titleInfo, this.gameObject, new Vector3(0, 20+height, 0), false);
            }
            else
            {
                DesTipMgr.OnenTip(string.Empty, title,this.gameObject, new Vector3(0, 20+height, 0),false);
            }
		}
        else
        {
			// With a description, the tip takes the prize text as its title and prefers the
			// count-filled text over the plain description.
			DesTipMgr.OnenTip(title, (titleInfo != string.Empty) ? titleInfo : desInfo, this.gameObject, new Vector3(0, 123+height, 0),true);
		}
	}
}

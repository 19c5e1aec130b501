/*
 * Drives the activity entry widgets in the city and world views: it gathers the activities running
 * now, shows one countdown on a shared text label, and cycles through them when several are
 * active. Refresh rebuilds activitys and typeList from the world boss and cross-server managers
 * and from the Event and EventData tables. It runs on Start, on enable and whenever one of the
 * subscribed game events fires. Update ticks once per delayTime of real time, counts myTime down
 * and pushes it to both ActivityEnterUI widgets, and every DelayChangeTime seconds it moves to the
 * next entry of typeList. EnterEvent asks the server for its time, and OpenWindow handles the
 * ActivityServerTimes event by closing the loading indicator and opening the activity panel.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// One activity to display; Refresh creates one of these for each key of activitys.
/// </summary>
public class ActivityEffectData
{
    //活动名称
    public string activityname;
    //活动剩余时间 单位：秒
    public double time;
    /// <summary>
    /// Text table id of the name, kept so RefrushActivityName can resolve activityname again.
    /// </summary>
    public int textID;
    //活动的事件类型
    public int eventType;
}
public class ActivityEnter : MonoBehaviour
{
    private string activityName = string.Empty;
    private CityBuildingText TimeLab;
    /// <summary>
    /// Seconds left on the countdown currently shown; reloaded from activitys in Update and lowered
    /// by one per tick.
    /// </summary>
    private double myTime;
    private int eventType;
    /// <summary>
    /// Key of the displayed entry in activitys: 1 to 3 for table activities, 100 for the world
    /// boss, 102 for the cross-server war.
    /// </summary>
    private int eventObjType;
    /// <summary>
    /// Realtime moment at which the multi-activity rotation moves on to the next entry.
    /// </summary>
    private float nextChangeTime;
    /// <summary>
    /// Rotation order used when two or more activities are shown; it may hold keys that never got
    /// an entry in activitys.
    /// </summary>
    private List<int> typeList = new List<int>();//活动集合
    //untiy的活动列表
    private Dictionary<int, List<ExlRow>> eventDatas = new Dictionary<int, List<ExlRow>>();
    private float delayTime = 1;//延时
    public float DelayChangeTime = 20;//延时切换活动
    private long power;
    public ActivityEnterUI CityActivity;
    public ActivityEnterUI WorldActivity;
    private Dictionary<int, ActivityEffectData> activitys;
    /// <summary>
    /// Position in typeList of the next entry to show.
    /// </summary>
    private int index;
    /// <summary>
    /// Realtime moment of the next one-second countdown tick.
    /// </summary>
    private float nextTime;
    private float tweenTime;

    void OnEnable()
    {
        // These subscriptions are paired with the removals in OnDisable; UpdateActivity is instead
        // added in Start and removed in OnDestroy, so it stays subscribed while the object is
        // disabled.
        Game.Instance.ActivityServerTimes += OpenWindow;
        Game.Instance.OnS2CGameStartDaysEvt += Refresh;
        Singleton<Game>.Instance.RoleDataUpdateTo += PowerRefresh;
        Singleton<Game>.Instance.S2CUpdateWorldBossActivityEve += UpdateWorldBossInfo;
        Singleton<Game>.Instance.S2CAllWorldBossActivityEve += PowerRefresh;
        // On the first enable this runs before Start has filled eventDatas, so only world boss and
        // cross-server entries can be found until Start calls Refresh again.
        PowerRefresh();
        // Re-resolves the names of entries already in activitys from their textID; does nothing
        // while activitys is null or empty.
        RefrushActivityName();
    }

    void Start()
    {
        Game.Instance.UpdateActivity += Refresh;
        // Takes the first CityBuildingText found on the parent or on any of its children.
        TimeLab = gameObject.transform.parent.GetComponentInChildren<CityBuildingText>();
        //获取所有的event类型活动
        for (int i = 0; i < ExlDataMgr.EventData.GetRowCount(); i++)
        {
            ExlRow eventTypeList = ExlDataMgr.EventData.GetRowByIndex(i);
            int eventType = (int)eventTypeList.GetRowField(ExlField_EventData.EventType);
            // Groups the rows: every row with the same EventType lands in one list, in table
            // order.
            if (eventDatas.ContainsKey(eventType))
            {
                //活动排除重复
                List<ExlRow> eventTypeRowList = eventDatas[eventType];
                eventTypeRowList.Add(eventTypeList);
            }
            else
            {
                List<ExlRow> eventTypeRowList = new List<ExlRow>();
                eventTypeRowList.Add(eventTypeList);
                eventDatas.Add(eventType, eventTypeRowList);
            }
        }
        Refresh();
    }

    void OnDisable()
    {
        Game.Instance.ActivityServerTimes -= OpenWindow;
        Game.Instance.OnS2CGameStartDaysEvt -= Refresh;
        Singleton<Game>.Instance.RoleDataUpdateTo -= PowerRefresh;
        Singleton<Game>.Instance.S2CUpdateWorldBossActivityEve -= UpdateWorldBossInfo;
        Singleton<Game>.Instance.S2CAllWorldBossActivityEve -= PowerRefresh;
    }

    void OnDestroy()
    {
        Game.Instance.UpdateActivity -= Refresh;
    }

    private void RefrushActivityName()
    {
        if(activitys != null && activitys.Count>0)
        {
            foreach (var item in activitys)
            {
                item.Value.activityname =  ExlDataMgr.GetText(item.Value.textID);
            }
        }
       
    }

    /// <summary>
    /// Role data and world boss updates simply trigger a full Refresh.
    /// </summary>
    private void PowerRefresh()
    {
        Refresh();
    }

    private void UpdateWorldBossInfo(net_pb.PBWorldBoss info)
    {
        Refresh();
    }

    private void Refresh()
    {
        // Both widgets start hidden and are shown again only once the RoleData check below passes.
        if (CityActivity != null)
        {
            CityActivity.gameObject.SetActive(false);
        }
        if (WorldActivity != null)
        {
            WorldActivity.gameObject.SetActive(false);
        }
        long level = 0;
        // RoleData entry 32 counts as 0 when absent; below 5000 the method returns with the
        // widgets hidden and activitys left as the previous call built it, or null before any full
        // pass.
        if (Singleton<Game>.Instance.RoleData.ContainsKey(32))
        {
            level = Singleton<Game>.Instance.RoleData[32];
        }
        if (level < 5000)
        {
            return;
        }
        if (CityActivity != null)
        {
            CityActivity.gameObject.SetActive(true);
        }
        if (WorldActivity != null)
        {
            WorldActivity.gameObject.SetActive(true);
        }
        if (typeList.Count > 0)
        {
            typeList.Clear();
        }
        // typeList and activitys are rebuilt from scratch on every pass, so typeList holds the
        // world boss first, then cross-server, then table activities in Event table order.
        activitys = new Dictionary<int, ActivityEffectData>();
        // A positive value from HaveStartWorldBoss adds the boss under key 100 with that value as
        // its time; Update later uses it as a plain countdown without subtracting the clock.
        int worldBossTime =  Game.WorldBossMgr.HaveStartWorldBoss();
        if(worldBossTime>0)
        {
            int bossId = 100;
            typeList.Add(bossId);
            ActivityEffectData ed = new ActivityEffectData();
            ed.activityname = ExlDataMgr.GetText(2000361);
            ed.time = worldBossTime;
            ed.textID = 2000361;
            ed.eventType = bossId;
            activitys.Add(bossId, ed);
        }
        //跨服战
        if (Game.CrossServerMgr.CrossState == MeleeActivityEnum.Start)
        {
            int crossServerId = 102;
            typeList.Add(crossServerId);
            ActivityEffectData cd = new ActivityEffectData();
            cd.activityname = ExlDataMgr.GetText(2703);
            cd.time = Game.CrossServerMgr.CountDowm;
            cd.textID = 2703;
            cd.eventType = crossServerId;
            activitys.Add(crossServerId, cd);
        }
        // GetTime(1) is compared with the StartHour and OverHour columns, and GetTime(2) with
        // serverMinute / 60 further down.
        int currentTime = Game.ActivityMgr.GetTime(1);
        int currentMinute = Game.ActivityMgr.GetTime(2);
        int serverMinute = int.Parse((ExlField_GameConfig.GetArg1(39).ToString()));
        for (int i = 0; i <= ExlDataMgr.Event.GetRowCount(); i++)
        {
            ExlRow eventTypeList = ExlDataMgr.Event.GetRowByIndex(i);
            if (eventTypeList != null)
            {
                //活动类型 大地图pvp资源,联盟BOSS,联盟协防
                int activityType = (int)eventTypeList.GetRowField(ExlField_Event.Object);
                // Only activity types up to 3 are read, and once a type has an entry, later Event
                // rows of that type are skipped.
                if (activityType > 3 || activitys.ContainsKey(activityType))
                {
                    continue;
                }
                int eventType = (int)eventTypeList.GetRowField(ExlField_Event.EventType);
                int startHour = (int)eventTypeList.GetRowField(ExlField_Event.StartHour);
                int overHour = (int)eventTypeList.GetRowField(ExlField_Event.OverHour);
                //活动时间判定
                if (currentTime >= startHour && currentTime < overHour && eventDatas.ContainsKey(eventType))
                {
                    // The type joins typeList as soon as its hour window matches, even if no
                    // EventData row passes below, which is why Update checks ContainsKey before it
                    // uses a typeList entry.
                    typeList.Add(activityType);
                    List<ExlRow> eventTypeRowList = eventDatas[eventType];
                    foreach (ExlRow item in eventTypeRowList)
                    {
                        //活动区间范围判定
                        string[] area = item.GetRowField(ExlField_EventData.AreaStart).ToString().Split(',');
                        //活动战力范围判定
                        string[] powerRange = item.GetRowField(ExlField_EventData.PowerRange).ToString().Split(',');
                        // Rows whose AreaStart or PowerRange do not split into exactly two parts
                        // are ignored.
                        if (area.Length == 2 && powerRange.Length == 2)
                        {
                            // Type 3 is checked against alliance power, and every other type
                            // against the player's total power.
                            if (activityType != 3)
                            {
                                power = Singleton<Game>.Instance.GetTotalPower();
                            }
                            else if (activityType == 3)
                            {
                                power = Game.AlliancesMgr.AllianceInfo.power;
                            }
                            // Matches when GameStartDays lies in the area range and power lies in
                            // the power range, with -1 as an upper bound meaning no limit.
                            // Example: area 1,-1 with range 0,-1 matches any day from 1 and any
                            // power from 0 through the last clause; area 1,7 with range 1000,5000
                            // needs days 1 to 7 and power 1000 to 5000.
                            if ((Singleton<Game>.Instance.GameStartDays >= int.Parse(area[0])
                                && Singleton<Game>.Instance.GameStartDays <= int.Parse(area[1])
                                && power >= long.Parse(powerRange[0])
                                && power <= long.Parse(powerRange[1]))
                                || (long.Parse(powerRange[1]) == -1 && power >= long.Parse(powerRange[0]) && Singleton<Game>.Instance.GameStartDays >= int.Parse(area[0]) && Singleton<Game>.Instance.GameStartDays <= int.Parse(area[1]))
                                || (int.Parse(area[1]) == -1 && power >= long.Parse(powerRange[0]) && Singleton<Game>.Instance.GameStartDays >= int.Parse(area[0]) && power <= long.Parse(powerRange[1]))
                                || (long.Parse(powerRange[1]) == -1 && int.Parse(area[1]) == -1 && power >= long.Parse(powerRange[0]) && Singleton<Game>.Instance.GameStartDays >= int.Parse(area[0])))
                            {
                                // During the start hour the entry is held back while currentMinute
                                // is below serverMinute / 60; with a config value of 600 that
                                // covers minutes 0 to 9 of that hour.
                                if (currentMinute < serverMinute / 60 && currentTime == startHour)
                                {
                                    continue;
                                }
                                int textID = 0;
                                string aname = string.Empty;
                                if (activityType == 1)
                                {
                                    aname = ExlDataMgr.GetText(2704);
                                    textID = 2704;
                                }
                                else if (activityType == 2)
                                {
                                    aname = ExlDataMgr.GetText(2701);
                                    textID = 2701;
                                }
                                else if (activityType == 3)
                                {
                                    aname = ExlDataMgr.GetText(2702);
                                    textID = 2702;
                                }

                                // Only the first EventData row whose Object equals the activity
                                // type creates the entry; later matching rows are skipped by this
                                // check.
                                if (!activitys.ContainsKey(activityType))
                                {
                                    if (activityType == 3)
                                    {
                                        if ((int)item.GetRowField(ExlField_EventData.Object) == activityType)
                                        {
                                            // The alliance activity is listed only while
                                            // AllianceState is true.
                                            if (Game.AlliancesMgr.AllianceState)
                                            {
                                                ActivityEffectData ed = new ActivityEffectData();
                                                ed.activityname = aname;
                                                // Stores the end hour in seconds, e.g. OverHour 20
                                                // gives 72000; Update subtracts GetTime(0) from it
                                                // to get the remaining time.
                                                ed.time = overHour * 3600;
                                                ed.textID = textID;
                                                ed.eventType = eventType;
                                                activitys.Add(activityType, ed);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if ((int)item.GetRowField(ExlField_EventData.Object) == activityType)
                                        {
                                            ActivityEffectData ed = new ActivityEffectData();
                                            ed.activityname = aname;
                                            ed.time = overHour * 3600;
                                            ed.textID = textID;
                                            ed.eventType = eventType;
                                            activitys.Add(activityType, ed);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    void Update()
    {
        // Ticks at most once per delayTime seconds of real time, whatever the frame rate or time
        // scale.
        if (Time.realtimeSinceStartup > nextTime)
        {
            nextTime = Time.realtimeSinceStartup + delayTime;
            if (myTime > 0)
            {
                myTime--;
                // Clamps at zero so the label and the widgets never get a negative time.
                if (myTime <= 0)
                {
                    myTime = 0;
                }
                if (TimeLab != null)
                {
                    TimeLab.InitActivityTime(13, activityName, ((int)myTime).ToSmartTimeFormatString());
                }
                // Boss and cross-server widgets read their own time from the managers; table
                // activities get myTime passed in.
                if (eventObjType == 100)
                {
                    if (CityActivity != null)
                    {
                        CityActivity.SetBossIcon();
                    }
                    if (WorldActivity != null)
                    {
                        WorldActivity.SetBossIcon();
                    }
                }
                else if (eventObjType == 102)
                {
                    if (CityActivity != null)
                    {
                        CityActivity.SetCrossServerIcon();
                    }
                    if (WorldActivity != null)
                    {
                        WorldActivity.SetCrossServerIcon();
                    }
                }
                else
                {
                    if (CityActivity != null)
                    {
                        CityActivity.SetActivityIcon(eventObjType, eventType, ((int)myTime));
                    }
                    if (WorldActivity != null)
                    {
                        WorldActivity.SetActivityIcon(eventObjType, eventType, ((int)myTime));
                    }
                }
            }
        }
        //如果没有活动，就隐藏倒计时时间 
        if (activitys != null && activitys.Count == 0)
        {
            if (TimeLab != null && TimeLab.gameObject.activeSelf)
            {
                TimeLab.gameObject.SetActive(false);
            }

        }
        //只有一个活动的情况
        else if (activitys != null && activitys.Count == 1)
        {
            // This runs every frame, so with a single activity myTime, eventType and activityName
            // are re-read from activitys on each frame instead of carried over.
            foreach (KeyValuePair<int, ActivityEffectData> item in activitys)
            {
                eventObjType = item.Key;
                if (eventObjType == 100 || eventObjType == 102)
                {
                    myTime = item.Value.time;
                    eventType = item.Value.eventType;
                    activityName = item.Value.activityname;
                }
                else
                {
                    // Table activities store their end time, so the remaining seconds come from
                    // subtracting GetTime(0).
                    myTime = item.Value.time - Game.ActivityMgr.GetTime(0);
                    eventType = item.Value.eventType;
                    activityName = item.Value.activityname;
                }
                break;
            }
            // The label is turned on only while it is hidden and a name is known; after that the
            // tick above keeps its text up to date.
            if (TimeLab != null && !TimeLab.gameObject.activeSelf && activityName != string.Empty)
            {
                TimeLab.gameObject.SetActive(true);
                TimeLab.InitActivityTime(13, activityName, ((int)myTime).ToSmartTimeFormatString());
            }
        }
        //两个及以上活动的情况
        else if (activitys != null && activitys.Count >= 2)
        {
            // The label stays hidden until a rotation step has given activityName a value.
            if (TimeLab != null && !TimeLab.gameObject.activeSelf && activityName != string.Empty)
            {
                TimeLab.gameObject.SetActive(true);
                TimeLab.InitActivityTime(13, activityName, ((int)myTime).ToSmartTimeFormatString());
            }
            // Every DelayChangeTime seconds, 20 by default, the next key of typeList is shown;
            // keys with no entry in activitys are passed over and the display does not change.
            if (Time.realtimeSinceStartup > nextChangeTime)
            {
                nextChangeTime = Time.realtimeSinceStartup + DelayChangeTime;
                if (typeList == null || typeList.Count == 0)
                {
                    return;
                }
                //循环活动
                if (index < typeList.Count)
                {
                    if (activitys.ContainsKey(typeList[index]))
                    {
                        eventObjType = typeList[index];
                        if (eventObjType == 100 || eventObjType == 102)
                        {
                            myTime = activitys[typeList[index]].time;
                            eventType = activitys[typeList[index]].eventType;
                            activityName = activitys[typeList[index]].activityname;
                        }
                        else
                        {
                            myTime = activitys[typeList[index]].time - Game.ActivityMgr.GetTime(0);
                            eventType = activitys[typeList[index]].eventType;
                            activityName = activitys[typeList[index]].activityname;
                        }

             
                    }
                    index++;
                }
                else
                {
                    index = 0;
                    if (activitys.ContainsKey(typeList[index]))
                    {
                        eventObjType = typeList[index];
                        if (eventObjType == 100 || eventObjType == 102)
                        {
                            myTime = activitys[typeList[index]].time;
                            eventType = activitys[typeList[index]].eventType;
                            activityName = activitys[typeList[index]].activityname;
                        }
                        else
                        {
                            myTime = activitys[typeList[index]].time - Game.ActivityMgr.GetTime(0);
                            eventType = activitys[typeList[index]].eventType;
                            activityName = activitys[typeList[index]].activityname;
                        }

                    }
                }
            }
        }
    }

    public void EnterEvent()
    {
        // Requests the server time and shows a loading indicator; the panel opens in OpenWindow
        // when ActivityServerTimes fires.
        Singleton<Game>.Instance.GetActivityServerTime_bw();
        LittleLoading.Open(5);
        AudioClip audioClip = GameAssetCache.LoadAudioClip("Musics/gnmusic/fsmail", false, true, true, true);
        BackSoundMgr.Instance.SoundRes.PlayOneShot(audioClip);
    }

    private void OpenWindow(long times)
    {
        // Closes the loading indicator opened by EnterEvent before opening the panel; returns
        // without further action if the panel could not be opened.
        LittleLoading.Close();
        var uibase = WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/Activity/ActivityNewUI", 0);
        if (uibase == null)
        {
            return;
        }
        ((ActivityNewUI)uibase).InitEvent();
    }
}

/*
 * Builds a swipeable carousel of activity cards: world bosses, activity types 1 to 3 and a
 * cross-server rank entry, with a row of indicator dots. Each card is a pooled "block" and a
 * pooled "item" that share one 1-based index taken from ActivityItemCount. InitEvent hides every
 * pooled object, then rebuilds all cards in a fixed order, bosses first. Update moves to the next
 * card every CountDownAllTime seconds through MoveNest, which pauses the timer. The centering
 * callback SetCenterPoint restarts the timer and lights the matching dot. Server events are
 * subscribed only while the panel is enabled, and every enable after a disable also rebuilds.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActivityNewUI : ComponentBase
{
    public CommonUITitleSmall uiTitle;
    public UIGrid ItemParent;
    public UIGrid BlockParent;

    //指示标
    public UIGrid PointParent;
    public UICenterOnChild CenterOnChild;

    public UILabel CeterLabel;//当前节点数据

    private GameObject ItemChild;
    private GameObject BlockChild;
    private GameObject PointChild;

    /// <summary>
    /// Pooled item cards under ItemParent. An inactive entry is reused before a new one is made, so
    /// Count is never less than ActivityItemCount.
    /// </summary>
    List<ActivityBlock> ActivityItemList = new List<ActivityBlock>();
    List<ActivityBlock> ActivityBlockList= new List<ActivityBlock>();
    List<GameObject> Points = new List<GameObject>();

    /// <summary>
    /// Number of cards built by the current InitEvent. It is also the highest valid ItemIndex,
    /// since indices start at 1.
    /// </summary>
    int ActivityItemCount = 0;
    bool StartCountDown = false;
    /// <summary>
    /// Seconds left before the next automatic move. It restarts at CountDownAllTime, which is 5.
    /// </summary>
    float CountDown = 0;
    float CountDownAllTime = 5f;
    int CurrentIndex;

    bool InitEventWhenActivity = false;//如果切换到ACTIVITY页面

    #region 初始化
    /// <summary>
    /// The auto-scroll timer already runs from Awake, before any card exists.
    /// </summary>
    void Awake()
    {

        StartCountDown = true;
        CountDown = CountDownAllTime;

        ItemChild = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Activity/ActivityLineItem");
        BlockChild = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Activity/ActivityBlock");
        PointChild = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Pay/Pay_change");

        uiTitle.Init(ExlDataMgr.GetText(2700), ExlField_StrategyId.GetUIToStrategyId("ActivityUI"), true);
    }

    /// <summary>
    /// The first enable does not rebuild, because InitEventWhenActivity is still false. Later
    /// enables rebuild, since events were missed while the panel was disabled.
    /// </summary>
    void OnEnable()
    {
        if (InitEventWhenActivity)
        {
            InitEvent();
        }

        Game.Instance.S2CAllWorldBossActivityEve += InitEvent;
        Game.Instance.S2CUpdateWorldBossActivityEve += UpdateWorldBossInfo;
        Game.Instance.OnActivityRefreshEvt += InitEvent;
        CenterOnChild.onCenter += SetCenterPoint;
    }

    void OnDisable()
    {
        //如果活动标签还在打开状态，，，那应该执行了刷新
        InitEventWhenActivity = true;

        Game.Instance.S2CAllWorldBossActivityEve -= InitEvent;
        Game.Instance.S2CUpdateWorldBossActivityEve -= UpdateWorldBossInfo;
        Game.Instance.OnActivityRefreshEvt -= InitEvent;
        CenterOnChild.onCenter -= SetCenterPoint;
    }
    #endregion

    #region 定时

    /// <summary>
    /// Counts down only while StartCountDown is true. Once the value goes below zero, it resets to
    /// 5 and moves the carousel on.
    /// </summary>
    void Update()
    {
        if (StartCountDown)
        {
            if (CountDown < 0)
            {
                CountDown = CountDownAllTime;
                MoveNest();
            }
            else
            {
                CountDown -= RealTime.deltaTime;
            }
        }
    }
    #endregion

    #region 移动笼子

    /// <summary>
    /// Stops the timer first, and only SetCenterPoint turns it back on. Example: with 4 cards and
    /// card 4 centered, the index becomes 5 and wraps to 1, so the carousel centers on the first
    /// card.
    /// </summary>
    void MoveNest()
    {
        StartCountDown = false;
        var centeredObject = CenterOnChild.centeredObject;
        if (centeredObject == null)
            return;
        CurrentIndex = centeredObject.GetComponent<ActivityBlock>().ItemIndex;
        CurrentIndex++;
        if (CurrentIndex > ActivityItemCount)
            CurrentIndex = 1;
        for (int i = 0; i < ActivityItemCount; i++)
        {
            if (ActivityItemList[i].ItemIndex == CurrentIndex)
            {
                CenterOnChild.CenterOn(ActivityItemList[i].transform);
                return;
            }
        }
    }

    /// <summary>
    /// The boss data itself is ignored. Any boss update rebuilds the whole carousel.
    /// </summary>
    void UpdateWorldBossInfo(net_pb.PBWorldBoss info)
    {
        InitEvent();
    }
    #endregion

    #region 初始化活动 这个是最重要的方法
    /// <summary>
    /// Hidden pooled objects are renamed and deactivated, so AddItem and AddBlock hand them out
    /// again in order. Bosses are added before activities, so boss cards get the lowest indices.
    /// </summary>
    public void InitEvent()
    {
        ActivityItemCount = 0;
        for (int i = 0; i < ActivityItemList.Count; i++)
        {
            ActivityItemList[i].gameObject.name = "9999";
            ActivityItemList[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < ActivityBlockList.Count; i++)
        {
            ActivityBlockList[i].gameObject.name = "9999";
            ActivityBlockList[i].gameObject.SetActive(false);
        }
        InitWorldBoss();
        InitActivity();
        BlockParent.Reposition();
        Refresh();
        // Refresh runs once now and once more after 0.02 seconds, after the grid has been
        // repositioned.
        Invoke("Refresh", 0.02f);
    }
    #endregion

    #region 刷新

    /// <summary>
    /// Turning the grid off and on again makes Unity call OnDisable and then OnEnable on the grid
    /// and its active children.
    /// </summary>
    void Refresh()
    {
        BlockParent.gameObject.SetActive(false);
        BlockParent.gameObject.SetActive(true);
    }

    #endregion

    //
    //  世界BOSS
    //

    #region 世界BOSS相关
    
    //默认就是未开始状态
    void InitWorldBoss()
    {
        // Hour, minute and second are combined into fractional hours, so 14:30:00 gives 14.5.
        int _hour = Game.ActivityMgr.GetTime(1);
        int _min = Game.ActivityMgr.GetTime(2);
        int _sec = Game.ActivityMgr.GetTime(3);
        float time = _hour + _min / 60f + _sec / 3600f;

        int bossindex = 0;
        for (int i = 0; i <= ExlDataMgr.WorldBoss.GetRowCount(); i++)
        {
            var nextLine = ExlDataMgr.WorldBoss.GetRowByIndex(i);
            if (nextLine != null)
            {
                int showtime = (int)nextLine.GetRowField(ExlField_WorldBoss.ShowTime);
                int starttime = (int)nextLine.GetRowField(ExlField_WorldBoss.StartTime);
                int endtime = (int)nextLine.GetRowField(ExlField_WorldBoss.EndTime);
                int addtime = (int)nextLine.GetRowField(ExlField_WorldBoss.AddTime);
                // When showtime is not after starttime, the boss shows during [showtime,
                // starttime). Example: show 12 and start 14 means 13.5 shows and 14 does not.
                // Otherwise the window crosses midnight. With show 22 and start 2, both 23 and 1
                // show.
                if (showtime <= starttime)
                {
                    //同一天
                    if (time >= showtime && time < starttime)
                    {
                        bossindex ++;
                        AddBoss(nextLine, BossState.UnStart, starttime, endtime, addtime, time,bossindex);
                    }
                }
                else
                {
                    //中间跨天了，，，，，，
                    if (time > showtime)
                    {
                        bossindex ++;
                        AddBoss(nextLine, BossState.UnStart, starttime, endtime, addtime, time,bossindex);
                    }
                    else if (time < starttime)
                    {
                        bossindex ++;
                        AddBoss(nextLine, BossState.UnStart, starttime, endtime, addtime, time,bossindex);
                    }
                }
            }
        }

        // Bosses reported by the server are added after the table-based ones, with the server
        // state. Ids missing from the table are skipped. bossindex keeps counting across both
        // loops.
        for (int i = 0; i < Game.WorldBossMgr.WorldBossActivityList.Count; i++)
        {
            ExlRow line = ExlDataMgr.WorldBoss.GetRowById(Game.WorldBossMgr.WorldBossActivityList[i].gdId);
            if (line != null)
            {
                int showtime = (int)line.GetRowField(ExlField_WorldBoss.ShowTime);
                int starttime = (int)line.GetRowField(ExlField_WorldBoss.StartTime);
                int endtime = (int)line.GetRowField(ExlField_WorldBoss.EndTime);
                int addtime = (int)line.GetRowField(ExlField_WorldBoss.AddTime);
                bossindex ++;
                AddBoss(line, (BossState)Game.WorldBossMgr.WorldBossActivityList[i].state, starttime, endtime, addtime, time,bossindex);
            }
        }
    }

    /// <summary>
    /// AddItem raises ActivityItemCount before either Init call, so the block and the item both get
    /// the new card's index.
    /// </summary>
    void AddBoss(ExlRow line, BossState state, int starttime, int endtime, float addtime, float thistime, int index)
    {
        var block = AddBlock();
        var item = AddItem();
        block.InitBossItem(line, state, starttime, endtime, addtime, thistime, index, ActivityItemCount);
        item.InitBossItem(line, state, starttime, endtime, addtime, thistime, index, ActivityItemCount);
    }
    #endregion
 

    //
    //  随机活动
    //

    #region 初始化活动
    /// <summary>
    /// 初始化活动
    /// </summary>
    void InitActivity()
    {

        // Cards are added in order: types 1, 2 and 3, then the rank entry. The dots are added
        // last, once the final count is known.
        AddActivity(1);
        AddActivity(2);
        AddActivity(3);
        InitCrossItem();
        AddPoints();
    }
    #endregion

    #region 添加一个活动
    /// <summary>
    /// 增加一个活动
    /// </summary>
    void AddActivity(int Activitytype)
    {
        // missintime is read as seconds. It is split into minutes for the "just started" check and
        // added to start seconds for the countdown target.
        int _hour = Game.ActivityMgr.GetTime(1);
        int _min = Game.ActivityMgr.GetTime(2);
        int missintime = int.Parse(ExlField_GameConfig.GetArg1(39).ToString());

        ExlRow nextLine = null;

        for (int i = 0; i <= ExlDataMgr.Event.GetRowCount(); i++)
        {
            var line = ExlDataMgr.Event.GetRowByIndex(i);

            if (line != null)
            {
                int type = (int)line.GetRowField(ExlField_Event.Object);
                if (type == Activitytype) //只取刚开始的或者正在进行的
                {
                    int starttime = (int)line.GetRowField(ExlField_Event.StartHour);
                    int overTime = (int)line.GetRowField(ExlField_Event.OverHour);

                    // This keeps the future row with the earliest start hour.
                    if (_hour < starttime && (nextLine == null || starttime < (int)nextLine.GetRowField(ExlField_Event.StartHour)))
                    {
                        nextLine = line;
                    }

                    // The first row whose hour window [start, over) holds the current hour is
                    // shown, and the method returns. Example: start 10, over 12 and missintime
                    // 600. At 10:05 the card is not started and the target is 36600. At 10:20 it
                    // is started and the target is 43200.
                    if (_hour >= starttime && _hour < overTime)
                    {
                        int activityType = (int)line.GetRowField(ExlField_Event.EventType);
                        //如果是刚刚开始
                        if (_min < (missintime / 60) && _hour == starttime)
                        {
                            ShowActivity(type, line, false, starttime * 60 * 60 + missintime, activityType);
                        }
                        //正在进行
                        else
                        {
                            ShowActivity(type, line, true, overTime * 60 * 60, activityType);
                        }

                        return;
                    }                                               
                }
            }
        }
        // When no row for this type starts later today, the row whose start hour is 0 is used. The
        // last such row in the table wins.
        if (nextLine == null)
        {
            //代表已经没了，，连循环都不会开始，，所以
            for (int i = 0; i <= ExlDataMgr.Event.GetRowCount(); i++)
            {
                var line = ExlDataMgr.Event.GetRowByIndex(i);

                if (line != null)
                {
                    int type = (int)line.GetRowField(ExlField_Event.Object);
                    if (type == Activitytype)
                    {
                        int starttime = (int)line.GetRowField(ExlField_Event.StartHour);
                        int overTime = (int)line.GetRowField(ExlField_Event.OverHour);
                        if (starttime == 0)
                        {                           
                            nextLine = line;
                        }
                    }
                }
            }
        }
        // An upcoming row is shown as not started, with its target set to start hour × 3600 +
        // missintime. If no row is found, this type gets no card.
        if (nextLine != null)
        {
            ShowActivity(Activitytype, nextLine, false, (int)nextLine.GetRowField(ExlField_Event.StartHour) * 60 * 60 + missintime, (int)nextLine.GetRowField(ExlField_Event.EventType));
        }
    }

    /// <summary>
    /// Blocks and items are paired the same way as in AddBoss, sharing the index raised by AddItem.
    /// </summary>
    void ShowActivity(int type, ExlRow line, bool started, int endtime, int eventType)
    {
        var block = AddBlock();
        var item = AddItem();
        block.InitActivity(type, line, started, endtime, eventType, ActivityItemCount);
        item.InitActivity(type, line, started, endtime, eventType, ActivityItemCount);
    }
    #endregion

    #region 增加一个Item
    /// <summary>
    /// 增加一个Item
    /// </summary>
    ActivityBlock AddItem()
    {
        // The count goes up on every call, whether the item is reused or new, so each call adds
        // exactly one card.
        ActivityItemCount++;

        for (int i = 0; i < ActivityItemList.Count; i++)
        {
            if (ActivityItemList[i].gameObject.activeSelf == false)
            {
                ActivityItemList[i].gameObject.SetActive(true);
                return ActivityItemList[i];
            }
        }

        var GetObj = NGUITools.AddChild(ItemParent.gameObject, ItemChild);

        var block = GetObj.GetComponent<ActivityBlock>();
        ActivityItemList.Add(block);
        return block;
    }
    #endregion

    #region 增加一个活动排行榜入入口
    /// <summary>
    /// A single rank-entry card is placed after all activity cards.
    /// </summary>
    void InitCrossItem()
    {
        var block = AddBlock();
        var item = AddItem();
        block.InitCrossItem(ActivityItemCount);
        item.InitCrossItem(ActivityItemCount);
    }
    #endregion

    #region 添加一个Block
    /// <summary>
    /// 增加一个Block
    /// </summary>
    /// <returns></returns>
    ActivityBlock AddBlock()
    {
        // Works like AddItem's reuse but does not change ActivityItemCount. Each block depends on
        // its paired AddItem call for its index.
        for (int i = 0; i < ActivityBlockList.Count; i++)
        {
            if (ActivityBlockList[i].gameObject.activeSelf == false)
            {
                ActivityBlockList[i].gameObject.SetActive(true);
                return ActivityBlockList[i];
            }
        }

        var GetObj = NGUITools.AddChild(BlockParent.gameObject, BlockChild);

        var block = GetObj.GetComponent<ActivityBlock>();
        ActivityBlockList.Add(block);
        return block;
    }
    #endregion

    #region 初始化指示标
    /// <summary>
    /// 初始化指示标
    /// </summary>
    void AddPoints()
    {
        if (Points.Count < ActivityItemCount)
        {
            //由于代码选用流程不稳定，有时候会整体刷新，导致出错，所以大幅度修改逻辑，，没问题
        }

        // Only missing dots are created, and dots are never removed. Example: 3 dots and 5 cards
        // adds 2. SetCenterPoint hides any extra dots.
        int InterVal = ActivityItemCount - Points.Count;
        if (InterVal > 0)
        {
            for (int i = 0; i < InterVal; i++)
            {
                GameObject Child = NGUITools.AddChild(PointParent.gameObject, PointChild);
                Points.Add(Child);
            }
        }
    }

    #endregion

    #region 设置某个点为亮点
    /// <summary>
    /// ItemIndex starts at 1, so dot ItemIndex − 1 is lit. Example: centered index 2 turns dot 1
    /// blue and the others grey. The title label follows the centered card. Dots past
    /// ActivityItemCount are hidden, and the auto-scroll timer starts again.
    /// </summary>
    void SetCenterPoint(GameObject CenterObj)
    {
        if (CenterObj == null)
        {
            return;
        }

        var nowActivity = CenterObj.GetComponent<ActivityBlock>();
        CurrentIndex = nowActivity.ItemIndex;
        int NowIndex = CurrentIndex - 1;
        for (int i = 0; i < ActivityItemCount; i++)
        {
            if (Points.Count > i)
            {
                if (!Points[i].activeSelf)
                {
                    Points[i].SetActive(true);
                }

                if (i == NowIndex)
                {
                    CeterLabel.text = nowActivity.GetActivityTitle();
                    Points[i].GetComponent<UITexture>().mainTexture = GameAssetCache.LoadTexture("Textures/Pay/TY-qiehuanxiaodian-lan");
                }
                else
                {
                    Points[i].GetComponent<UITexture>().mainTexture = GameAssetCache.LoadTexture("Textures/Pay/TY-qiehuanxiaodian-hui");
                }
            }
        }
        for (int i = ActivityItemCount; i < Points.Count; i++)
        {
            if (Points[i].activeSelf)
            {
                Points[i].SetActive(false);
            }
        }

        StartCountDown = true;
    }
    #endregion
}

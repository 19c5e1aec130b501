/*
 * Fills a scrollable table with activity history rows and reuses pooled ActivityHistroyItem
 * objects. InitHistroyDetail shows event records it is handed, each as a title row followed by its
 * ranking rows. The cross-server path is request driven: InitCrossServerHistroy sends a record
 * request, and GetCrossServerHistroy builds one title row per record and passes this component to
 * each row. ToGetHistroy requests the top ranking for one start time in Zone, and ShowRank adds
 * the returned rows. Zone and Titlename carry state between these calls, and the table and scroll
 * view are repositioned after each batch.
 */
using System.Collections.Generic;
using UnityEngine;
using net_pb;

public class ActivityHistroyDetai : ComponentBase
{
    public UILabel title;
    private UnityEngine.GameObject histroyItem;

    /// <summary>
    /// Pool of every item created; items are freed by deactivating them and are never removed.
    /// </summary>
    private List<ActivityHistroyItem> totalList = new List<ActivityHistroyItem>();
    public GameObject RanktableOb;
    private int curEventObjType;
    //活动历史item的索引
    private int index;
    /// <summary>
    /// Zone given to InitCrossServerHistroy, reused by ToGetHistroy.
    /// </summary>
    private int Zone;
    private string currentStartTime = string.Empty;
    private string Titlename = string.Empty;

    void Awake()
    {
        // Item prefab loaded once; GetFreeList instantiates copies of it under RanktableOb.
        histroyItem = (UnityEngine.GameObject)GameAssetCache.LoadPrefab("Prefabs/Activity/ActivityHistroyItem", false, true, true);
    }

    void OnEnable()
    {
        Singleton<Game>.Instance.OnS2CCrossServerRankRecordEve += GetCrossServerHistroy;
        //活动历史排行榜数据
        Singleton<Game>.Instance.OnS2CCrossServerRankDetailEve += ShowRank;
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.OnS2CCrossServerRankRecordEve -= GetCrossServerHistroy;
        Singleton<Game>.Instance.OnS2CCrossServerRankDetailEve -= ShowRank;
    }
    /// <summary>
    /// 初始化详情界面
    /// </summary>
    public void InitHistroyDetail(int eventType, S2CEventRecords info)
    {
        curEventObjType = eventType;
        index = 0;
        //重置所有活动历史item
        for (int i = 0; i < RanktableOb.transform.childCount; i++)
        {
            RanktableOb.transform.GetChild(i).gameObject.SetActive(false);
        }
        // Each record adds a title row, then ShowHistroy adds its ranking rows; index keeps
        // counting across records so row names stay distinct.
        for (int i = 0; i < info.record.Count; i++)
        {
            ActivityHistroyItem hit = GetFreeList();
            hit.gameObject.name = "histroy" + index;
            ExlRow typeList = ExlField_EventInfo.GetEventInfoLine(info.record[i].activity_type, info.record[i].event_type);
            GameDebug.Log("info.record[i].activity_type," + info.record[i].activity_type + ",  info.record[i].event_type" + info.record[i].event_type, "MyDebug=");
            string type = string.Empty;
            // Without a matching EventInfo row the title text stays empty.
            if (typeList !=null)
            {
                type = ExlDataMgr.GetTranslation(typeList.GetRowField(ExlField_EventInfo.Name).ToString());
            }
            hit.InitHistroyTitle(type, info.record[i].event_time);
            index++;
            ShowHistroy(info.record[i]);
        }
        RanktableOb.GetComponent<UITable>().Reposition();
        RanktableOb.transform.parent.GetComponent<UIScrollView>().RepositionLate();
    }

    public void InitCrossServerHistroy(int zone)
    {
        //直接请求
        Zone = zone;
        // Zone is stored first, so a later ToGetHistroy uses it even when this check stops the
        // request and no loading indicator is shown.
        if(!ExlField_MeleeWorldNum.StartCrossServer(Singleton<Game>.Instance.ClientRoleInfo.serverId))
        {
            return;
        }
        GameSendMsg.C2SUniverseRankRecord(zone);
        LittleLoading.Open(3);
    }

    /// <summary>
    /// 获取详情数据
    /// </summary>
    private void GetCrossServerHistroy(S2CUniverseWarRankingRecords info)
    {
        LittleLoading.Close();
        index = 0;
        //重置所有活动历史item
        for (int i = 0; i < RanktableOb.transform.childCount; i++)
        {
            RanktableOb.transform.GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < info.records.Count; i++)
        {
            ActivityHistroyItem hit = GetFreeList();
            hit.gameObject.name = (1000+i).ToString();
            int type = info.records[i].gdId;
            string title = ExlDataMgr.GetText(2000421);
            // Only the first record passes true as the last argument.
            if(i == 0)
            {
                hit.InitCrossServerTitle(this, title, info.records[i].beginTime, info.records[i].endTime, true);
            }
            else
            {
                hit.InitCrossServerTitle(this, title, info.records[i].beginTime, info.records[i].endTime, false);
            }
            index++;
        }
        RanktableOb.GetComponent<UITable>().Reposition();
        RanktableOb.transform.parent.GetComponent<UIScrollView>().RepositionLate();
    }

    public void ToGetHistroy(string starttime, string titlename)
    {
        currentStartTime = starttime;
        Titlename = titlename;
        // Keeps the start time and title name; the title name prefixes the names of the rows
        // ShowRank creates.
        LittleLoading.Open(3);
        GameSendMsg.C2SUniverseRankTop(Zone, starttime);
    }

    private void ShowRank(S2CUniverseWarRankingTop info)
    {
        LittleLoading.Close();
        // Rows are added on top of those already shown, and earlier rows are not hidden first.
        for (int i = 0; i < info.ranking.Count; i++)
        {
            //这是特殊处理，10个之前的是正常服务器的上榜玩家
            //这样后端能直接把个人的上榜放到最后，客户端不用处理位置了
            if (i < 10 && info.ranking[i].value >= 0)
            {
                // Only entries among the first ten with a non-negative value become rows, ranked i
                // + 1; entries from index 10 on are ignored.
                ActivityHistroyItem hit = GetFreeList();
                hit.gameObject.name = Titlename + i;
                hit.InitHistroyItem(i + 1, info.ranking[i], 4, false);
            }
        }
        RanktableOb.GetComponent<UITable>().Reposition();
    }

    /// <summary>
    /// 展示历史
    /// </summary>
    private void ShowHistroy(S2CEventRecord info)
    {
        // Ranks restart at 1 for each record; cases 1 to 3 add the same rows, and type 4 or any
        // other type adds none.
        int currentRank = 1;
        switch (curEventObjType)
        {
            case 1:
                foreach (var item in info.ranking)
                {
                    ActivityHistroyItem hit = GetFreeList();
                    hit.gameObject.name = "histroy" + index;
                    hit.InitHistroyItem(currentRank, item, curEventObjType, false);
                    index++;
                    currentRank++;
                }
                break;
            case 2:
                foreach (var item in info.ranking)
                {
                    ActivityHistroyItem hit = GetFreeList();
                    hit.gameObject.name = "histroy" + index;
                    hit.InitHistroyItem(currentRank, item, curEventObjType, false);
                    index++;
                    currentRank++;
                }
                break;
            case 3:
                foreach (var item in info.ranking)
                {
                    ActivityHistroyItem hit = GetFreeList();
                    hit.gameObject.name = "histroy" + index;
                    hit.InitHistroyItem(currentRank, item, curEventObjType, false);
                    index++;
                    currentRank++;
                }
                break;
            case 4:

                break;
        }
    }

    /// <summary>
    /// Returns the first inactive pooled item after activating it, or instantiates a new one under
    /// RanktableOb and adds it to the pool, which is also what happens while the pool is empty.
    /// </summary>
    private ActivityHistroyItem GetFreeList()
    {
        for (int i = 0; i < totalList.Count; i++)
        {
            if (totalList[i] != null && !totalList[i].gameObject.activeSelf)
            {
                totalList[i].gameObject.SetActive(true);
                return totalList[i];
            }
        }
        GameObject temp = NGUITools.AddChild(RanktableOb, histroyItem);
        ActivityHistroyItem hit = temp.GetComponent<ActivityHistroyItem>();
        totalList.Add(hit);
        return hit;
    }
}

/*
 * Builds the wanted-pirate panel. From the base level it sizes the layout, sets up pooled
 * PirateFindItem slots, and turns each slot's pirate into a FindPirateInfo entry. An entry reuses
 * an earlier found map position while that position is still valid. It then starts
 * Game.PirateMgr's search and passes the resulting units back to the slots. While enabled, the
 * panel is rebuilt on every wanted-pirate update event, and Update hides models that have scrolled
 * out of view.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
//通缉海盗
public class PirateFindUI : ComponentBase
{
    public UIWidget Height;//这高度需要和out图对应
    public UILabel Tips;

    public UIScrollView SV;
    public UIGrid grid;

    public GameObject OneUI;
    public GameObject MoreUI;
    public GameObject[] Back;

    GameObject PirateFindItemPrefab;
    GameObject PirateFindEditUIPrefab;

    /// <summary>
    /// Number of unlocked slots for the current base level; InitPirateUnit builds search entries
    /// only for these.
    /// </summary>
    int Findcount = 0;
    List<PirateFindItem> PirateFindItemList = new List<PirateFindItem>();
    /// <summary>
    /// Grid origins for layouts of at most two slots and of more, chosen in SetHight.
    /// </summary>
    Vector3 LowPosition = new Vector3(-125, 10, 0);
    Vector3 HighPosition = new Vector3(-125, 150, 0);
    Vector3 EditPosition = new Vector3(0, 0, -400);

    /// <summary>
    /// Last seen scroll view position; Update rechecks model visibility only when it changes.
    /// </summary>
    Vector3 oldPosition = new Vector3(0, 0, 0);

    /// <summary>
    /// Scrolling stays off until a fifth slot is built; the prefabs load once and are kept across
    /// enables, and all background rows start hidden.
    /// </summary>
    public void InitAwake()
    {
        SV.enabled = false;
        if (PirateFindItemPrefab == null)
        {
            PirateFindItemPrefab = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Pirate/PirateFindItem");
        }
        if (PirateFindEditUIPrefab == null)
        {
            PirateFindEditUIPrefab = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Pirate/PirateFindEditUI");
        }

        for (int i = 0; i < Back.Length; i++)
        {
            Back[i].SetActive(false);
        }

    }

    public void OnEnable()
    {
        InitAwake();
        // OnDisable removes the same handler, since C# delegates compare by target and method.
        Singleton<Game>.Instance.WantedPirateUpdateEve += new Game.OnWantedPirateUpdate(InitPirateFindUI);
    }
    public void OnDisable()
    {
        Singleton<Game>.Instance.WantedPirateUpdateEve -= new Game.OnWantedPirateUpdate(InitPirateFindUI);
    }
    public void InitPirateFindUI()
    {

        SetHight();

        //条件验证CV工厂基地等级
        int CVBaseLv = Game.CityMgr.BuildLevel(BuildingType.CVBase);
        try
        {
            // The tip follows the same base-level threshold PirateFindItem uses to choose fixed or
            // random pirates; a parse failure leaves the previous tip.
            if (CVBaseLv < int.Parse(ExlField_GameConfig.GetArg1((int)GameConfigType.PirateWanted)))//CV工厂底座等级
            {
                Tips.text = ExlDataMgr.GetText(2000224);//通缉海盗固定海盗
            }
            else
            {
                Tips.text = ExlDataMgr.GetText(2000225);//通缉海盗随机海盗
            }
        }
        catch (Exception e)
        {
            PostErrer("GameConfigType.PirateWanted 75," + e.Message);
        }

        // Every pooled item is hidden first, so Getitem hands them back in list order and
        // PirateFindItemList[i] stays the item for slot i.
        for (int i = 0; i < PirateFindItemList.Count; i++)
        {
            PirateFindItemList[i].gameObject.SetActive(false);
        }
        int Level = Game.CityMgr.BuildLevel(BuildingType.CVBase);
        Findcount = ExlField_GameConfig.GetWantedPirateCount(Level);

        // Example: Findcount 3 gives four slots, 0 to 2 unlocked and slot 3 locked because i ==
        // Findcount; Findcount 5 gives five unlocked slots and no lock.
        int NumCount = Findcount;
        //小于5时有一个加锁的格子
        if (Findcount != 5) NumCount++;

        // Backgrounds are shown one per pair of slots (i / 2), and Back[3] only in the layout of
        // one or two slots.
        if (NumCount > 2)
        {
            Back[3].SetActive(false);
        }
        else
        {
            Back[3].SetActive(true);
        }
        for (int i = 0; i < NumCount; i++)
        {
            PirateFindItem newitem = Getitem();
            if (i != 0)
                newitem.name = "PPirateFindItem" + i;
            newitem.InitPirateFindItem(this, i, i == Findcount);
            if (NumCount > 2)
            {
                Back[i / 2].SetActive(true);
            }

            if (i == 4)
            {
                SV.enabled = true;
            }
        }
        // Lays out the active items before InitPirateUnit reads them by position.
        grid.Reposition();

        //设置出数据
        InitPirateUnit();
    }
    /// <summary>
    /// Repeats the slot-count rule of InitPirateFindUI. The larger layout sets the widget height to
    /// 560, matching the visibility window in PirateFindItem.SetParent.
    /// </summary>
    private void SetHight()
    {
        int Level = Game.CityMgr.BuildLevel(BuildingType.CVBase);
        int Num = ExlField_GameConfig.GetWantedPirateCount(Level);
        if (Num != 5)
        {
            Num++;
        }
        if (Num <= 2)
        {
            OneUI.SetActive(true);
            MoreUI.SetActive(false);
            grid.transform.localPosition = LowPosition;
        }
        else
        {
            grid.transform.localPosition = HighPosition;
            Height.height = 560;
            OneUI.SetActive(false);
            MoreUI.SetActive(true);
        }

    }
    void InitPirateUnit()
    {
        // FindOver closes this spinner at the end of the same call.
        LittleLoading.Open(3);//转圈  3秒 
        List<FindPirateInfo> findinfo = new List<FindPirateInfo>();
        for (int i = 0; i < Findcount; i++)
        {
            FindPirateInfo findpirateinfo = new FindPirateInfo();
            findpirateinfo.unit = new WorldUnit();
            findpirateinfo.PirateFindId = PirateFindItemList[i].PirateFindId;
            findpirateinfo.Index = PirateFindItemList[i].Index;
            findpirateinfo.FindPirateLevel = PirateFindItemList[i].FindPirateLevel;
            findpirateinfo.num = PirateFindItemList[i].num;
            findpirateinfo.count = PirateFindItemList[i].count;
            findpirateinfo.OldCount = PirateFindItemList[i].count;
            findpirateinfo.Geted = false;
            for (int j = 0; j < Game.PirateMgr.info.Count; j++)
            {
                //条件必须相等才进行判定
                if ((Game.PirateMgr.info[j].Index == PirateFindItemList[i].Index) && (Game.PirateMgr.info[j].PirateFindId == findpirateinfo.PirateFindId) && (Game.PirateMgr.info[j].FindPirateLevel == findpirateinfo.FindPirateLevel) && (Game.PirateMgr.info[j].num == findpirateinfo.num) && (Game.PirateMgr.info[j].OldCount == findpirateinfo.OldCount))
                {
                    // A matching earlier entry marked Geted is reused if its unit still passes
                    // JudgeOk, giving count 0 and Geted true. Otherwise every later Geted entry
                    // with the same id, level and num is marked not Geted.
                    if (Game.PirateMgr.info[j].Geted)
                    {
                        if (JudgeOk(Game.PirateMgr.info[j].unit, findpirateinfo.num, findpirateinfo.FindPirateLevel))//用之前的点
                        {
                            findpirateinfo.unit = Game.PirateMgr.info[j].unit;
                            findpirateinfo.count = 0;
                            findpirateinfo.Geted = true;
                            break;
                        }
                        else//用之后的点
                        {
                            for (int k = j + 1; k < Game.PirateMgr.info.Count; k++)
                            {
                                if (Game.PirateMgr.info[j].PirateFindId == Game.PirateMgr.info[k].PirateFindId && Game.PirateMgr.info[j].FindPirateLevel == Game.PirateMgr.info[k].FindPirateLevel && Game.PirateMgr.info[j].num == Game.PirateMgr.info[k].num && Game.PirateMgr.info[k].Geted)
                                {
                                    Game.PirateMgr.info[k].Geted = false;
                                }
                            }
                        }
                    }
                }
            }
            findinfo.Add(findpirateinfo);
        }
        // The distance is reset and the search is started and targeted. FindOver then reads
        // Game.PirateMgr.info and matches it to items by Index.
        Game.PirateMgr.FindPirateDis = 0;
        Game.PirateMgr.StartFindPirate(findinfo);
        Game.PirateMgr.FindPirateTarget();
        FindOver();
    }
    /// <summary>
    /// Checks the cached record, then the PlayerPrefs JSON, both keyed by "Pirate" followed by x
    /// and y. A record counts only if its stronghold level, day, level and num all match. A cached
    /// record that exists but does not match still falls through to PlayerPrefs.
    /// </summary>
    bool JudgeOk(WorldUnit unit, int num, int lv)
    {
        if (Game.PirateMgr.GetADictionary("Pirate" + unit.x + unit.y) != null)
        {
            int Level = Game.PirateMgr.GetADictionary("Pirate" + unit.x + unit.y).Level;
            int Num = Game.PirateMgr.GetADictionary("Pirate" + unit.x + unit.y).num;
            int StrongholdLevel = Game.PirateMgr.GetADictionary("Pirate" + unit.x + unit.y).StrongholdLevel;
            int DayTime = Game.PirateMgr.GetADictionary("Pirate" + unit.x + unit.y).DayTime;
            if (StrongholdLevel == Game.PirateMgr.StrongHoldLevelForPirate && DayTime == Game.PirateMgr.GetDay() && Level == lv && Num == num)
            {
                return JudgeOk(unit);
            }
        }
        string AStr = PlayerPrefs.GetString("Pirate" + unit.x + unit.y);
        if (!string.IsNullOrEmpty(AStr))
        {
            Hashtable Tab = (Hashtable)NGUIJson.jsonDecode(AStr);
            int Level = int.Parse(Tab["level"].ToString());
            int Num = int.Parse(Tab["num"].ToString());
            int StrongholdLevel = int.Parse(Tab["StrongholdLevel"].ToString());
            int DayTime = int.Parse(Tab["DayTime"].ToString());


            if (StrongholdLevel == Game.PirateMgr.StrongHoldLevelForPirate && DayTime == Game.PirateMgr.GetDay() && Level == lv && Num == num)
            {
                return JudgeOk(unit);
            }
        }
        return false;
    }
    /// <summary>
    /// Returns false only for land data of type 11 with a countdown above zero; land data that is
    /// not loaded counts as usable.
    /// </summary>
    bool JudgeOk(WorldUnit unit)
    {
        WorldLandData Landdata = World.Instance.GetWorldLandData(unit.x, unit.y, false);
        if (Landdata != null)
        {
            if (Landdata.Data != null)
            {
                if (Landdata.Data.landType == 11)
                {
                    int CDTime = Game.PirateMgr.GetCountDown(unit.x, unit.y);
                    if (CDTime > 0)
                    {
                        return false;
                    }
                }
            }
        }
        return true;
    }
    /// <summary>
    /// Each item whose Index matches an info entry gets that entry's unit; an exception in one item
    /// is reported and the loop carries on.
    /// </summary>
    void FindOver()
    {
        LittleLoading.Close();//转圈
        for (int i = 0; i < Game.PirateMgr.info.Count; i++)
        {
            for (int j = 0; j < PirateFindItemList.Count; j++)
            {
                if (PirateFindItemList[j].Index == Game.PirateMgr.info[i].Index)
                {
                    try
                    {
                        PirateFindItemList[j].RefreshUnit(Game.PirateMgr.info[i].unit);
                    }
                    catch (Exception e)
                    {
                        PostErrer("Game.PirateMgr.info[i].unit,229" + e.Message);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reactivates the first inactive item, or instantiates a new one under the grid and adds it to
    /// the pool.
    /// </summary>
    PirateFindItem Getitem()
    {
        for (int i = 0; i < PirateFindItemList.Count; i++)
        {
            if (!PirateFindItemList[i].gameObject.activeSelf)
            {
                PirateFindItemList[i].gameObject.SetActive(true);
                return PirateFindItemList[i];
            }
        }
        GameObject NewItem = NGUITools.AddChild(grid.gameObject, PirateFindItemPrefab);
        PirateFindItem newitem = NewItem.GetComponent<PirateFindItem>();
        PirateFindItemList.Add(newitem);
        return newitem;
    }

    /// <summary>
    /// Level and rank come from the id as in PirateFindItem, with the rank counted from 1: id 45
    /// passes slot i + 1, rank 3 and level 3.
    /// </summary>
    public void AddPirateFindEditUI(int i)
    {

        GameObject NewItem = NGUITools.AddChild(this.gameObject, PirateFindEditUIPrefab);
        NewItem.transform.localPosition = EditPosition;
        PirateFindEditUI pfeui = NewItem.GetComponent<PirateFindEditUI>();
        int num = PirateFindItemList[i].PirateFindId % 21;
        if (num == 0)
        {
            num = 21;
        }
        pfeui.InitPirateFindEditUI(i + 1, (PirateFindItemList[i].PirateFindId - 1) / 21 + 1, num);

    }

    /// <summary>
    /// Comparing with the last position limits SetParent calls to frames where the scroll view
    /// actually moved.
    /// </summary>
    private void Update()
    {
        if (oldPosition != SV.transform.localPosition)
        {
            oldPosition = SV.transform.localPosition;
            SetAnimation();
        }
    }

    void SetAnimation()
    {
        for (int i = 0; i < PirateFindItemList.Count; i++)
        {
            PirateFindItemList[i].SetParent(SV.transform.localPosition.y - 80f);
        }
    }
    public void Close()
    {
        WorldUIMain.Instance.CloseWindowsBase(null);
    }

    /// <summary>
    /// Same reporting as PirateFindItem.PostErrer, but tagged with this class name.
    /// </summary>
    private void PostErrer(string errortips)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();


        dic.Add("name", "WantedPirate");
        dic.Add("data", errortips + " PirateFindUI");
        StartCoroutine(SdkforWin.Post(SdkforWin.logAllURL, dic));
    }
}

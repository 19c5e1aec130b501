/*
 * Lays out the city scene's ship and aircraft-carrier markers and keeps them in step with game
 * state. Three ship groups (BB, CC and DD) each get a grid of pooled CityOutControl objects.
 * SetXShip places the grid, and InitXShip then fills it with ship ids ordered from rank 5 down to
 * rank 1. Those ids come from barrack, dock, formation, hospital and march counts, scaled down by
 * a factory-level ratio. Carriers are placed by SetCV from Game.CVMgr, and one extra control kept
 * outside the carrier pool shows a gold or buyable carrier with a countdown. Game events
 * subscribed in Awake trigger a full refresh, but nothing refreshes until Start has set InitStart.
 */
using System.Collections.Generic;
using UnityEngine;
using net_pb;


public class CityOutSortMgr : MonoBehaviour
{

    public ShipWalkControl BBShipWalkControl;
    public ShipWalkControl CCShipWalkControl;
    public ShipWalkControl DDShipWalkControl;
    public ShipWalkControl CVWalkControl;
    /// <summary>
    /// Parents under which the matching GetFree method instantiates new controls for each group;
    /// CVParent also hosts the separate gold/buy carrier control.
    /// </summary>
    public GameObject BBShipParent;
    public GameObject CCShipParent;
    public GameObject DDShipParent;
    public GameObject CVParent;

    /// <summary>
    /// Scratch ids for the fill loops in InitXShip; each is set to the chosen id and reset to 0
    /// after every slot, so they carry no state between calls.
    /// </summary>
    private int curBBShipId = 0, curCCShipId = 0, curDDShipId = 0;
    /// <summary>
    /// Single prefab loaded in Awake and instantiated for every ship slot, every carrier slot and
    /// the gold/buy carrier control.
    /// </summary>
    GameObject planePrefab;
    private static CityOutSortMgr _instance;
    /// <summary>
    /// Assigned in Awake, so it is null before any Awake and afterwards points to the most recently
    /// awakened manager.
    /// </summary>
    public static CityOutSortMgr Instance { get { return _instance; } }

    // 第一个码头的初始位置
    public float InitBB_X = 70f;
    public float InitBB_Y = -65f;
    public float InitCC_X = 125f;
    public float InitCC_Y = -105f;
    public float InitDD_X = 205f;
    public float InitDD_Y = -142f;
    // 横向之间的偏移
    public float OffetX = 10f;
    public float OffetY = 5f;
    // 每行之间的偏移
    public float RowDelayX = 15F;
    public float RowDelayY = 10F;

    // 每列之间的偏移
    public float LineDelayX = 15f;
    public float LineDelayY = 10f;


    // 第一个航母的初始位置
    public float InitCV_X = 175.0f;
    public float InitCV_Y = -10.0f;
    // 横向之间的偏移
    public float CV_OffsetX = 15.0f;
    public float CV_OffsetY = 10.0f;
    // 每行之间的偏移
    public float CV_LineDelayX = 40.0f;
    public float CV_LineDelayY = 20.0f;


    /// <summary>
    /// Set only in Start; until then InitAllACAndShips returns at once, so events or OnEnable
    /// arriving earlier change nothing.
    /// </summary>
    bool InitStart;
    // 当前有的舰船Id列表
    List<int> curShipIdList = new List<int>();

    /// <summary>
    /// Per-group pools of instantiated controls. They only grow: cleared entries are deactivated
    /// and reused, never removed, so the ship pools normally hold the 48 entries of the SetXShip
    /// grid.
    /// </summary>
    List<CityOutControl> cityBBOutShipCotrolList = new List<CityOutControl>();
    List<CityOutControl> cityCCOutShipCotrolList = new List<CityOutControl>();
    List<CityOutControl> cityDDOutShipCotrolList = new List<CityOutControl>();
    List<CityOutControl> cityOutCVCotrolList = new List<CityOutControl>();

    private bool isBiandui;
    int tempIndex = 0;
    int cvIndex = 0;
    /// <summary>
    /// Counters of slots placed in the current layout pass, reset by the Clear methods and used for
    /// slot names; index2 also decides which carrier slots stay empty.
    /// </summary>
    int indexBB = 0, indexCC = 0, indexDD = 0, index2 = 0;
    /// <summary>
    /// Ship ids chosen for the displayed slots, in fill order; rebuilt on every InitXShip call.
    /// </summary>
    private List<int> tempBBIdList = new List<int>();
    private List<int> tempCCIdList = new List<int>();
    private List<int> tempDDIdList = new List<int>();

    /// <summary>
    /// goldCV is the one control handed out by GetFreeCVControl(false). It is kept out of
    /// cityOutCVCotrolList, so ClearCV never hides it. GoldCV and buyCV are both assigned from that
    /// call and so refer to the same object once set.
    /// </summary>
    private CityOutControl goldCV = null;
    private CityOutControl GoldCV = null;
    private CityOutControl buyCV = null;

    private void Awake()
    {
        _instance = this;
        planePrefab = GameAssetCache.LoadPrefab("Prefabs/CityPrefab/CityOutPlane", false, true) as GameObject;

        // Every subscription here has a matching removal in OnDestroy; any handler added here
        // needs the same so a destroyed manager is not called.
        Singleton<Game>.Instance.S2CWoundEvt += WoundUpdate;
        Singleton<Game>.Instance.OneFormation += FormationUpdate;
        Singleton<Game>.Instance.S2CPlayerMarchChangeEvt += MarchUpdate;
        Singleton<Game>.Instance.GetPrepareFormation += PrepareFormation;
        Singleton<Game>.Instance.S2CCVBuyAndUpTimeEvt += ChangeBuyAndUpFun;
        Singleton<Game>.Instance.S2CCVShowBuyEvt += CVShowBuy;
        Singleton<Game>.Instance.S2CCVBuyAndUpEvt += GetCV;
        Singleton<Game>.Instance.S2CCVInfoUpdateEvent += ChangeBuyAndUpCVFun;
    }

    private void OnDestroy()
    {
        Singleton<Game>.Instance.S2CWoundEvt -= WoundUpdate;
        Singleton<Game>.Instance.OneFormation -= FormationUpdate;
        Singleton<Game>.Instance.S2CPlayerMarchChangeEvt -= MarchUpdate;
        Singleton<Game>.Instance.GetPrepareFormation -= PrepareFormation;
        Singleton<Game>.Instance.S2CCVBuyAndUpTimeEvt -= ChangeBuyAndUpFun;
        Singleton<Game>.Instance.S2CCVShowBuyEvt -= CVShowBuy;
        Singleton<Game>.Instance.S2CCVBuyAndUpEvt -= GetCV;
        Singleton<Game>.Instance.S2CCVInfoUpdateEvent -= ChangeBuyAndUpCVFun;
    }

    // 返回功能
    private void OnEnable()
    {
        // Passing false skips the in-world check, so re-enabling refreshes even while the world
        // view is shown; before Start has run this still returns because InitStart is false.
        InitAllACAndShips(false);
    }

    /// <summary>
    /// Handles a carrier obtained from the server. It skips the XiJin and Crystal buy ways and
    /// duplicates caught by JudgeNewCVUpQuality. Otherwise it shows the success panel for the table
    /// row, pushes a message carrying the row's image id and refreshes the carriers.
    /// </summary>
    void GetCV(S2CAirCraftCarrier info)
    {
        // Stays 0 when info is null, and id 0 then goes through the buy-way lookup.
        int infoId = 0;
        LittleLoading.Close();
        if (info != null)
        {
            infoId = info.infoId;
        }
        // The XiJin and Crystal buy ways end here without any refresh.
        if (!CheckIsBuyCv(infoId))
        {
            return;
        }
        // A duplicate of lower or equal quality already on screen suppresses both the success
        // panel and the refresh.
        if (JudgeNewCVUpQuality(info))
        {
            return;
        }
        ExlRow cvData = ExlDataMgr.CVData.GetRowById(infoId);
        if (cvData != null)
        {
            // All open panels and windows are closed before the success panel is added to the
            // centre city UI.
            WorldUIMain.Instance.CloseAllUIPanel();
            WorldUIMain.Instance.CloseAllWindows();
            GameObject CVPanelPrefab = GameAssetCache.LoadPrefab("Prefabs/Base/CVGetSuccessPanel", false, true) as GameObject;

            GameObject cvPanel = NGUITools.AddChild(WorldUIMain.Instance.CenterCityUI, CVPanelPrefab);
            cvPanel.GetComponent<CVGetSuccessUI>().Init(cvData, info.colorQuality);
            Singleton<MessageTotalMgr>.Instance.PushMessage(222, false, cvData.GetRowField(ExlField_CVData.CVImageID));
        }
        // Rebuilds the carrier layout and gold timers so the new carrier appears; reached whether
        // or not a table row was found.
        ChangeBuyAndUpFun();

    }

    private bool CheckIsBuyCv(int CVid)
    {
        // Returns false only for the XiJin and Crystal buy ways, and true for every other buy-way
        // value.
        bool isbutCv = false;
        int buyWay = ExlField_CVData.GetCvBuyWay(CVid);
        if (buyWay != (int)CV_ITEM_TYPE.XiJin && buyWay != (int)CV_ITEM_TYPE.Crystal)
        {
            return true;
        }
        return isbutCv;
    }

    public bool JudgeNewCVUpQuality(S2CAirCraftCarrier info)
    {
        // The check is true when an active pooled carrier already shows the same produceId with a
        // colorQuality not above the new one. For example, shown quality 2 and new quality 3 give
        // true. Null info, a quality of 1 or below, or no such control give false.
        if (info == null || info.colorQuality <= 1)
        {
            return false;
        }
        if (cityOutCVCotrolList == null)
        {
            return false;
        }
        CityOutControl cityOutCV = null;
        for (int i = 0; i < cityOutCVCotrolList.Count; i++)
        {
            cityOutCV = cityOutCVCotrolList[i];
            if (cityOutCV != null && cityOutCV.gameObject.activeSelf && cityOutCV.curCVinfo != null && cityOutCV.curCVinfo.produceId == info.produceId && cityOutCV.curCVinfo.colorQuality <= info.colorQuality)
            {
                return true;
            }
        }
        return false;

    }

    /// <summary>
    /// These four handlers ignore their arguments and run the guarded full refresh.
    /// </summary>
    void MarchUpdate(PBMarchInfo info)
    {
        InitAllACAndShips();
    }

    void PrepareFormation()
    {   
        InitAllACAndShips();
    }

    void FormationUpdate(S2CWarShipFormation info)
    {
        InitAllACAndShips();
    }

    void WoundUpdate()
    {
        InitAllACAndShips();
    }

    void InitAllACAndShips(bool judgeIfInWord = true)
    {
        // Guarded full refresh: it does nothing before Start. With judgeIfInWord true, the default
        // used by the event handlers, it also skips while WorldUIMain reports the world view.
        if (!InitStart)
        {
            return;
        }
        if (judgeIfInWord && WorldUIMain.Instance.isInWorld)
        {
            return;
        }
        // This also calls SetCV, so carriers are rebuilt before the three ship groups. CVShowBuy
        // is not part of this refresh; it runs only in Start and on its own event.
        ChangeBuyAndUpFun();
        InitShip((int)SHIP_TYPE.MOTHERSHIP);
        InitShip((int)SHIP_TYPE.MISSILE);
        InitShip((int)SHIP_TYPE.WARSHIP);
    }

    void Start()
    {
        // Set first so later events can refresh; the first build below differs from
        // InitAllACAndShips by also running CVShowBuy.
        InitStart = true;
        ChangeBuyAndUpFun();
        CVShowBuy();
        InitShip((int)SHIP_TYPE.MOTHERSHIP);
        InitShip((int)SHIP_TYPE.MISSILE);
        InitShip((int)SHIP_TYPE.WARSHIP);
    }

    public void FinishMake(int type, int id)
    {
    }


    // 二、初始化几种舰船函数
    public void InitShip(int shipType)
    {
        // The count is computed first; the literals 1, 2 and 3 then pick the BB, CC or DD group,
        // and any other value does nothing further. Set must run before Init: it hides and
        // repositions the whole grid, while Init only switches on and fills the first slots.
        int count = GetRealShipCount(shipType);
        if (shipType == 1)
        {
            SetBBShip();
            InitBBShip(count);
        }
        else if (shipType == 2)
        {
            SetCCShip();
            InitCCShip(count);
        }
        else if (shipType == 3)
        {
            SetDDShip();
            InitDDShip(count);
        }
    }
    void InitBBShip(int num)
    {
        int baiLeft = 0;
        int hangLeft = 0;
        int liLeft = 0;

        if (tempBBIdList != null && tempBBIdList.Count > 0)
        {
            tempBBIdList.Clear();
        }
        // Per-rank counts for this type, already divided by the display ratio; they are consumed
        // highest rank first.
        int shipBBLevel5Count = GetRankShipByType((int)SHIP_TYPE.MOTHERSHIP, 5);
        int shipBBLevel4Count = GetRankShipByType((int)SHIP_TYPE.MOTHERSHIP, 4);
        int shipBBLevel3Count = GetRankShipByType((int)SHIP_TYPE.MOTHERSHIP, 3);
        int shipBBLevel2Count = GetRankShipByType((int)SHIP_TYPE.MOTHERSHIP, 2);
        int shipBBLevel1Count = GetRankShipByType((int)SHIP_TYPE.MOTHERSHIP, 1);

        // Slots are walked in blocks of up to 12 (3 rows of 4), and the last block and its last
        // row take what is left. For num = 14: baiLeft = 1 + 1 = 2, block 0 has 3 full rows, and
        // block 1 has hangLeft = 2/4 + 1 = 1 row with liLeft = 2, making 14 slots. For num = 0 no
        // loop runs.
        baiLeft = num / 12 + ((int)(num % 12) == 0 ? 0 : 1);
        for (int i = 0; i < baiLeft; i++)
        {
            if (i == (baiLeft - 1))
            {
                hangLeft = (num - (12 * i)) / 4 + (((num - (12 * i)) % 4) == 0 ? 0 : 1);
            }
            else
            {
                hangLeft = 3;
            }
            for (int j = 0; j < hangLeft; j++)
            {
                if (i == (baiLeft - 1) && j == (hangLeft - 1))
                {
                    int outRemainderTemp = ((num - (12 * i)) % 4);
                    if (outRemainderTemp != 0)
                    {
                        liLeft = (num - (12 * i)) % 4;
                    }
                    else
                    {
                        liLeft = 4;
                    }
                }
                else
                {
                    liLeft = 4;
                }

                for (int k = 0; k < liLeft; k++)
                {
                    // Each slot takes one ship of the highest rank that still has a count. Because
                    // the ratio is applied per rank, the ranks can fall short of num. For example,
                    // 15 rank-5 and 15 rank-4 ships with ratio 10 give num 3 but only 1 + 1 ids,
                    // so the third slot adds nothing.
                    if (shipBBLevel5Count > 0)
                    {
                        curBBShipId = ExlField_Ship.GetIdByTypeRank((int)SHIP_TYPE.MOTHERSHIP, 5);
                        shipBBLevel5Count--;
                        tempBBIdList.Add(curBBShipId);
                    }
                    else if (shipBBLevel5Count <= 0 && shipBBLevel4Count > 0)
                    {
                        curBBShipId = ExlField_Ship.GetIdByTypeRank((int)SHIP_TYPE.MOTHERSHIP, 4);
                        shipBBLevel4Count--;
                        tempBBIdList.Add(curBBShipId);
                    }
                    else if (shipBBLevel5Count <= 0 && shipBBLevel4Count <= 0 && shipBBLevel3Count > 0)
                    {
                        curBBShipId = ExlField_Ship.GetIdByTypeRank((int)SHIP_TYPE.MOTHERSHIP, 3);
                        shipBBLevel3Count--;
                        tempBBIdList.Add(curBBShipId);
                    }
                    else if (shipBBLevel5Count <= 0 && shipBBLevel4Count <= 0 && shipBBLevel3Count <= 0 && shipBBLevel2Count > 0)
                    {
                        curBBShipId = ExlField_Ship.GetIdByTypeRank((int)SHIP_TYPE.MOTHERSHIP, 2);
                        shipBBLevel2Count--;
                        tempBBIdList.Add(curBBShipId);
                    }
                    else if (shipBBLevel5Count <= 0 && shipBBLevel4Count <= 0 && shipBBLevel3Count <= 0 && shipBBLevel2Count <= 0 && shipBBLevel1Count > 0)
                    {
                        curBBShipId = ExlField_Ship.GetIdByTypeRank((int)SHIP_TYPE.MOTHERSHIP, 1);
                        shipBBLevel1Count--;
                        tempBBIdList.Add(curBBShipId);
                    }

                    curBBShipId = 0;
                }
            }
        }

        // Only the first tempBBIdList.Count controls are switched on; the rest keep the hidden
        // state SetBBShip gave them, and ids past the pool size are not shown.
        for (int m = 0; m < tempBBIdList.Count; m++)
        {
            if (m < cityBBOutShipCotrolList.Count && cityBBOutShipCotrolList[m] != null)
            {
                cityBBOutShipCotrolList[m].SetResActive(true);
                cityBBOutShipCotrolList[m].SetRes((int)CIYT_ITEM_TYPE.SHIP, tempBBIdList[m]);
            }
        }
    }

    /// <summary>
    /// Same slot walk and rank-first fill as InitBBShip, for the MISSILE type and the CC pool.
    /// </summary>
    void InitCCShip(int num)
    {
        int baiLeft = 0;
        int hangLeft = 0;
        int liLeft = 0;
        if (tempCCIdList != null && tempCCIdList.Count > 0)
        {
            tempCCIdList.Clear();
        }
        int shipCCLevel5Count = GetRankShipByType((int)SHIP_TYPE.MISSILE, 5);
        int shipCCLevel4Count = GetRankShipByType((int)SHIP_TYPE.MISSILE, 4);
        int shipCCLevel3Count = GetRankShipByType((int)SHIP_TYPE.MISSILE, 3);
        int shipCCLevel2Count = GetRankShipByType((int)SHIP_TYPE.MISSILE, 2);
        int shipCCLevel1Count = GetRankShipByType((int)SHIP_TYPE.MISSILE, 1);

        baiLeft = num / 12 + ((int)(num % 12) == 0 ? 0 : 1);
        for (int i = 0; i < baiLeft; i++)
        {
            if (i == (baiLeft - 1))
            {
                hangLeft = (num - (12 * i)) / 4 + (((num - (12 * i)) % 4) == 0 ? 0 : 1);
            }
            else
            {
                hangLeft = 3;
            }
            for (int j = 0; j < hangLeft; j++)
            {
                if (i == (baiLeft - 1) && j == (hangLeft - 1))
                {
                    int outRemainderTemp = ((num - (12 * i)) % 4);
                    if (outRemainderTemp != 0)
                    {
                        liLeft = (num - (12 * i)) % 4;
                    }
                    else
                    {
                        liLeft = 4;
                    }
                }
                else
                {
                    liLeft = 4;
                }

                for (int k = 0; k < liLeft; k++)
                {
                    if (shipCCLevel5Count > 0)
                    {
                        curCCShipId = ExlField_Ship.GetIdByTypeRank((int)SHIP_TYPE.MISSILE, 5);
                        shipCCLevel5Count--;
                        tempCCIdList.Add(curCCShipId);
                    }
                    else if (shipCCLevel5Count <= 0 && shipCCLevel4Count > 0)
                    {
                        curCCShipId = ExlField_Ship.GetIdByTypeRank((int)SHIP_TYPE.MISSILE, 4);
                        shipCCLevel4Count--;
                        tempCCIdList.Add(curCCShipId);
                    }
                    else if (shipCCLevel5Count <= 0 && shipCCLevel4Count <= 0 && shipCCLevel3Count > 0)
                    {
                        curCCShipId = ExlField_Ship.GetIdByTypeRank((int)SHIP_TYPE.MISSILE, 3);
                        shipCCLevel3Count--;
                        tempCCIdList.Add(curCCShipId);
                    }
                    else if (shipCCLevel5Count <= 0 && shipCCLevel4Count <= 0 && shipCCLevel3Count <= 0 && shipCCLevel2Count > 0)
                    {
                        curCCShipId = ExlField_Ship.GetIdByTypeRank((int)SHIP_TYPE.MISSILE, 2);
                        shipCCLevel2Count--;
                        tempCCIdList.Add(curCCShipId);
                    }
                    else if (shipCCLevel5Count <= 0 && shipCCLevel4Count <= 0 && shipCCLevel3Count <= 0 && shipCCLevel2Count <= 0 && shipCCLevel1Count > 0)
                    {
                        curCCShipId = ExlField_Ship.GetIdByTypeRank((int)SHIP_TYPE.MISSILE, 1);
                        shipCCLevel1Count--;
                        tempCCIdList.Add(curCCShipId);
                    }

                    curCCShipId = 0;
                }
            }
        }

        for (int m = 0; m < tempCCIdList.Count; m++)
        {
            if (m < cityCCOutShipCotrolList.Count && cityCCOutShipCotrolList[m] != null)
            {
                cityCCOutShipCotrolList[m].SetResActive(true);
                cityCCOutShipCotrolList[m].SetRes((int)CIYT_ITEM_TYPE.SHIP, tempCCIdList[m]);
            }
        }
    }

    /// <summary>
    /// Same slot walk and rank-first fill as InitBBShip, for the WARSHIP type and the DD pool.
    /// </summary>
    void InitDDShip(int num)
    {
        int baiLeft = 0;
        int hangLeft = 0;
        int liLeft = 0;
        if (tempDDIdList != null && tempDDIdList.Count > 0)
        {
            tempDDIdList.Clear();
        }
        int shipDDLevel5Count = GetRankShipByType((int)SHIP_TYPE.WARSHIP, 5);
        int shipDDLevel4Count = GetRankShipByType((int)SHIP_TYPE.WARSHIP, 4);
        int shipDDLevel3Count = GetRankShipByType((int)SHIP_TYPE.WARSHIP, 3);
        int shipDDLevel2Count = GetRankShipByType((int)SHIP_TYPE.WARSHIP, 2);
        int shipDDLevel1Count = GetRankShipByType((int)SHIP_TYPE.WARSHIP, 1);

        baiLeft = num / 12 + ((int)(num % 12) == 0 ? 0 : 1);
        for (int i = 0; i < baiLeft; i++)
        {
            if (i == (baiLeft - 1))
            {
                hangLeft = (num - (12 * i)) / 4 + (((num - (12 * i)) % 4) == 0 ? 0 : 1);
            }
            else
            {
                hangLeft = 3;
            }
            for (int j = 0; j < hangLeft; j++)
            {
                if (i == (baiLeft - 1) && j == (hangLeft - 1))
                {
                    int outRemainderTemp = ((num - (12 * i)) % 4);
                    if (outRemainderTemp != 0)
                    {
                        liLeft = (num - (12 * i)) % 4;
                    }
                    else
                    {
                        liLeft = 4;
                    }
                }
                else
                {
                    liLeft = 4;
                }

                for (int k = 0; k < liLeft; k++)
                {
                    if (shipDDLevel5Count > 0)
                    {
                        curDDShipId = ExlField_Ship.GetIdByTypeRank((int)SHIP_TYPE.WARSHIP, 5);
                        shipDDLevel5Count--;
                        tempDDIdList.Add(curDDShipId);
                    }
                    else if (shipDDLevel5Count <= 0 && shipDDLevel4Count > 0)
                    {
                        curDDShipId = ExlField_Ship.GetIdByTypeRank((int)SHIP_TYPE.WARSHIP, 4);
                        shipDDLevel4Count--;
                        tempDDIdList.Add(curDDShipId);
                    }
                    else if (shipDDLevel5Count <= 0 && shipDDLevel4Count <= 0 && shipDDLevel3Count > 0)
                    {
                        curDDShipId = ExlField_Ship.GetIdByTypeRank((int)SHIP_TYPE.WARSHIP, 3);
                        shipDDLevel3Count--;
                        tempDDIdList.Add(curDDShipId);
                    }
                    else if (shipDDLevel5Count <= 0 && shipDDLevel4Count <= 0 && shipDDLevel3Count <= 0 && shipDDLevel2Count > 0)
                    {
                        curDDShipId = ExlField_Ship.GetIdByTypeRank((int)SHIP_TYPE.WARSHIP, 2);
                        shipDDLevel2Count--;
                        tempDDIdList.Add(curDDShipId);
                    }
                    else if (shipDDLevel5Count <= 0 && shipDDLevel4Count <= 0 && shipDDLevel3Count <= 0 && shipDDLevel2Count <= 0 && shipDDLevel1Count > 0)
                    {
                        curDDShipId = ExlField_Ship.GetIdByTypeRank((int)SHIP_TYPE.WARSHIP, 1);
                        shipDDLevel1Count--;
                        tempDDIdList.Add(curDDShipId);
                    }

                    curDDShipId = 0;
                }
            }
        }

        for (int m = 0; m < tempDDIdList.Count; m++)
        {
            if (m < cityDDOutShipCotrolList.Count && cityDDOutShipCotrolList[m] != null)
            {
                cityDDOutShipCotrolList[m].SetResActive(true);
                cityDDOutShipCotrolList[m].SetRes((int)CIYT_ITEM_TYPE.SHIP, tempDDIdList[m]);
            }
        }
    }

    public void InitCV()
    {
        // Rebuilds only the carrier slots, without the gold/buy timers that ChangeBuyAndUpFun
        // applies afterwards.
        SetCV();
    }

    // 获取在城内显示的船的数量
    int GetRealShipCount(int shipType)
    {
        // The total first sums the barrack counts of all five level ids of the type. Then, for
        // each ship id of the type, it adds prepared and formation ships from the dock, subtracts
        // the first matching wounded entry and the ships out marching, and finally divides by
        // GetNumRatio. Example: 100 in barracks, 20 prepared, 30 in formation, 10 wounded, 20
        // marching and ratio 10 give 120 / 10 = 12 slots.
        int count = 0;
        foreach (var item in Game.BarrackMgr.BarrackInfo)
        {
            if (shipType == (int)SHIP_TYPE.MOTHERSHIP)
            {
                if (item.id == (int)SHIP_ID.MOTHERSHIP_LEVEL_1 || item.id == (int)SHIP_ID.MOTHERSHIP_LEVEL_2
                    || item.id == (int)SHIP_ID.MOTHERSHIP_LEVEL_3 || item.id == (int)SHIP_ID.MOTHERSHIP_LEVEL_4
                    || item.id == (int)SHIP_ID.MOTHERSHIP_LEVEL_5)
                {
                    count += item.count;
                }
            }
            else if (shipType == (int)SHIP_TYPE.MISSILE)
            {
                if (item.id == (int)SHIP_ID.MISSILE_LEVEL_1 || item.id == (int)SHIP_ID.MISSILE_LEVEL_2
                    || item.id == (int)SHIP_ID.MISSILE_LEVEL_3 || item.id == (int)SHIP_ID.MISSILE_LEVEL_4
                    || item.id == (int)SHIP_ID.MISSILE_LEVEL_5)
                {
                    count += item.count;
                }
            }
            else if (shipType == (int)SHIP_TYPE.WARSHIP)
            {
                if (item.id == (int)SHIP_ID.WARSHIP_LEVEL_1 || item.id == (int)SHIP_ID.WARSHIP_LEVEL_2
                    || item.id == (int)SHIP_ID.WARSHIP_LEVEL_3 || item.id == (int)SHIP_ID.WARSHIP_LEVEL_4
                    || item.id == (int)SHIP_ID.WARSHIP_LEVEL_5)
                {
                    count += item.count;
                }
            }
        }

        // Replaced on each call and serves only as this loop's id list.
        curShipIdList = ExlField_Ship.GetIdByType(shipType);
        for (int i = 0; i < curShipIdList.Count; i++)
        {
            count += Game.DockMgr.GetAllPrepare(curShipIdList[i]);
            count += Game.DockMgr.GetAllWarShipFormationByID(curShipIdList[i]);
            foreach (var item in Game.HospitalMgr.WoundTroopInfo)
            {
                if (item.id == curShipIdList[i])
                {
                    count -= item.count;
                    break;
                }
            }
            count -= Game.MyMarchListMgr.GetMarchShipNumById(curShipIdList[i]);
        }
        // Integer division truncates, so 129 ships with ratio 10 still give 12 slots.
        count = count / GetNumRatio();
        return count;
    }

    // 根据等级来获取舰船的个数
    int GetRankShipByType(int shipType, int rank)
    {
        // Uses the same sources as GetRealShipCount for one rank's ship id. The barrack count
        // comes from the last matching entry, and every matching wounded entry is subtracted.
        int count = 0;
        int shipId = ExlField_Ship.GetIdByTypeRank(shipType, rank);
        foreach (var item in Game.BarrackMgr.BarrackInfo)
        {
            if (item.id == shipId)
            {
                count = item.count;
            }
        }
        count += Game.DockMgr.GetAllPrepare(shipId);
        count += Game.DockMgr.GetAllWarShipFormationByID(shipId);
        count -= Game.MyMarchListMgr.GetMarchShipNumById(shipId);
        foreach (var item in Game.HospitalMgr.WoundTroopInfo)
        {
            if (item.id == shipId)
            {
                count -= item.count;
            }
        }
        count = count / GetNumRatio();
        return count;
    }

    // 获取比例
    int GetNumRatio()
    {
        // The ratio comes from a comma-separated config value with one entry per factory level,
        // using the level of the last building of type BUILDING_TYPE_SHI_JUN_CHANG. Only a list of
        // exactly 21 values is read, at index level - 1, so level 3 reads the third value; any
        // other length leaves the ratio at 0.
        int ratio = 0;
        int FactoryLevel = 0;
        foreach (var item in Game.CityMgr.MainCityInfo.building_info)
        {
            if (item.type == (int)BUILDING_TYPE.BUILDING_TYPE_SHI_JUN_CHANG)
            {
                FactoryLevel = item.level;
            }
        }
        string[] valueArray = ExlField_GameConfig.GetArg1((int)GAMECONFIG.SHIP_NUM_RATIO).Split(',');
        if (valueArray.Length == 21)
        {
            ratio = int.Parse(valueArray[FactoryLevel - 1]);
        }
        return ratio;
    }

    void ClearBBShip()
    {
        // Hides every active control and clears ShowThis so GetFreeBBShipControl can hand it out
        // again; resetting indexBB restarts slot naming at out0.
        for (int i = 0; i < cityBBOutShipCotrolList.Count; i++)
        {
            if (cityBBOutShipCotrolList[i].gameObject.activeSelf)
            {
                cityBBOutShipCotrolList[i].gameObject.SetActive(false);
                cityBBOutShipCotrolList[i].ShowThis = false;
            }
        }
        indexBB = 0;
    }

    void ClearCCShip()
    {
        // Same clearing as ClearBBShip, for the CC pool.
        for (int i = 0; i < cityCCOutShipCotrolList.Count; i++)
        {
            if (cityCCOutShipCotrolList[i].gameObject.activeSelf)
            {
                cityCCOutShipCotrolList[i].gameObject.SetActive(false);
                cityCCOutShipCotrolList[i].ShowThis = false;
            }
        }
        indexCC = 0;
    }

    void ClearDDShip()
    {
        // Same clearing as ClearBBShip, for the DD pool.
        for (int i = 0; i < cityDDOutShipCotrolList.Count; i++)
        {
            if (cityDDOutShipCotrolList[i].gameObject.activeSelf)
            {
                cityDDOutShipCotrolList[i].gameObject.SetActive(false);
                cityDDOutShipCotrolList[i].ShowThis = false;
            }
        }
        indexDD = 0;
    }

    void ClearCV()
    {
        // Only deactivates: the carrier pool does not use ShowThis, and the separate goldCV
        // control is not in this list.
        for (int i = 0; i < cityOutCVCotrolList.Count; i++)
        {
            cityOutCVCotrolList[i].gameObject.SetActive(false);
        }
        index2 = 0;
    }

    public void SetBBShip()
    {
        // Places 48 controls in 4 groups (l) of 3 rows (e) of 4 ships (i), each hidden with id 0
        // until InitBBShip fills it. Since the clear frees every control, pool index equals slot
        // order l*12 + e*4 + i. With defaults, l=1, e=2, i=3 gives x = 70 - 15 + 30 - 30 = 55 and
        // y = -65 - 10 - 20 - 15 = -110.
        ClearBBShip();
        for (int l = 0; l < 4; l++)
        {
            for (int e = 0; e < 3; e++)
            {
                for (int i = 0; i < 4; i++)
                {
                    CityOutControl go = GetFreeBBShipControl();
                    go.gameObject.name = "out" + indexBB;
                    go.transform.localPosition = new Vector3(InitBB_X - LineDelayX * l + RowDelayX * e - i * OffetX, InitBB_Y - LineDelayY * l - RowDelayY * e - i * OffetY, 0f);

                    go.SetRes((int)CIYT_ITEM_TYPE.SHIP, 0);
                    go.SetResActive(false);
                    indexBB++;
                }
            }
        }
    }
    public void SetCCShip()
    {
        // Same 48-slot grid as SetBBShip, anchored at InitCC_X/InitCC_Y and sharing its spacing
        // fields.
        ClearCCShip();
        for (int l = 0; l < 4; l++)
        {
            for (int e = 0; e < 3; e++)
            {
                for (int i = 0; i < 4; i++)
                {
                    CityOutControl go = GetFreeCCShipControl();
                    go.gameObject.name = "out" + indexCC;
                    go.transform.localPosition = new Vector3(InitCC_X - LineDelayX * l + RowDelayX * e - i * OffetX, InitCC_Y - LineDelayY * l - RowDelayY * e - i * OffetY, 0f);

                    go.SetRes((int)CIYT_ITEM_TYPE.SHIP, 0);
                    go.SetResActive(false);
                    indexCC++;
                }
            }
        }
    }

    public void SetDDShip()
    {
        // Same 48-slot grid as SetBBShip, anchored at InitDD_X/InitDD_Y and sharing its spacing
        // fields.
        ClearDDShip();
        for (int l = 0; l < 4; l++)
        {
            for (int e = 0; e < 3; e++)
            {
                for (int i = 0; i < 4; i++)
                {
                    CityOutControl go = GetFreeDDShipControl();
                    go.gameObject.name = "out" + indexDD;
                    go.transform.localPosition = new Vector3(InitDD_X - LineDelayX * l + RowDelayX * e - i * OffetX, InitDD_Y - LineDelayY * l - RowDelayY * e - i * OffetY, 0f);

                    go.SetRes((int)CIYT_ITEM_TYPE.SHIP, 0);
                    go.SetResActive(false);
                    indexDD++;
                }
            }
        }
    }

    public void SetCV()
    {
        ClearCV();
        // Rebuilt from scratch on each call: carriers whose state is FIND_ENEMY or later are
        // skipped, and the rest are kept in CVMgr order.
        CV_xian_id.Clear();
        for(int i=0;i< Game.CVMgr.CVInfoList.Count;i++)
        {
            if(Game.CVMgr.CVInfoList[i].state >= (int)CV_STATE.FIND_ENEMY)
            {
                continue;
            }
            CV_xian_id.Add(Game.CVMgr.CVInfoList[i]);
        }
        int m = 0;
        // Up to 12 slots in 3 rows (l) by 4 columns (e), taken only while carriers remain. With
        // defaults, l=1 and e=2 give x = 175 + 40 + 30 = 245 and y = -10 - 20 + 20 = -10.
        for (int l = 0; l < 3; l++)
        {
            for (int e = 0; e < 4; e++)
            {
                if (CV_xian_id.Count > m)
                {
                    int infoId = CV_xian_id[m].infoId;
                    CityOutControl go = GetFreeCVControl();
                    go.gameObject.name = "out_X" + index2;
                    go.transform.localPosition = new Vector3(InitCV_X + CV_LineDelayX * l + CV_OffsetX * e, InitCV_Y - CV_LineDelayY * l + CV_OffsetY * e, 0f);
                    // Slots 3 and 11 stay empty without consuming a carrier, so at most 10 are
                    // shown. With 4 carriers, slots 0 to 2 show the first three, slot 3 is blank
                    // and slot 4 shows the fourth.
                    if (index2 == 3 || index2 == 11)
                    {
                        go.SetResActive(false);
                        go.SetRes((int)CIYT_ITEM_TYPE.CV, 0);
                    }
                    else
                    {
                        go.SetRes((int)CIYT_ITEM_TYPE.CV, infoId, CV_xian_id[m]);
                        go.SetResActive(true);
                        m++;
                    }
                    index2++;
                }
            }
        }
    }

    private void CheckHaveId(S2CAirCraftCarrier info)
    {
        // Merges one carrier into CV_xian_id. An entry with the same infoId is removed, and
        // whichever of the two FreeCVSort prefers is appended at the end; with no match, info
        // itself is appended. The next SetCV rebuilds the list.
        bool isHave = false;
        S2CAirCraftCarrier newInfo = new S2CAirCraftCarrier();
        for (int i = 0; i < CV_xian_id.Count; i++)
        {
            if (info.infoId == CV_xian_id[i].infoId)
            {
                newInfo = FreeCVSort(CV_xian_id[i], info);
                isHave = true;
                CV_xian_id.Remove(CV_xian_id[i]);
            }
        }
        if (!isHave)
        {
            newInfo = info;
        }
        if (newInfo != null)
        {
            CV_xian_id.Add(newInfo);
        }
    }

    private S2CAirCraftCarrier FreeCVSort(S2CAirCraftCarrier oldInfo, S2CAirCraftCarrier newInfo)
    {
        // The higher level wins. On equal level, more filled plane entries win, and a tie there
        // returns newInfo; for example, levels 3 and 3 with 2 planes each keep the new info.
        if (oldInfo.level > newInfo.level)
        {
            return oldInfo;
        }
        else if (oldInfo.level < newInfo.level)
        {
            return newInfo;
        }
        if (CheckPlaneCount(oldInfo.battlePlane) > CheckPlaneCount(newInfo.battlePlane))
        {
            return oldInfo;
        }
        else
        {
            return newInfo;
        }
    }

    private int CheckPlaneCount(List<PBIntPlaneInfo> planeInfos)
    {
        // Counts entries that are non-null and carry non-null info; a null list counts as 0.
        int count = 0;
        if (planeInfos != null)
        {
            for (int i = 0; i < planeInfos.Count; i++)
            {
                if (planeInfos[i] != null && planeInfos[i].info != null)
                {
                    count++;
                }
            }
        }
        return count;
    }

    CityOutControl GetFreeBBShipControl()
    {
        // Reuses the first control that is inactive and not marked ShowThis, activating and
        // marking it; otherwise instantiates the prefab under BBShipParent and appends it.
        foreach (CityOutControl c in cityBBOutShipCotrolList)
        {
            if (c != null && c.gameObject.activeSelf == false && c.ShowThis == false)
            {
                c.gameObject.SetActive(true);
                c.ShowThis = true;
                return c;
            }
        }

        GameObject cgo = NGUITools.AddChild(BBShipParent, planePrefab);
        CityOutControl comp = cgo.GetComponent<CityOutControl>();
        comp.ShowThis = true;
        cityBBOutShipCotrolList.Add(comp);
        return comp;
    }

    CityOutControl GetFreeCCShipControl()
    {
        // Same reuse-or-create rule for the CC pool, under CCShipParent.
        foreach (CityOutControl c in cityCCOutShipCotrolList)
        {
            if (c != null && c.gameObject.activeSelf == false && c.ShowThis == false)
            {
                c.gameObject.SetActive(true);
                c.ShowThis = true;
                return c;
            }
        }

        GameObject cgo = NGUITools.AddChild(CCShipParent, planePrefab);
        CityOutControl comp = cgo.GetComponent<CityOutControl>();
        comp.ShowThis = true;
        cityCCOutShipCotrolList.Add(comp);
        return comp;
    }

    CityOutControl GetFreeDDShipControl()
    {
        // Same reuse-or-create rule for the DD pool, under DDShipParent.
        foreach (CityOutControl c in cityDDOutShipCotrolList)
        {
            if (c != null && c.gameObject.activeSelf == false && c.ShowThis == false)
            {
                c.gameObject.SetActive(true);
                c.ShowThis = true;
                return c;
            }
        }

        GameObject cgo = NGUITools.AddChild(DDShipParent, planePrefab);
        CityOutControl comp = cgo.GetComponent<CityOutControl>();
        comp.ShowThis = true;
        cityDDOutShipCotrolList.Add(comp);
        return comp;
    }

    // 获取航母
    CityOutControl GetFreeCVControl(bool isAdd = true)
    {
        // With isAdd false, the call bypasses the pool and returns the single goldCV control,
        // creating it under CVParent on first use. With isAdd true, it reuses the first inactive
        // pooled control, ignoring ShowThis, or adds a new one to the pool.
        if (!isAdd)
        {
            if (goldCV == null)
            {
                GameObject cgo1 = NGUITools.AddChild(CVParent, planePrefab);
                CityOutControl comp1 = cgo1.GetComponent<CityOutControl>();
                goldCV = comp1;
                return comp1;
            }
            return goldCV;
        }

        foreach (CityOutControl c in cityOutCVCotrolList)
        {
            if (c != null && c.gameObject.activeSelf == false)
            {
                c.gameObject.SetActive(true);
                return c;
            }
        }

        GameObject cgo = NGUITools.AddChild(CVParent, planePrefab);
        CityOutControl comp = cgo.GetComponent<CityOutControl>();
        cityOutCVCotrolList.Add(comp);
        return comp;
    }

    void ChangeBuyAndUpCVFun(S2CAirCraftCarrier info)
    {
        // Refreshes carriers only for the GoldTimeSell and GoldTimeSell1 buy ways; null info and
        // other buy ways are ignored.
        if (info != null)
        {
            int buyWay = ExlField_CVData.GetCvBuyWay(info.infoId);
            if (buyWay == (int)CV_ITEM_TYPE.GoldTimeSell || buyWay == (int)CV_ITEM_TYPE.GoldTimeSell1)
            {
                ChangeBuyAndUpFun();
            }
        }
    }

    /// <summary>
    /// Carriers currently laid out by SetCV, rebuilt on every call and indexed by the slot counter
    /// m there.
    /// </summary>
    private List<S2CAirCraftCarrier> CV_xian_id = new List<S2CAirCraftCarrier>();

    private void CVShowBuy()
    {
        // Shows the buy offer from CVMgr through SetBuyCv while its buyTime is above 0; null info
        // or a buyTime of 0 or less hides it.
        S2CAirCraftShowBuy info = Game.CVMgr.GetCVShowBuyInfo();
        if (info == null)
        {
            // Hiding needs buyCV to exist; if it was never created, nothing is hidden and the buy
            // button is left as it is.
            if (buyCV != null)
            {
                if (buyCV.gameObject.activeSelf)
                {
                    buyCV.gameObject.SetActive(false);
                }
                if (WorldUIMainCVBuy.Instance != null)
                {
                    WorldUIMainCVBuy.Instance.SetBtnActive(false, 0, 0);
                }
            }
        }
        else if (info.buyTime <= 0)
        {
            if (buyCV != null)
            {
                if (buyCV.gameObject.activeSelf)
                {
                    buyCV.gameObject.SetActive(false);
                }
                if (WorldUIMainCVBuy.Instance != null)
                {
                    WorldUIMainCVBuy.Instance.SetBtnActive(false, 0, 0);
                }
            }
        }
        else
        {
            SetBuyCv(info);
        }
    }

    // 改变购买和升级的航母
    void ChangeBuyAndUpFun()
    {

        // SetCV runs first so the gold timers below land on the freshly placed carrier controls.
        // The three cases that follow are chosen by gold buy time and upgrade time.
        SetCV();

        // 金色航母购买和升级
        if (Game.CVMgr.GoldCvStrctInfoC.GoldBuyTime <= 0)
        {
            // With no buy time and no upgrade time, the timer is cleared on the first pooled
            // control showing info id 10007 or 10011. GoldCV and the buy button are hidden too, if
            // GoldCV exists.
            if (Game.CVMgr.GoldCvStrctInfoC.GoldUpGradeTime <= 0)
            {
                for (int i = 0; i < cityOutCVCotrolList.Count; i++)
                {
                    if (cityOutCVCotrolList[i].ResCVInfoID == 10007 || cityOutCVCotrolList[i].ResCVInfoID == 10011)
                    {
                        cityOutCVCotrolList[i].SetGoldCV(false, 0, false, 0);
                        break;
                    }
                }
                if (GoldCV != null)
                {
                    if (GoldCV.gameObject.activeSelf)
                    {
                        GoldCV.gameObject.SetActive(false);
                    }
                    if (WorldUIMainCVBuy.Instance != null)
                    {
                        WorldUIMainCVBuy.Instance.SetBtnActive(false, 0, 0);
                    }
                }
            }
            else
            {
                // While upgrade time runs, controls showing 10007 or 10011 get the upgrade
                // countdown, and every other pooled control has its timer cleared.
                for (int i = 0; i < cityOutCVCotrolList.Count; i++)
                {
                    if (cityOutCVCotrolList[i].ResCVInfoID == 10011 || cityOutCVCotrolList[i].ResCVInfoID == 10007)
                    {
                        if (Game.CVMgr.GoldCvStrctInfoC.GoldUpGradeTime > 0)
                        {
                            cityOutCVCotrolList[i].SetGoldCV(true, (int)Game.CVMgr.GoldCvStrctInfoC.GoldUpGradeTime, false, cityOutCVCotrolList[i].ResCVInfoID);
                        }
                    }
                    else
                    {
                        cityOutCVCotrolList[i].SetGoldCV(false, 0, false, 0);
                    }
                }
            }
        }
        else
        {
            // While buy time runs, each table row whose CVImageID is 10007 passes that image id to
            // SetGoldCv, which shows the buy countdown.
            for (int i = 0, cnt = ExlDataMgr.CVData.GetRowCount(); i < cnt; i++)
            {
                ExlRow id = ExlDataMgr.CVData.GetRowByIndex(i);
                if (id != null)
                {
                    if ((int)id.GetRowField(ExlField_CVData.CVImageID) == 10007)
                    {
                        SetGoldCv((int)id.GetRowField(ExlField_CVData.CVImageID));
                    }
                }
            }
        }
    }

    private void SetGoldCv(int CvId = 0)
    {
        // Places the separate gold control at the fixed position (211, 26) and picks its timer.
        // When IsBuy is set, it shows the buy countdown while GoldBuyTime is above 0 and hides
        // otherwise. Otherwise it shows the upgrade countdown only if GoldUpGradeTime is above 0
        // and CVMgr reports 10007 as existing.
        if (GoldCV == null)
        {
            GoldCV = GetFreeCVControl(false);
        }
        if (GoldCV == null)
        {
            return;
        }
        GoldCV.gameObject.name = "GoldCVPrant";
        GoldCV.transform.localPosition = new Vector3(211f, 26, 0);
        GoldCV.SetRes((int)CIYT_ITEM_TYPE.CV, CvId, null);
        if (Game.CVMgr.GoldCvStrctInfoC.IsBuy)
        {
            if (Game.CVMgr.GoldCvStrctInfoC.GoldBuyTime > 0)
            {
                GoldCV.SetGoldCV(true, (int)Game.CVMgr.GoldCvStrctInfoC.GoldBuyTime, false, CvId);
                GoldCV.SetResActive(true);
            }
            else
            {
                GoldCV.SetGoldCV(false, 0, false, 0);
                GoldCV.SetResActive(false);
            }
        }
        else
        {
            if (Game.CVMgr.GoldCvStrctInfoC.GoldUpGradeTime > 0 && Game.CVMgr.GetCVIsExist(10007))
            {
                GoldCV.SetGoldCV(true, (int)Game.CVMgr.GoldCvStrctInfoC.GoldUpGradeTime, false, CvId);
                GoldCV.SetResActive(true);
            }
            else
            {
                GoldCV.SetGoldCV(false, 0, false, 0);
                GoldCV.SetResActive(false);
            }
        }


    }

    private void SetBuyCv(S2CAirCraftShowBuy buyInfo)
    {
        // Uses the same single control, name and position as SetGoldCv, so the buy offer and the
        // gold carrier share one object.
        if (buyCV == null)
        {
            buyCV = GetFreeCVControl(false);
        }
        if (buyCV == null)
        {
            return;
        }
        buyCV.gameObject.name = "GoldCVPrant";
        buyCV.transform.localPosition = new Vector3(211f, 26, 0);
        buyCV.SetRes((int)CIYT_ITEM_TYPE.CV, buyInfo.airCraftInfoId, null);
        // buyTime is compared with GetServerTimeSeconds() / 1000, and the difference becomes the
        // countdown; for example, buyTime 5000 against 4700 passes 300. Unlike the gold path, it
        // passes true as the third SetGoldCV argument, and times that are zero or past hide the
        // control.
        if (buyInfo.buyTime > 0 && buyInfo.buyTime > Game.GetServerTimeSeconds() / 1000)
        {
            buyCV.SetGoldCV(true, (int)(buyInfo.buyTime - Game.GetServerTimeSeconds() / 1000), true, buyInfo.airCraftInfoId);
            buyCV.SetResActive(true);
        }
        else
        {
            buyCV.SetGoldCV(false, 0, false, 0);
            buyCV.SetResActive(false);
        }


    }

}

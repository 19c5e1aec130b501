/*
 * Drives the carrier base window, which has three tabs: a carrier browser, a research list and a
 * building upgrade panel. InitStrongholdUI is the entry point. It stores the building info, builds
 * the Children dictionary, which maps 1-based positions to the carriers in Game.CVMgr.CVInfoList,
 * and shows the first carrier in CVListObj1. The left and right handlers load a neighbouring
 * carrier into CVListObj2 and slide both objects. SetInfoShow records the selected carrier's
 * produceId, and GetIndex later matches it against the two list objects to recover its position.
 * Game events subscribed in OnEnable and Awake rebuild or patch Children and refresh the red dots,
 * the receivable sprite and the research entries.
 */
using UnityEngine;
using System.Collections.Generic;
using net_pb;

/// <summary>
/// 航母基地UI
/// </summary>
public class CVBaseUI : ComponentBase
{
    public GameObject CVBaseBtn; //航母基地按钮

    public GameObject CVResearchBtn; //航母研究按钮

    public GameObject CVUpdateBtn; //航母升级按钮

    public GameObject CVBasePanel; //航母基地面板

    public GameObject CVBaseSpritePanel; //航母基地面板

    public GameObject CVResearchPanel; //航母研究面板

    public GameObject CVUpdatePanel; //航母升级面板

    public UICenterOnChild CVListParent; // 航母列表父物体 滑动

    public CVList CVListObj1; //航母显示物体 1

    public CVList CVListObj2; //航母显示物体 2

    public GameObject CVResearchListParent; //航母研究列表父物体 
    public GameObject LeftCVBtn;
    public GameObject RightCVBtn;
    public GameObject UpdatePanel;
    public GameObject InfoPanel;
    public UISprite CVPinZhiDi;
    public CVSortSpColor CVPinZhiDiFun; //航母背景颜色改变
    public UISprite CVPinZhiBgXiao1;
    public UISprite CVPinZhiBgXiao2;
    public UILabel StrengthenBtnLabel;
    public GameObject RedPoint;
    public GameObject BaseBottomBtn; //航母基地界面底部按钮
    public GameObject BaseBottomBg; //航母基地界面底部背景
    public UIButton BottomDockBtn; //停泊坞
    public UILabel BottomDockBtnLabel;
    public UILabel ResearchBottomLab;
    public CVDesPanel CVDesObj; //航母描述处理
    public GameObject GuideFingerObj;
    public GameObject CanGetSprObj; //可领取提示精灵
    /// <summary>
    /// Exposed through IsClickResearchBtn; set only by the three tab handlers, so exactly one of
    /// the three isClick flags is true after any tab switch.
    /// </summary>
    private bool isClickResearchBtn;
	int curCVInfoId;
    int curCVFormatinoId;
    /// <summary>
    /// Despite its name this holds an int, the CVSale field read in SetInfoShow for the selected
    /// carrier.
    /// </summary>
    private int curSellPriceStr;
    int maxCount;
    private bool isInit;

    [HideInInspector]
    public static int exchangeCVId = -1;//兑换所得航母Id   -1为buffer      

    public UISprite LevelRedDot;
    public UISprite UpQualityRedDot;

    private GameObject cvlistPrefab;
    private GameObject cvResearchlistPrefab;
    private ExlRow curCVLine;
    private GameObject InfoUIPrefab;
    private BuildingUpItemList buildingUpdateMgr;
    private S2CBuildingInfo BuildInfo;

    private GameObject BuildingUpdatePrefab;
    /// <summary>
    /// Assigned in Awake, so Instane returns the most recently awakened window and stays set after
    /// that object is destroyed.
    /// </summary>
    private static CVBaseUI _instance;

    public bool IsClickResearchBtn
    {
        get { return isClickResearchBtn; }
    }

    public static CVBaseUI Instane
    {
        get { return _instance; }
    }
    void OnEnable()
    {
        // Resetting this makes the next visit to the research tab rebuild its list, which pairs
        // with OnDisable clearing thisCVRList.
        isFrist = true;
        // These handlers live only while the window is enabled; each one here must have a matching
        // removal in OnDisable, or a disabled window would keep reacting to game events.
        Game.Instance.CVAddDeleteEvent += CVNumChange;
        Game.Instance.MainCityDataEvt += BuildUpdate;
        Game.Instance.S2CCVPieceUpdateEvent += CVPieceRefreach;
        Game.Instance.S2CGetCVEvent += GetCV;
        Game.Instance.ShowWindowEffect += CancleGuide;
        Game.Instance.ItemUpdate += ItemS2CUpdate;
        Game.Instance.OnResourceUpdate += OnResourceUpdate;
    }

    void OnDisable()
    {
        Game.Instance.CVAddDeleteEvent -= CVNumChange;
        Game.Instance.MainCityDataEvt -= BuildUpdate;
        Game.Instance.S2CCVPieceUpdateEvent -= CVPieceRefreach;
        Game.Instance.S2CGetCVEvent -= GetCV;
        Game.Instance.ShowWindowEffect -= CancleGuide;
        Game.Instance.ItemUpdate -= ItemS2CUpdate;
        Game.Instance.OnResourceUpdate -= OnResourceUpdate;


        // Closing the window also closes the carrier description and drops references to research
        // entries; the entries are rebuilt on the next research-tab visit because OnEnable sets
        // isFrist.
        HideDes();
        if (thisCVRList != null && thisCVRList.Count > 0)
        {
            thisCVRList.Clear();
        }
    }

    void Awake()
    {
        _instance = this;
        // Unlike the OnEnable events, this subscription lasts from Awake until OnDestroy, so
        // carrier updates still patch Children while the window is hidden.
        Game.Instance.S2CCVInfoUpdateEvent += UpdateCV;
        // Prefabs are loaded once here; GetFreeCVList reloads the list prefab if it is still null
        // when needed.
        cvlistPrefab = GameAssetCache.LoadPrefab("Prefabs/Base/CVList") as GameObject;
        cvResearchlistPrefab = GameAssetCache.LoadPrefab("Prefabs/Base/CVResearchList") as GameObject;
        BuildingUpdatePrefab = GameAssetCache.LoadPrefab("Prefabs/CityUI/BuildingUpItemList") as GameObject;
        InfoUIPrefab = GameAssetCache.LoadPrefab("Prefabs/InformationUI/InfoUI") as GameObject;
    }
    void OnDestroy()
    {
        Game.Instance.S2CCVInfoUpdateEvent -= UpdateCV;
    }
    /// <summary>
    /// Rebuilds Children from the carrier manager without resetting list positions, because isInit
    /// is false, then closes the loading indicator.
    /// </summary>
    void ForMationUpdate()
    {
        maxCount = Game.CVMgr.CVInfoList.Count; 
        isInit = false;
        InitCV();
        LittleLoading.Close();   
    }
    /// <summary>
    /// Same rebuild as the parameterless overload; the formation message itself is not read.
    /// </summary>
    void ForMationUpdate(S2CWarShipFormation info)
    {
        maxCount = Game.CVMgr.CVInfoList.Count;
        isInit = false;
        InitCV();
        LittleLoading.Close();
    }
    void Start()
    {
    }
    /// <summary>
    /// Hides the arrow that has no neighbour: with 3 carriers, position 1 hides the left arrow and
    /// position 3 hides the right one. If GetIndex returns -100, both arrows stay visible.
    /// </summary>
    public void LaterInitCVInfo(GameObject obj)
    {
        maxCount = Game.CVMgr.CVInfoList.Count;
        LeftCVBtn.SetActive(true);
        RightCVBtn.SetActive(true);
        int index = 0;
        index = GetIndex();
        if (index == 1)
        {
            LeftCVBtn.SetActive(false);
        }
        if (index == maxCount)
        {
            RightCVBtn.SetActive(false);
        }
    }
    /// <summary>
    /// Enables the dock button only when the building entry of type 2 is unlocked, and greys its
    /// label while it is locked; if no type 2 entry exists, the button keeps its current state.
    /// </summary>
    void BuildUpdate()
    {
        foreach (S2CBuildingInfo item in Game.CityMgr.MainCityInfo.building_info)
        {
            if (item.type == 2)
            {
                if (item.unlock == 0)
                {
                    BottomDockBtn.isEnabled = false;
                    BottomDockBtnLabel.color = new Color(0.5568628f, 0.5568628f, 0.5568628f);
                }
                else
                {
                    BottomDockBtn.isEnabled = true;
                    BottomDockBtnLabel.color = new Color(1f, 1f, 1f);
                }
            }
        }

    }
    /// <summary>
    /// The order matters. BuildInfo must be stored before InitUpgrade and the delayed SetGuide2
    /// read it, and isInit is set to true just before InitCV so the list objects return to their
    /// starting positions.
    /// </summary>
    public void InitStrongholdUI(S2CBuildingInfo info)
    {
        OnClickBaseBtn();
        SetGuide(false);
        BuildInfo = info;

        CommonUITitle tempui = this.gameObject.GetComponentInChildren<CommonUITitle>();
        if (tempui != null)
        {
            tempui.Init(info, null, null, 1, false);
        }

        BaseBottomBtn.SetActive(true);
        ResearchBottomLab.gameObject.SetActive(false);
        BuildUpdate();
        isInit = true;
        InitCV();
        // Recomputes the receivable sprite once per open; it is not re-run by the item or resource
        // events.
        CanReveice();
        SetGuide();
    }
    /// <summary>
    /// Children is rebuilt with keys 1..N in list order; for example, 3 carriers give keys 1, 2 and
    /// 3, so key 1 is always the first carrier shown.
    /// </summary>
    private void InitCV()
    {

        if (Children != null && Children.Count > 0)
        {
            Children.Clear();
        }
        int mIndex = 0;
        for (int i = 0; i < Game.CVMgr.CVInfoList.Count; i++)
        {
                mIndex++;
                if (!Children.ContainsKey(mIndex))
                {
                    Children.Add(mIndex, Game.CVMgr.CVInfoList[i]);
                }
        }
        // Only InitStrongholdUI sets isInit, so later rebuilds keep CVListObj1 and CVListObj2
        // where the player scrolled them.
        if (isInit)
        {
            ListObjReSet();
        }
        // With an empty carrier list there is no key 1, so nothing is shown and only the level red
        // dot is updated.
        if (Children.ContainsKey(1))
        {
            CVListObj1.Init(Children[1], 1, 1);
        }
        JudgeLevelRedDot();
        if (Children.ContainsKey(1))
        {
            DisplayUpQualityRedDot(Children[1]);
        }
    }
    /// <summary>
    /// Pool of list objects created by GetFreeCVList; inactive entries are reused before a new
    /// child is added.
    /// </summary>
    private List<CVList> totalCVList = new List<CVList >();
    /// <summary>
    /// Returns the first inactive pooled list after activating it; otherwise it instantiates a new
    /// child under CVListParent and adds it to the pool.
    /// </summary>
    private CVList GetFreeCVList()
    {
        foreach (CVList item in totalCVList)
        {
            if (item != null&&!item.gameObject.activeSelf)
            {
                item.gameObject.SetActive(true);
                return item;
            }
        }
        if (cvlistPrefab == null)
        {
            cvlistPrefab = GameAssetCache.LoadPrefab("Prefabs/Base/CVList") as GameObject;
        }
        GameObject cvlist = NGUITools.AddChild(CVListParent.gameObject, cvlistPrefab);
        if (cvlist == null)
        {
            Debug.LogError("Load CV List is null...");
        }
        cvlist.name = "CVList";
        CVList result = cvlist.GetComponent<CVList>();
        totalCVList.Add(result);
        return result;
    }
    private CVList curCVlist;
    bool isClickBaseBtn;
    bool isClickUpdateBtn;
    /// <summary>
    /// Patches one carrier in place. It finds the Children key with the same produceId (-99 marks
    /// no match), refreshes the visible list object when that carrier is selected, stores the new
    /// data, and updates the info panel and the quality red dot.
    /// </summary>
    void UpdateCV(S2CAirCraftCarrier info)
    {
        LittleLoading.Close();
        int temIndex = -99;
        foreach (var item in Children)
        {
            if (info.produceId == item.Value.produceId)
            {
                temIndex = item.Key;
                // Only the list object recorded by SetInfoShow is refreshed, and only when the
                // update is for the selected carrier.
                if (curCVlist != null && curCVProduceId == info.produceId)
                {
                    curCVlist.UpdateCV(info);
                    break;
                }
            }
        }
        // Because -99 is never a key, an update for a carrier not in Children is ignored here.
        if (Children.ContainsKey(temIndex))
        {
            Children[temIndex] = info;
        }

        if (curCVProduceId == info.produceId)
        {
            SetInfoShow(info, false);
        }
        if (info != null&&curCVProduceId ==info.produceId)
        {
            DisplayUpQualityRedDot(info);
        }
    }

    /// <summary>
    /// Called when a carrier is added or removed. It rebuilds Children and, for a deletion, also
    /// refreshes the city-side carrier display and pushes message 221.
    /// </summary>
    void CVNumChange(int cvInfoId)
    {
        Children.Clear();
        maxCount = Game.CVMgr.CVInfoList.Count;
        isInit = false;
        InitCV();
        LittleLoading.Close();
        if (Game.CVMgr.IsDeleteCV)
        {
            CityOutSortMgr.Instance.InitCV();
            Singleton<MessageTotalMgr>.Instance.PushMessage(221);
        }
    }

    /// <summary>
    /// Hides every child under CVListParent, which returns pooled lists to GetFreeCVList, and
    /// empties Children.
    /// </summary>
    private void ClearCVList()
    {
        for (int i = 0; i < CVListParent.transform.childCount; ++i)
        {
            CVListParent.transform.GetChild(i).gameObject.SetActive(false);
        }
        Children.Clear();
    }

    /// <summary>
    /// True while the research list still has to be built; OnClickResearchBtn1 clears it after the
    /// first build.
    /// </summary>
    private bool isFrist = true;
    /// <summary>
    /// Rebuilds the research list by walking the data rows from the highest index down. Rows that
    /// are null or whose CVImageID is 10010 are skipped, and every created entry is recorded in
    /// thisCVRList.
    /// </summary>
    void InitCVResearch()
    {
        NGUITools.ClearChildren(CVResearchListParent.transform, false);
        for (int i = ExlDataMgr.CVData.GetRowCount(); i >= 0; i--)
        {
            ExlRow RowInfo = ExlDataMgr.CVData.GetRowByIndex(i);
            if (RowInfo != null && (int)RowInfo.GetRowField(ExlField_CVData.CVImageID) != 10010)
            {
                GameObject obj = NGUITools.AddChild(CVResearchListParent, cvResearchlistPrefab);
                CVResearchList list = obj.GetComponent<CVResearchList>();
                list.Init(RowInfo, false);
                // The sort field is zero-padded to two digits, e.g. sort 5 becomes "05", so object
                // names compare in numeric order up to 99.
                list.gameObject.name = string.Format("{0:d2}", (int)RowInfo.GetRowField(ExlField_CVData.sort));
                list.GuideTarget.name = "CVResearchList" + RowInfo.GetRowField(ExlField_CVData.CVPieceID);
                thisCVRList.Add(list);
            }
        }
        // Invoke finds methods by string name, so renaming RefreshCVPiece, SetDragAmount,
        // SendToGuide or SetGuide2 would silently stop these delayed calls.
        Invoke("RefreshCVPiece", 0.1f);
    }
    /// <summary>
    /// Re-lays out the research table and then its scroll view; callers delay this so the entries
    /// exist before they are positioned.
    /// </summary>
    void RefreshCVPiece()
    {

        CVResearchListParent.GetComponent<UITable>().Reposition();
        CVResearchListParent.transform.parent.GetComponent<UIScrollView>().RepositionLate();
    }

    /// <summary>
    /// Scrolls the research list back to its start, but only while guide 27 is active.
    /// </summary>
    void SetDragAmount()
    {
        if (UIGuideMgr.Instance != null)
        {
            if (UIGuideMgr.gettype() && UIGuideMgr.Instance.GuideId == 27)
            {
                CVResearchListParent.transform.parent.GetComponent<UIScrollView>().SetDragAmount(0, 0, false);
            }
        }
    }
    //发送指引完成
    void SendToGuide()
    {
        Game.C2CGuide();
    }


    /// <summary>
    /// Research entries created by InitCVResearch; refreshed by CVPieceRefreach and cleared in
    /// OnDisable.
    /// </summary>
    private List<CVResearchList> thisCVRList = new List<CVResearchList>();
    /// <summary>
    /// Position (1-based) to carrier data; GetIndex values are keys into this dictionary.
    /// </summary>
    private Dictionary<int, S2CAirCraftCarrier> Children = new Dictionary<int, S2CAirCraftCarrier>();

    /// <summary>
    /// Refreshes every research entry when piece counts change; before the research tab is first
    /// opened the list is empty and only the loading indicator closes.
    /// </summary>
    void CVPieceRefreach()
    {
        for (int i = 0; i < thisCVRList.Count; i++)
        {
            thisCVRList[i].Refresh();
        }
        LittleLoading.Close();
    }

    /// <summary>
    /// Calls OnClickCVUp on each non-null research entry; it is run when leaving for the base tab
    /// or revisiting the research tab.
    /// </summary>
    public void SetCVRTipsClose()
    {
        for (int i = 0; i < thisCVRList.Count; ++i)
        {
            if (thisCVRList[i] != null)
            {
                thisCVRList[i].OnClickCVUp();
            }
        }
    }

    /// <summary>
    /// Touches the sprite only when its state would change, and does nothing if it is not assigned.
    /// </summary>
    void SetCanGetSpr(bool active)
    {
        if (CanGetSprObj != null && CanGetSprObj.activeSelf != active)
            CanGetSprObj.SetActive(active);
    }
    /// <summary>
    /// Decides whether the receivable sprite shows. Config 89 gives a building id and a minimum
    /// level; if that building is missing or below the level, the sprite hides. Otherwise the first
    /// carrier row that meets its level threshold decides the result, and if no row decides, the
    /// sprite keeps its previous state.
    /// </summary>
    void CanReveice()
    {
        int BuildingId = int.Parse(ExlField_GameConfig.GetArg1(89));
        var buildingInfo = Game.CityMgr.GetBuildingInfoById(BuildingId);
        if (buildingInfo == null)
        {
            SetCanGetSpr(false);
            return;
        }
        int BaseLevel = int.Parse(ExlField_GameConfig.GetArg2(89));
        if (buildingInfo.level < BaseLevel)
        {
            SetCanGetSpr(false);
            return;
        }
        // Per row, GetNum is how many can be received, ReceiveNum is how many already were, and
        // BaseLevel is a comma list of building-level thresholds compared against building 1.
        for (int i = 0; i < ExlDataMgr.CVData.GetRowCount(); i++)
        {
            ExlRow TempRowInfo = ExlDataMgr.CVData.GetRowByIndex(i);
            if (TempRowInfo == null)
                continue;
            int CVId = (int)TempRowInfo.GetRowField(ExlField_CVData.CVImageID);
            int ReceiveNum = Game.CVMgr.GetCVReceiveCount(CVId);
            int GetNum = int.Parse(TempRowInfo.GetRowField(ExlField_CVData.GetNum).ToString());
            string[] strLevel = TempRowInfo.GetRowField(ExlField_CVData.BaseLevel).ToString().Split(',');
            int TempLevel = 0;
            if (GetNum > 0)
            {
                var temp = Game.CityMgr.GetBuildingInfoById(1);
                int CVLevel = temp.level;
                // First receipt uses the first threshold: with BaseLevel "5,10", GetNum 2 and a
                // building level of 6, 2 - 0 > 0, so the sprite shows and the loop stops.
                if (ReceiveNum == 0)
                {
                    TempLevel = int.Parse(strLevel[0]);
                    if (CVLevel >= TempLevel)
                    {
                        if (GetNum - ReceiveNum <= 0)
                            SetCanGetSpr(false);
                        else
                            SetCanGetSpr(true);
                        break;
                    }
                }
                else if (ReceiveNum == 1)
                {
                    // TempLevel is still 0 here, so this check passes for any non-negative level.
                    // The real threshold is chosen below: entry 0 when GetNum is 1, entry 1 when
                    // GetNum is 2. For example, "5,10" with level 8 fails 10 and moves on to the
                    // next row, while level 12 passes and shows the sprite because 2 - 1 > 0.
                    if (CVLevel >= TempLevel)
                    {
                        if (GetNum == 1)
                            TempLevel = int.Parse(strLevel[0]);
                        else if (GetNum == 2)
                            TempLevel = int.Parse(strLevel[1]);
                        if (CVLevel >= TempLevel)
                        {
                            if (GetNum - ReceiveNum <= 0)
                                SetCanGetSpr(false);
                            else
                                SetCanGetSpr(true);
                            break;
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// 打开升级界面
    /// </summary>
    void InitUpgrade()
    {
        // The upgrade panel child is created once and reused; each call re-initialises it with
        // BuildInfo, so BuildInfo must already be set by InitStrongholdUI.
        if (buildingUpdateMgr == null)
        {
            buildingUpdateMgr = NGUITools.AddChild(UpdatePanel, BuildingUpdatePrefab).GetComponent<BuildingUpItemList>();
        }
        buildingUpdateMgr.Init(BuildInfo, BuildingCreateOrUpgradeState.EUpgrade);
    }
    /// <summary>
    /// produceId of the selected carrier; -1 until SetInfoShow runs. GetIndex, UpdateCV and the
    /// strengthen window all depend on it.
    /// </summary>
    private int curCVProduceId = -1;
    string curCVNameStr = string.Empty;
    /// <summary>
    /// Records the selected carrier and fills the info area. The ids are stored before the data row
    /// lookup, so even when the row is missing, later GetIndex and UpdateCV calls follow this
    /// carrier while the labels and colours keep their old values.
    /// </summary>
    public void SetInfoShow(S2CAirCraftCarrier cvInfo, bool isList, CVList cvList = null)
    {
        if (isList && cvList != null)
        {
            curCVlist = cvList;
        }
        curCVProduceId = cvInfo.produceId;
        curCVInfoId = cvInfo.infoId;
        curCVFormatinoId = cvInfo.formationId;
        curCVLine = ExlDataMgr.CVData.GetRowById(cvInfo.infoId);
        if (curCVLine == null)
        {
            return;
        }
        curCVNameStr = ExlDataMgr.GetTranslation(curCVLine.GetRowField(ExlField_CVData.CVName).ToString());
        curSellPriceStr = (int)curCVLine.GetRowField(ExlField_CVData.CVSale);
        SetLv(cvInfo.colorQuality);
        // The strengthen label shows its text followed by the skill point count, and the red point
        // appears whenever at least one point is available.
        StrengthenBtnLabel.text = ExlDataMgr.GetText(5011) + " " + cvInfo.skillPoint.ToString();
        RedPoint.SetActive(cvInfo.skillPoint > 0);
        CVDesObj.Init(cvInfo);

    }
    /// <summary>
    /// Colours the quality frame for qualities 1 to 5; any other value leaves the previous colours
    /// in place.
    /// </summary>
    void SetLv(int lv)
    {
        if (lv == 1)
        {
            CVPinZhiDi.color = new Color(186f / 255f, 186f / 255f, 186f / 255f, 1f);
            CVPinZhiDiFun.SetPinColor(Color.white);
            CVPinZhiDiFun.SetDiColor(new Color(1f, 1f, 1f, 174f / 255f));
            CVPinZhiBgXiao1.color = Color.white;
            CVPinZhiBgXiao2.color = Color.white;
        }
        else if (lv == 2)
        {
            CVPinZhiDi.color = new Color(24f / 255f, 141f / 255f, 4f / 255f);
            CVPinZhiDiFun.SetPinColor(new Color(109f / 255f, 246f / 255f, 60f / 255f));
            CVPinZhiDiFun.SetDiColor(new Color(99f / 255f, 219f / 255f, 52f / 255f));
            CVPinZhiBgXiao1.color = new Color(58f / 255f, 1f, 87f / 255f);
            CVPinZhiBgXiao2.color = new Color(58f / 255f, 1f, 87f / 255f);
        }
        else if (lv == 3)
        {
            CVPinZhiDi.color = new Color(16 / 255f, 97f / 255f, 173f / 255f);
            CVPinZhiDiFun.SetPinColor(new Color(105f / 255f, 200f / 255f, 246f / 255f));
            CVPinZhiDiFun.SetDiColor(new Color(15f / 255f, 146f / 255f, 1f));
            CVPinZhiBgXiao1.color = new Color(96f / 255f, 222f / 255f, 1f);
            CVPinZhiBgXiao2.color = new Color(96f / 255f, 222f / 255f, 1f);
        }
        else if (lv == 4)
        {
            CVPinZhiDi.color = new Color(137f / 255f, 31f / 255f, 130f / 255f);
            CVPinZhiDiFun.SetPinColor(new Color(243f / 255f, 105f / 255f, 246f / 255f));
            CVPinZhiDiFun.SetDiColor(new Color(1f, 68f / 255f, 250f / 255f));
            CVPinZhiBgXiao1.color = new Color(1f, 0f, 237f / 255f);
            CVPinZhiBgXiao2.color = new Color(1f, 0f, 237f / 255f);
        }
        else if (lv == 5)
        {
            CVPinZhiDi.color = new Color(212 / 255f, 75 / 255f, 0f);
            CVPinZhiDiFun.SetPinColor(new Color(255f / 255f, 142f / 255f, 0));
            CVPinZhiDiFun.SetDiColor(new Color(214f / 255f, 66f / 255f, 0f));
            CVPinZhiBgXiao1.color = new Color(1f, 181f / 255f, 49f / 255f);
            CVPinZhiBgXiao2.color = new Color(1f, 181f / 255f, 49f / 255f);
        }
    }

    public void ShowDes()
    {
        if (CVDesObj != null)
        {
            CVDesObj.SetDesActive(true);
        }
    }
    public void HideDes()
    {
        if (CVDesObj != null)
        {
            CVDesObj.SetDesActive(false);
        }
    }
    /// <summary>
    /// 航母基地按钮
    /// </summary>
    public void OnClickBaseBtn()
    {
        CVBaseBtn.GetComponent<UIRadioButton>().Set(true);
        CVResearchBtn.GetComponent<UIRadioButton>().Set(false);
        CVUpdateBtn.GetComponent<UIRadioButton>().Set(false);
        SetCVRTipsClose();
        BaseBottomBtn.SetActive(true);
        BaseBottomBg.SetActive(false);
        ResearchBottomLab.gameObject.SetActive(false);
        // For the tab buttons, 0 is passed for the tab being shown and 1 for the others; the same
        // pattern recurs in the other tab handlers.
        Game.Instance.ChangeRadioButton(0, CVBaseBtn.gameObject, 120);
        Game.Instance.ChangeRadioButton(1, CVResearchBtn.gameObject, 120);
        Game.Instance.ChangeRadioButton(1, CVUpdateBtn.gameObject, 120);
        CVBasePanel.SetActive(true);
        CVBaseSpritePanel.SetActive(true);
        CVResearchPanel.SetActive(false);
        CVUpdatePanel.SetActive(false);
        isClickBaseBtn = true;
        isClickResearchBtn = false;
        isClickUpdateBtn = false;

    }

    /// <summary>
    /// 航母研究按钮
    /// </summary>
    public void OnClickResearchBtn()
    {
        // Research needs building 1 to be unlocked and at the level from config 89. When it is
        // closed, a message is shown and the radio buttons are put back on whichever tab was
        // active.
        if (!CheckBuildOpen(89))
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(-127006);
            if (isClickBaseBtn)
            {
                CVBaseBtn.GetComponent<UIRadioButton>().Set(true);
            }
            CVResearchBtn.GetComponent<UIRadioButton>().Set(false);
            if (isClickUpdateBtn)
            {
                CVUpdateBtn.GetComponent<UIRadioButton>().Set(true);
            }
        }
        else
        {
            OnClickResearchBtn1();
        }
        
    }
    
    /// <summary>
    /// The first visit builds the research list; later visits only close tips and reposition. The
    /// delayed calls then reposition the table again, reset the scroll for the guide, and report
    /// guide progress, in that order.
    /// </summary>
    void OnClickResearchBtn1()
    {
        CVBaseBtn.GetComponent<UIRadioButton>().Set(false);
        CVResearchBtn.GetComponent<UIRadioButton>().Set(true);
        CVUpdateBtn.GetComponent<UIRadioButton>().Set(false);
        if (isFrist)
        {
            InitCVResearch();
            isFrist = false;
        }
        else
        {
            SetCVRTipsClose();
            RefreshCVPiece();
        }
        BaseBottomBtn.SetActive(false);
        BaseBottomBg.SetActive(true);
        ResearchBottomLab.gameObject.SetActive(true);
        CVBasePanel.SetActive(false);
        CVBaseSpritePanel.SetActive(false);
        CVResearchPanel.SetActive(true);
        CVUpdatePanel.SetActive(false);
        isClickBaseBtn = false;
        isClickResearchBtn = true ;
        isClickUpdateBtn = false;
        Game.Instance.ChangeRadioButton(1, CVBaseBtn.gameObject, 120);
        Game.Instance.ChangeRadioButton(0, CVResearchBtn.gameObject, 120);
        Game.Instance.ChangeRadioButton(1, CVUpdateBtn.gameObject, 120);
        Invoke("RefreshCVPiece", 0.22f);
        Invoke("SetDragAmount", 0.3f);

        Invoke("SendToGuide", 0.5f);
    }
    /// <summary>
    /// Last level threshold read by CheckBuildOpen; kept as a field but only read inside that
    /// method.
    /// </summary>
    int _level;
    /// <summary>
    /// 检测建筑解锁状态和解锁等级
    /// </summary>
    private bool CheckBuildOpen(int configId)
    {
        S2CBuildingInfo buildingInfo = null;
        bool _isOpen = false;
        // Arg2 of the config row is the required level; if the row is missing, the building counts
        // as closed.
        ExlRow TempRowInfo = ExlDataMgr.GameConfig.GetRowById(configId);

        if (TempRowInfo != null)
        {
            _level = int.Parse(TempRowInfo.GetRowField(ExlField_GameConfig.Arg2).ToString());
            buildingInfo = Game.CityMgr.GetBuildingInfoById(1);
            // Both conditions must hold: building 1 must reach the level and also be unlocked.
            if (buildingInfo.level >= _level && buildingInfo.unlock > 0)
            {
                _isOpen = true;
            }
        }
        return _isOpen;
    }

    /// <summary>
    /// 航母升级按钮
    /// </summary>
    public void OnClickUpdateBtn()
    {
        CVBaseBtn.GetComponent<UIRadioButton>().Set(false);
        CVResearchBtn.GetComponent<UIRadioButton>().Set(false);
        CVUpdateBtn.GetComponent<UIRadioButton>().Set(true);
        // Builds or re-initialises the upgrade panel before it is shown, and closes the carrier
        // description, which belongs to the base tab.
        InitUpgrade();
        if (CVDesObj != null)
        {
            CVDesObj.SetDesActive(false);
        }
        BaseBottomBtn.SetActive(false);
        BaseBottomBg.SetActive(true);
        ResearchBottomLab.gameObject.SetActive(false);
        Game.Instance.ChangeRadioButton(1, CVBaseBtn.gameObject, 120);
        Game.Instance.ChangeRadioButton(1, CVResearchBtn.gameObject, 120);
        Game.Instance.ChangeRadioButton(0, CVUpdateBtn.gameObject, 120);
        isClickBaseBtn = false;
        isClickResearchBtn = false;
        isClickUpdateBtn = true;
        CVBasePanel.SetActive(false);
        CVBaseSpritePanel.SetActive(false);
        CVResearchPanel.SetActive(false);
        CVUpdatePanel.SetActive(true);
        // Reports guide progress, then hides the finger and the first weak guide before opening
        // the second one.
        Game.C2CGuide();

        CVBaseBtn.GetComponent<UIRadioButton>().Set(false);
        SetGuide(false);
        WorldUIMain.Instance.HideWeakGuide();
        WorldUIMain.Instance.OpenSecondWeakGuide();
    }

    /// <summary>
    /// 左边的列表
    /// </summary>
    public void OnClickLeft()
    {   
        // Shows the previous carrier in CVListObj2, falling back to two positions back if the
        // previous key is absent. The arrows in LaterInitCVInfo normally stop at position 1, and a
        // -100 index matches no key, so nothing moves.
        int index = GetIndex();
        if (Children.ContainsKey(index - 1))
        {
            if (CVListObj2.transform.localPosition.x > -340 || CVListObj2.transform.localPosition.x < 340)
            {
                CVListObj2.Init(Children[index - 1], index - 1, 1);
                DisplayUpQualityRedDot(Children[index - 1]);
                CVListObj2.Move(ListState.Left);
                CVListObj1.Move(ListState.Right);
                JudgeLevelRedDot();
            }
        }
        else if (Children.ContainsKey(index - 2))
        {
            if (CVListObj2.transform.localPosition.x > -340 || CVListObj2.transform.localPosition.x < 340)
            {
                CVListObj2.Init(Children[index - 2], index - 2, 1);
                DisplayUpQualityRedDot(Children[index - 2]);
                CVListObj2.Move(ListState.Right);
                CVListObj1.Move(ListState.Left);
                JudgeLevelRedDot();
            }
        }
    }

    /// <summary>
    /// 右边的列表
    /// </summary>
    public void OnClickRight()
    {
        // Mirror of OnClickLeft toward higher positions; both branches use the same slide states.
        int index = GetIndex();
        if (Children.ContainsKey(index + 1))
        {
					if (CVListObj2.transform.localPosition.x > -340 || CVListObj2.transform.localPosition.x < 340)
					{
							CVListObj2.Init(Children [index + 1], index + 1, 1);
                            DisplayUpQualityRedDot(Children[index + 1]);
							CVListObj2.Move (ListState.NessLeft);
							CVListObj1.Move (ListState.NessRight);
                            JudgeLevelRedDot();
					}
        }
        else if (Children.ContainsKey(index + 2))
        {
					if (CVListObj2.transform.localPosition.x > -340 || CVListObj2.transform.localPosition.x < 340)
					{
							CVListObj2.Init(Children[index + 2], index + 2, 1);
                            DisplayUpQualityRedDot(Children[index + 2]);
							CVListObj2.Move (ListState.NessLeft);
							CVListObj1.Move (ListState.NessRight);
                            JudgeLevelRedDot();
					}
        }
    }

    /// <summary>
    /// 列表初始位置
    /// </summary>
    void ListObjReSet()
    {
		// Returns both list objects to their starting slots; called only when the window is opened
		// through InitStrongholdUI.
		CVListObj1.Move (ListState.Original);
		CVListObj2.Move (ListState.OriginalOne);
    }

    /// <summary>
    /// 初始化位置
    /// </summary>
    void InitPosition()
    {
        if (Children.ContainsKey(1))
        {
        }
    }

    /// <summary>
    /// 获用索引
    /// </summary>
    /// <returns>The index.</returns>
    int GetIndex()
    {
        // CVListObj1 is checked first; whichever object shows the selected produceId supplies the
        // 1-based position, and -100 (never a Children key) means neither does.
        if (CVListObj1 != null && CVListObj1.CVProduceId == curCVProduceId)
        {
            return CVListObj1.curIndex;
        }
        if (CVListObj2 != null && CVListObj2.CVProduceId == curCVProduceId)
        {
            return CVListObj2.curIndex;
        }
        return -100;
    }
   

    /// <summary>
    /// 强化界面
    /// </summary>
    public void OnClickStrengthBtn()
    {
        // Opens the skill window for the carrier recorded by the last SetInfoShow call.
        ComponentBase ins =  WorldUIMain.Instance.OpenWindowsBase("Prefabs/Base/CVSkillPanel",false);
        (ins as CVSkillPanel).InitCVSkillTree(curCVProduceId,curCVInfoId);
    }

    public void OnClickUpgrade()
    {
        
        // The experience item box passed on to the level-up window.
        ItemBox extBox = ItemBox.HeroExp;
        
        ComponentBase ins = WorldUIMain.Instance.OpenUIWindowBase("Prefabs/Items/ItemCommon", SortLayer.Normal);

        // Children[GetIndex()] assumes the selected carrier is in one of the two list objects;
        // -100 is not a key in Children.
        if (ins == null)
            return;
        (ins as ItemCommon).InitBaseLevelUI(Children[GetIndex()], (int) extBox);
    }
    /// <summary>
    /// 航母突破
    /// </summary>
    public void OnClickUpQua()
    {
        var tmpInfo = Children[GetIndex()];
        // The maximum-quality check runs before the level gate, so a maxed carrier gets message
        // -127049 whatever the base level is.
        if(Game.CVMgr.JudgeQualityMaxLevel(tmpInfo.infoId,tmpInfo.colorQuality))
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(-127049);
            return;
        }
        // Config 154 gives the carrier base level needed for quality upgrades; the message gets
        // that level as a parameter.
        int level = int.Parse(ExlField_GameConfig.GetArg1(154));//   突破开启等级
        if (Game.CityMgr.BuildLevel(BuildingType.CVBase) < level)
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(-127048, false, level);
            return;
        }
        ComponentBase ins = WorldUIMain.Instance.OpenWindowsBase("Prefabs/Base/CVBaseClassUIPrefab", false);
        ins.InitUI(Children[GetIndex()]);
    }

    void GetCV(S2CAirCraftCarrier newinfo)
    {
        LittleLoading.Close();
        // The success panel is shown only when the new carrier's infoId has a data row; otherwise
        // only the loading indicator closes.
        ExlRow tmpRow = ExlDataMgr.CVData.GetRowById(newinfo.infoId);
        if (tmpRow != null)
        {
            // All panels and windows are closed first so the success panel is shown alone under
            // CenterCityUI.
            WorldUIMain.Instance.CloseAllUIPanel();
            WorldUIMain.Instance.CloseAllWindows();
            GameObject CVGetSuccessPanel = GameAssetCache.LoadPrefab("Prefabs/Base/CVGetSuccessPanel") as GameObject;
            GameObject _showHeroSuccessPanel = NGUITools.AddChild(WorldUIMain.Instance.CenterCityUI, CVGetSuccessPanel);
            // The quality comes from the newly received carrier.
            _showHeroSuccessPanel.GetComponent<CVGetSuccessUI>().Init(tmpRow, newinfo.colorQuality);
            
            Singleton<MessageTotalMgr>.Instance.PushMessage(222, false, tmpRow.GetRowField(ExlField_CVData.CVImageID));
        }
    }

    /// <summary>
    /// 设置指引信息
    /// </summary>
    void SetGuide()
    {
        // Defers the finger check by half a second.
        Invoke("SetGuide2", 0.5f);
    }
    void SetGuide2()
    {
        // Reads BuildInfo, so this must run after InitStrongholdUI stores it. The finger shows
        // only at building level exactly 2 and only when the guide manager does not report the
        // exit state.
        int tLevel = BuildInfo.level;
        if (tLevel != 2)
        {
            SetGuide(false);
            return;
        }
        if (UIGuideMgr.Instance != null)
        {
            if (UIGuideMgr.Instance.ISGuideforExit())
            {
                SetGuide(false);
                return;
            }
        }
        SetGuide(true);
    }

    /// <summary>
    /// Toggles the guide finger; quietly does nothing if it is not assigned.
    /// </summary>
    void SetGuide(bool temp)
    {
        if (GuideFingerObj == null)
            return;
        GuideFingerObj.SetActive(temp);
    }
    /// <summary>
    /// Any window-effect event hides the finger, whatever its flag value.
    /// </summary>
    void CancleGuide(bool temp)
    {
        SetGuide(false);
    }


    /// <summary>
    /// The level red dot reflects only whether any item from the experience box is owned, not which
    /// carrier is selected.
    /// </summary>
    void JudgeLevelRedDot()
    {
        if (LevelRedDot == null)
            return;
        if (Game.ItemsMgr.ContainsItemByBoxId((int)ItemBox.HeroExp))
        {
            if (!LevelRedDot.gameObject.activeSelf)
                LevelRedDot.gameObject.SetActive(true);
        }
        else
        {
            if (LevelRedDot.gameObject.activeSelf)
                LevelRedDot.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The changed itemId is not read; any item change recomputes both red dots for the selected
    /// carrier.
    /// </summary>
    private void ItemS2CUpdate(int itemId)
    {
        JudgeLevelRedDot();
        if (Children.ContainsKey(GetIndex()))
            DisplayUpQualityRedDot(Children[GetIndex()]);
    }

    /// <summary>
    /// Shows the quality red dot when the carrier manager says this carrier can be upgraded, and
    /// switches it only when the state differs.
    /// </summary>
    void DisplayUpQualityRedDot(S2CAirCraftCarrier info)
    {
        if (Game.CVMgr.JudgeCanUpQua(info))
        {
            if (!UpQualityRedDot.gameObject.activeSelf)
                UpQualityRedDot.gameObject.SetActive(true);
        }
        else
        {
            if (UpQualityRedDot.gameObject.activeSelf)
                UpQualityRedDot.gameObject.SetActive(false);
            
        }
    }
    /// <summary>
    /// Only resource type 1 can change the quality red dot, so other types return right after the
    /// log line.
    /// </summary>
    void OnResourceUpdate(int type)
    {
        GameDebug.Log(type + " : " + Game.Instance.ClientRoleInfo.uranium, "MyDebug=");
        if (type !=1)
            return;
        if (Children.ContainsKey(GetIndex()))
            DisplayUpQualityRedDot(Children[GetIndex()]);
    }
}

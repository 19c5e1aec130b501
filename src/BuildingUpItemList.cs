/*
 * Builds and refreshes the upgrade panel for one city building. For the building passed to Init,
 * it lists the next level's prerequisites and costs, the boosts and power the upgrade adds, and a
 * build-queue timer bar; for type 1 buildings it also lists level-up item rewards, and on demand
 * it fills a per-level detail window. Row widgets are pooled: CleanChild deactivates every child
 * of the two grids, and the three GetFree helpers reactivate an inactive child or instantiate a
 * prefab, so each Init redraws into the same objects. Awake hooks five Game events whose handlers
 * set buildinginfo.state to 3 and rerun Init on the stored buildinginfo, so resource, item, city
 * and queue changes all redraw the panel. Init ends by switching its GameObject off and on, which
 * reruns OnEnable's gold and upgrade-state refresh.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Attached to the upgrade panel root. The Inspector fields below wire it to the two grids, the
/// section titles, the max and non-max views, and the CommonBuildingUpUIMgr that receives the
/// upgrade state and gold price.
/// </summary>
public class BuildingUpItemList : MonoBehaviour
{
    /// <summary>
    /// Parent for both the requirement rows from GetFreeItem and the boost and power rows from
    /// GetFreeRewardObj. CleanChild hides all its children at once, and resetPosition lays them out
    /// again through its UITable.
    /// </summary>
    public GameObject TopRequireGrid;
    /// <summary>
    /// Holds the AirChipItemList entries shown only for type 1 buildings. It must carry a UITable,
    /// because Init calls RepositionLate on it right after filling it.
    /// </summary>
    public GameObject PlaneRewardGrid;
    /// <summary>
    /// Section titles that CleanChild reactivates on every redraw; no code in this class hides them
    /// again.
    /// </summary>
    public GameObject UpItem1Title;
    public GameObject UpItem2Title;
    public GameObject UpItemFlagTitle;
    public GameObject planeItemFlagTitle;
    /// <summary>
    /// Init shows MaxPanel and hides UnMaxPanel and UnMaxBgPanel once the level reaches the
    /// configured cap, and does the reverse below the cap.
    /// </summary>
    public GameObject MaxPanel;
    public GameObject UnMaxPanel;
    public GameObject UnMaxBgPanel;
    /// <summary>
    /// Gets the upgrade state flag from CityBuildNeedChecker.CheckBuildUpState in both OnEnable and
    /// Init, and gets the summed gold price from Init. Init null-checks it, but OnEnable does not.
    /// </summary>
    public CommonBuildingUpUIMgr BuildingUI;
    /// <summary>
    /// Hidden while this building's own queue entry is running so the timer bar from AddQueueTime
    /// can take its place, and shown again whenever AddQueueTime finds no matching entry.
    /// </summary>
    public GameObject UpgradeBtnBottom;    //升级按钮位置

    GameObject Require;
    /// <summary>
    /// Reward row prefab, loaded on the first call to GetFreeRewardObj and then reused for every
    /// later instantiation.
    /// </summary>
    GameObject buildingrewarditem;
    /// <summary>
    /// Rows of the upgrade table for level+1 and for the current level, both set by Init. When
    /// nextLine is null, OnEnable skips the state check and RefreshGold does nothing.
    /// </summary>
    ExlRow nextLine;
    ExlRow curLine;
    bool canClickUpgradeBtn = true;

    [HideInInspector]
    public net_pb.S2CBuildingInfo buildinginfo;
    /// <summary>
    /// Name of the per-building upgrade table, taken from the Building row's Upgrade column. It is
    /// passed to ExlDataMgr.GetDataByName, to ExlField_BuildingUpgradeCommon.Init and to
    /// CheckBuildUpState in OnEnable.
    /// </summary>
    string upgradeDataName;
    /// <summary>
    /// Icon paths for the three boost slots, copied from Res_1 to Res_3 of the Building row and
    /// handed to SetRewardTitle.
    /// </summary>
    string InfoRes1;
    string InfoRes2;
    string InfoRes3;
    string powerPlus;
    /// <summary>
    /// Mode of each boost slot, from the Building row. A value of 1 shows a RoleBoosts delta, 0
    /// shows a translated title and text, and any other value shows nothing for that slot.
    /// </summary>
    int InfoIf1;
    int InfoIf2;
    int InfoIf3;
    /// <summary>
    /// Boost amounts at the current level, which are subtracted from the next level's amounts to
    /// get the displayed delta. If the current-level row is missing, these fields and curPower keep
    /// the values from the previous Init, starting from zero.
    /// </summary>
    int curInfo1Num;
    int curInfo2Num;
    int curInfo3Num;
    /// <summary>
    /// True only between OnEnable and OnDisable; QueueTimeUpdate schedules SendGuide only while it
    /// is set.
    /// </summary>
    bool CanSendForGuide = false;
    int curPower = 0;
    /// <summary>
    /// Running counter used to build child names and passed to SetBgTitle and InitReward. Only
    /// SetName increments it and no code here resets it, so the numbers keep climbing across Init
    /// calls.
    /// </summary>
    int index = 1;
    /// <summary>
    /// Pools of instantiated row widgets. An entry counts as free when its GameObject is inactive,
    /// and CleanChild makes every entry free at the start of each Init.
    /// </summary>
    List<CityBUildingRequireItemMgr> totalItem = new List<CityBUildingRequireItemMgr>();
    List<BuildingRewardItem> totalReward = new List<BuildingRewardItem>();
    List<AirChipItemList> totalPlaneReward = new List<AirChipItemList>();

    /// <summary>
    /// Item ids and counts that RefreshGold prices. Each id is priced with its matching count
    /// unless the id is -1.
    /// </summary>
    int needItemId1 = 0;
    int needItemId2 = 0;
    int needItemId3 = 0;
    int needItemNum1 = 0;
    int needItemNum2 = 0;
    int needItemNum3 = 0;

    /// <summary>
    /// Static handle assigned in Awake, so it refers to whichever instance woke last.
    /// </summary>
    public static BuildingUpItemList CB;

    /// <summary>
    /// BuildUpdate resets this flag to true whenever the city data event fires.
    /// </summary>
    public bool CanClickUpgradeBtn
    {
        set { canClickUpgradeBtn = value; }
        get { return canClickUpgradeBtn; }
    }

    [HideInInspector]
    public bool QueueTimeState = false;
    /// <summary>
    /// Id of the building from the last Init. A queue entry of type 1 belongs to this building when
    /// its args.values[0] parses to this value.
    /// </summary>
    int curLandId;
    /// <summary>
    /// Queue timer bar, created lazily by AddQueueTime as a child of this GameObject and reused
    /// afterwards. It is closed before each rebuild and closed again when its queue finishes.
    /// </summary>
    QueueTimeBuildList QueueTimeBottom = null;//队列
    /// <summary>
    /// Building-queue entries fetched during Init; their count decides whether a queue requirement
    /// row is added.
    /// </summary>
    List<net_pb.PBQueueTimeInfo> buildQueueTimeInfo;
    /// <summary>
    /// The last queue entry seen, either from AddQueueTime's match or from QueueTimeFinish's
    /// argument. QueueTimeFinish compares the finished type and index against it.
    /// </summary>
    net_pb.PBQueueTimeInfo _queueTimeInfo;

    /// <summary>
    /// Subscribes here and unsubscribes only in OnDestroy, so the handlers keep redrawing the panel
    /// while it is disabled.
    /// </summary>
    void Awake()
    {
        CB = this;
        Game.Instance.QueueTimeUpdate += QueueTimeUpdate;
        Game.Instance.QueueTimeFinshInMgr += QueueTimeFinish;
        Game.Instance.OnResourceUpdate += ResourceUpdate;
        Game.Instance.ItemUpdate += ItemUpdate;
        Game.Instance.MainCityDataEvt += BuildUpdate;
    }

    void OnDestroy()
    {
        Game.Instance.QueueTimeUpdate -= QueueTimeUpdate;
        Game.Instance.QueueTimeFinshInMgr -= QueueTimeFinish;
        Game.Instance.OnResourceUpdate -= ResourceUpdate;
        Game.Instance.ItemUpdate -= ItemUpdate;
        Game.Instance.MainCityDataEvt -= BuildUpdate;
    }

    /// <summary>
    /// Runs on every activation, including the off-and-on switch at the end of Init, so the state
    /// flag handed to BuildingUI is recomputed after each redraw.
    /// </summary>
    void OnEnable()
    {
        CanSendForGuide = true;
        RefreshGold();

        if(nextLine != null)
        {
            // Here upgradeDataName is passed as the second argument, whereas Init passes null for
            // the same check.
            int flag = CityBuildNeedChecker.CheckBuildUpState(nextLine,upgradeDataName);
            BuildingUI.SetActiveState(flag);
        }
    }

    void OnDisable()
    {
        CanSendForGuide = false;
    }

    /// <summary>
    /// Every handler below follows the same pattern: it sets buildinginfo.state to 3 and then
    /// redraws through UpBuildingInit, which simply forwards to Init. This one also re-allows
    /// clicks on the upgrade button.
    /// </summary>
    void BuildUpdate()
    {
        CanClickUpgradeBtn = true;
        buildinginfo.state = 3;
        UpBuildingInit(buildinginfo, BuildingCreateOrUpgradeState.EUpgrade);
    }

    /// <summary>
    /// The id is ignored; the whole panel is rebuilt.
    /// </summary>
    void UnlockOk(int id)
    {
        buildinginfo.state = 3;
        UpBuildingInit(buildinginfo, BuildingCreateOrUpgradeState.EUpgrade);
    }

    /// <summary>
    /// Any item change redraws everything, whichever item id arrives.
    /// </summary>
    void ItemUpdate(int id)
    {
        buildinginfo.state = 3;
        UpBuildingInit(buildinginfo, BuildingCreateOrUpgradeState.EUpgrade);      
    }

    /// <summary>
    /// The resource type is ignored; any resource change triggers a full redraw.
    /// </summary>
    void ResourceUpdate(int type)
    {
        buildinginfo.state = 3;
        UpBuildingInit(buildinginfo, BuildingCreateOrUpgradeState.EUpgrade);      
    }

    /// <summary>
    /// When info is null, the previously remembered _queueTimeInfo is used for the comparison
    /// instead.
    /// </summary>
    void QueueTimeFinish(QueueTimeType type, int index, net_pb.PBQueueTimeInfo info)
    {
        List<net_pb.PBQueueTimeInfo> queueList = Game.QueTimeMgr.GetBuildingTimeInfo(QueueTimeType.QUEUE_BUILDING);
        if (info != null)
        {
            _queueTimeInfo = info;
        }
        // A matching type and index means this panel's own queue has ended. The upgrade button
        // comes back and the timer bar closes before the redraw, and the else branch performs the
        // same redraw without touching either.
        if (_queueTimeInfo.type == (int)type && _queueTimeInfo.index == index)
        {           
            UpgradeBtnBottom.SetActive(true);
            if (QueueTimeBottom != null)
                QueueTimeBottom.Close();

            buildinginfo.state = 3;
            UpBuildingInit(buildinginfo, BuildingCreateOrUpgradeState.EUpgrade);          
        }
        else
        {          
            buildinginfo.state = 3;
            UpBuildingInit(buildinginfo, BuildingCreateOrUpgradeState.EUpgrade);         
        }
    }

    void QueueTimeUpdate(net_pb.PBQueueTimeInfo ays)
    {
        // A type 1 entry whose first argument parses to this building's id means this building's
        // timer changed, so the button is hidden and AddQueueTime rebuilds the bar. The &&
        // short-circuit keeps int.Parse from running on entries of other types.
        if (ays.type == 1 && int.Parse(ays.args.values[0]) == curLandId)
        {
            UpgradeBtnBottom.SetActive(false);
            AddQueueTime();
        }
        buildinginfo.state = 3;
        UpBuildingInit(buildinginfo, BuildingCreateOrUpgradeState.EUpgrade);

		// The guide step is sent half a second later through Invoke, and only while the panel is
		// enabled.
		if(CanSendForGuide)
		   Invoke ("SendGuide",0.5f);
    }

	/// <summary>
	/// Target of the delayed Invoke in QueueTimeUpdate; it is called by its string name, so
	/// renaming it breaks that call.
	/// </summary>
	void SendGuide()
	{
		Game.C2CGuide ();
	}

    void AddQueueTime()
    {
        net_pb.PBQueueTimeInfo data = null;
        // Takes the first type 1 entry in QueueTimeList whose first argument parses to curLandId,
        // and remembers it in _queueTimeInfo as well.
        foreach (net_pb.PBQueueTimeInfo i in Game.QueTimeMgr.QueueTimeList)
        {
            if ((i.type == 1) && int.Parse(i.args.values[0]) == curLandId)
            {
                data = i;
                _queueTimeInfo = i;
                break;
            }
        }
        // Before the match is checked, the old bar is closed and the button shown. With no match,
        // the method therefore leaves the button visible and no bar.
        if (QueueTimeBottom != null)
            QueueTimeBottom.Close();
        UpgradeBtnBottom.SetActive(true);
        if (data == null)
        {
            return;
        }
        // With a match, the bar prefab is instantiated once under this GameObject, filled with the
        // entry and shown, and the upgrade button is hidden in its place.
        if (data.type == 1 && int.Parse(data.args.values[0]) == curLandId)
        {           
            if (QueueTimeBottom == null)
            {
                GameObject prefab = (GameObject)GameAssetCache.LoadPrefab("Prefabs/QueueTimePrefab/QueueTimeBottomUI",false);
                GameObject itemGo = NGUITools.AddChild(this.gameObject, prefab);
                QueueTimeBottom = itemGo.GetComponent<QueueTimeBuildList>();
            }
            QueueTimeBottom.QueueTimeInfo(data);
            QueueTimeBottom.gameObject.SetActive(true);
            UpgradeBtnBottom.SetActive(false);
        }
        else
        {
            UpgradeBtnBottom.SetActive(true);
        }

    }

    void Start()
    {

    }

    void SetName(GameObject go, int type)
    {
        // A name is a prefix plus the index padded to two digits. For type 1, index 7 gives
        // "UpItem107" and index 12 gives "UpItem112". The index still increments for any other
        // type, which leaves the name unchanged.
        if (type == 1)
        {
            go.name = "UpItem1" + string.Format("{0:d2}", index);
        }
        else if (type == 2)
        {
            go.name = "UpItem2" + string.Format("{0:d2}", index);
        }
        else if (type == 3)
        {
            go.name = "UpItem3" + string.Format("{0:d2}", index);
        }
        index++;
    }

    CityBUildingRequireItemMgr GetFreeItem()
    {
        // Returns the first pooled requirement row whose GameObject is inactive, after activating
        // it.
        for (int i = 0; i < totalItem.Count; i++)
        {
            CityBUildingRequireItemMgr obj = totalItem[i];
            if (obj != null && !obj.gameObject.activeSelf)
            {
                obj.gameObject.SetActive(true);
                return obj;
            }
        }
        // With no free row, the prefab is loaded once into the item field, added as a new child of
        // TopRequireGrid and registered in totalItem. A null child is only logged, so GetComponent
        // on it then throws.
        if (item == null)
            item = (GameObject)GameAssetCache.LoadPrefab("Prefabs/CityUI/BuildingRequirementItem",false);

        GameObject go = NGUITools.AddChild(TopRequireGrid, item);
        if (go == null)
            Debug.LogError("Load itemList is null...");
        CityBUildingRequireItemMgr com = go.GetComponent<CityBUildingRequireItemMgr>();
        totalItem.Add(com);
        return com;
    }
    BuildingRewardItem GetFreeRewardObj()
    {
        // Works the same way as GetFreeItem, but with the reward prefab.
        for (int i = 0; i < totalReward.Count; i++)
        {
            BuildingRewardItem obj = totalReward[i];
            if (obj != null && !obj.gameObject.activeSelf)
            {
                obj.gameObject.SetActive(true);
                return obj;
            }
        }
        if (buildingrewarditem == null)
            buildingrewarditem = (GameObject)GameAssetCache.LoadPrefab("Prefabs/CityUI/BuildingRewardItem",false);

        // Reward rows also go under TopRequireGrid, so they share layout and clearing with the
        // requirement rows.
        GameObject go = NGUITools.AddChild(TopRequireGrid, buildingrewarditem);
        BuildingRewardItem com = go.GetComponent<BuildingRewardItem>();
        totalReward.Add(com);
        return com;
    }

    GameObject item;

    GameObject SetRewardItem(GameObject item, int type)
    {
        // Always instantiates a new child, bypassing the pools, and names it through SetName.
        GameObject go = NGUITools.AddChild(this.TopRequireGrid, item);
        SetName(go, type);
        return go;
    }

    /// <summary>
    /// Public entry point used by every event handler; it behaves exactly like calling Init.
    /// </summary>
    public void UpBuildingInit(net_pb.S2CBuildingInfo info, BuildingCreateOrUpgradeState state)
    {
        Init(info, state);
    }

    void CleanChild()
    {
        // Deactivating the children is what frees them for reuse by the GetFree helpers. The
        // section titles are then turned back on.
        for (int i = 0; i < TopRequireGrid.transform.childCount; i++)
        {
            TopRequireGrid.transform.GetChild(i).gameObject.SetActive(false);
        }
        UpItem1Title.SetActive(true);
        UpItem2Title.SetActive(true);
        UpItemFlagTitle.SetActive(true);

        for (int i = 0; i < PlaneRewardGrid.transform.childCount; i++)
        {
            PlaneRewardGrid.transform.GetChild(i).gameObject.SetActive(false);
        }
        planeItemFlagTitle.SetActive(true);
    }

    [HideInInspector]
    public GameObject DetailWindow;
    public void Init(net_pb.S2CBuildingInfo info, BuildingCreateOrUpgradeState state)
    {
        // A null info leaves the current display untouched.
        if (info == null)
            return;

        // Order matters here. CleanChild frees the pooled rows first, and curLandId must be set
        // before AddQueueTime matches queue entries against it. Rows are then taken in display
        // order, so SetName's index follows that order.
        CleanChild();
        curLandId = info.id;
        AddQueueTime();
        buildinginfo = info;
        // The level cap is game config entry 11's Arg1, parsed as an int on each call. At or above
        // the cap, BuildingUI switches to its max-level view and nothing else is drawn.
        if (buildinginfo.level >= int.Parse(ExlField_GameConfig.GetArg1(11)))
        {
            BuildingUI.InitByBuildingMaxLev(info);
            MaxPanel.SetActive(true);
            UnMaxPanel.SetActive(false);
            UnMaxBgPanel.SetActive(false);
            return;
        }
        MaxPanel.SetActive(false);
        UnMaxPanel.SetActive(true);
        UnMaxBgPanel.SetActive(true);

        ExlRow row = ExlDataMgr.Building.GetRowById(info.type);

        buildQueueTimeInfo = Game.QueTimeMgr.GetBuildingTimeInfo(QueueTimeType.QUEUE_BUILDING);
        // A queue row built with InitQueueTimeRequire(null, 1) is added in two cases. It is added
        // when more than one build-queue entry exists. It is also added when exactly one exists,
        // CheckBuildQueueTime is false, and that entry's args.values[3] is not 2. With no entries,
        // no row is added.
        if (buildQueueTimeInfo != null)
        {
            if (buildQueueTimeInfo.Count == 1)//此处判断是为了添加升级加速队列图标的
            {
                if (!CheckBuildQueueTime() && (int.Parse(buildQueueTimeInfo[0].args.values[3]) != 2))
                {
                    CityBUildingRequireItemMgr com = GetFreeItem();
                    SetName(com.gameObject, 1);
                    com.InitQueueTimeRequire(null, 1);
                    com.SetBgTitle(index);
                }
            }
            else if (buildQueueTimeInfo.Count > 1)
            {
                CityBUildingRequireItemMgr com = GetFreeItem();
                SetName(com.gameObject, 1);
                com.InitQueueTimeRequire(null, 1);
                com.SetBgTitle(index);
            }
        }

        // Without a Building row the method stops here, even though a queue row may already have
        // been added above.
        if (row == null)
            return;

        // Everything below depends on the Building row: the upgrade table name, the three icon
        // paths and the three slot modes.
        upgradeDataName = (string)row.GetRowField(ExlField_Building.Upgrade);

        InfoRes1 = row.GetRowField(ExlField_Building.Res_1).ToString();
        InfoRes2 = row.GetRowField(ExlField_Building.Res_2).ToString();
        InfoRes3 = row.GetRowField(ExlField_Building.Res_3).ToString();
        // Fixed icon used for the power row at the end of the boost list.
        powerPlus = "Textures/Item/Get/TY-zaochuanshuliang";

        InfoIf1 = (int)row.GetRowField(ExlField_Building.InfoIf_1);
        InfoIf2 = (int)row.GetRowField(ExlField_Building.InfoIf_2);
        InfoIf3 = (int)row.GetRowField(ExlField_Building.InfoIf_3);
        ExlData data;
        // The level is the row key. For example, level 5 reads row 6 as nextLine and row 5 as
        // curLine.
        data = ExlDataMgr.GetDataByName(upgradeDataName);

        nextLine = data.GetRowById(info.level + 1);
        curLine = data.GetRowById(info.level);
        int totalGoldPrice = 0;

        // The table name is given to ExlField_BuildingUpgradeCommon before any of its columns are
        // read from nextLine or curLine below.
        ExlField_BuildingUpgradeCommon.Init(upgradeDataName);
        // A null nextLine skips every cost row, every boost row and the BuildingUI.Init call; the
        // type 1 rewards further down still run.
        if (nextLine != null)
        {
            int preItemId = (int)nextLine.GetRowField(ExlField_BuildingUpgradeCommon.NeedBuilding);
            // A prerequisite building id of -1 means none. Otherwise a row shows that building and
            // the level it must reach.
            if (preItemId != -1)
            {
                int preItemNum = (int)nextLine.GetRowField(ExlField_BuildingUpgradeCommon.NeedBuildingLv);
                CityBUildingRequireItemMgr com = GetFreeItem();
                SetName(com.gameObject, 1);
                com.InitBuildingRequire(preItemId, preItemNum);
                com.SetBgTitle(index);
            }

            int itemId = (int)nextLine.GetRowField(ExlField_BuildingUpgradeCommon.NeedItem);
            ResourceType resType = ResourceType.RallyBook;
            // An item cost of -1 means none. The resType passed with it is always RallyBook here,
            // and the item's gold value joins totalGoldPrice.
            if (itemId != -1)
            {
                int itemNum = (int)nextLine.GetRowField(ExlField_BuildingUpgradeCommon.NeedItemNum);
                CityBUildingRequireItemMgr com = GetFreeItem();
                SetName(com.gameObject, 1);
                com.InitItemRequire(itemId, itemNum, resType, 0);
                com.SetBgTitle(index);

                totalGoldPrice += CityBuildNeedChecker.GetNeedItemGold(itemId, itemNum);
            }

            // The three resource costs map NeedNum_1 to EWood, NeedNum_2 to EStone and NeedNum_3
            // to ESilver. A zero skips the row and adds no gold.
            int wood = (int)nextLine.GetRowField(ExlField_BuildingUpgradeCommon.NeedNum_1);
            if (wood != 0)
            {
                CityBUildingRequireItemMgr com = GetFreeItem();
                SetName(com.gameObject, 1);
                com.InitResoureceRequire(ResourceType.EWood, wood);
                com.SetBgTitle(index);
                totalGoldPrice += CityBuildNeedChecker.GetNeedResGold(ResourceType.EWood,wood);
            }

            int iron = (int)nextLine.GetRowField(ExlField_BuildingUpgradeCommon.NeedNum_2);
            if (iron != 0)
            {
                CityBUildingRequireItemMgr com = GetFreeItem();
                SetName(com.gameObject, 1);
                com.InitResoureceRequire(ResourceType.EStone, iron);
                com.SetBgTitle(index);
                totalGoldPrice += CityBuildNeedChecker.GetNeedResGold(ResourceType.EStone,iron);
            }

            int coin = (int)nextLine.GetRowField(ExlField_BuildingUpgradeCommon.NeedNum_3);
            if (coin != 0)
            {
                CityBUildingRequireItemMgr com = GetFreeItem();
                SetName(com.gameObject, 1);
                com.InitResoureceRequire(ResourceType.ESilver, coin);
                com.SetBgTitle(index);
                totalGoldPrice += CityBuildNeedChecker.GetNeedResGold(ResourceType.ESilver,coin);
            }

            // Queue-time gold is added last, so the total covers items, resources and time. For
            // example, item gold 50, wood gold 20 and queue gold 30 hand 100 to BuildingUI.
            totalGoldPrice += CityBuildNeedChecker.GetNeedQueueTimeGold(info,null);
            if(BuildingUI != null)
            BuildingUI.Init(info, state, CityBuildNeedChecker.CheckBuildUpState(nextLine,null), totalGoldPrice);

            // Boost ids and next-level amounts for the three slots. The modes in InfoIf1 to
            // InfoIf3 decide which of them are actually used.
            int infoS1 = (int)nextLine.GetRowField(ExlField_BuildingUpgradeCommon.Boosts_1);
            int infoS2 = (int)nextLine.GetRowField(ExlField_BuildingUpgradeCommon.Boosts_2);
            int infoS3 = (int)nextLine.GetRowField(ExlField_BuildingUpgradeCommon.Boosts_3);

            int infoN1 = (int)nextLine.GetRowField(ExlField_BuildingUpgradeCommon.BoostsNum_1);
            int infoN2 = (int)nextLine.GetRowField(ExlField_BuildingUpgradeCommon.BoostsNum_2);
            int infoN3 = (int)nextLine.GetRowField(ExlField_BuildingUpgradeCommon.BoostsNum_3);

            if (curLine != null)
            {
                curInfo1Num = (int)curLine.GetRowField(ExlField_BuildingUpgradeCommon.BoostsNum_1);
                curInfo2Num = (int)curLine.GetRowField(ExlField_BuildingUpgradeCommon.BoostsNum_2);
                curInfo3Num = (int)curLine.GetRowField(ExlField_BuildingUpgradeCommon.BoostsNum_3);
                curPower = (int)curLine.GetRowField(ExlField_BuildingUpgradeCommon.Power);
            }

            int skillId1 = (int)nextLine.GetRowField(ExlField_BuildingUpgradeCommon.UnlockSkill_1);
            int skillId2 = (int)nextLine.GetRowField(ExlField_BuildingUpgradeCommon.UnlockSkill_2);
            int skillId3 = (int)nextLine.GetRowField(ExlField_BuildingUpgradeCommon.UnlockSkill_3);

            // Mode 1 shows the next amount minus the current one. ValueType 0 prints it through
            // GameCoinUtil.ToQianFenHaoString. Any other type divides it by 10000 and multiplies
            // by 100, so 250 gives 2.5 and "2.5%". Slot 1 is added only when this delta is
            // positive.
            if (InfoIf1 == 1)
            {
                ExlRow roleRow = ExlDataMgr.RoleBoosts.GetRowById(infoS1);
                if (roleRow != null)
                {
                    int type = (int)roleRow.GetRowField(ExlField_RoleBoosts.ValueType);
                    string name = ExlDataMgr.GetTranslation((string)roleRow.GetRowField(ExlField_RoleBoosts.BoostsName));
                    int numNext = infoN1 - curInfo1Num;
                    string numStr = string.Empty;
                    if (type == 0)
                    {
                        numStr = GameCoinUtil.ToQianFenHaoString(numNext);
                    }
                    else
                    {
                        numStr = ((numNext * 1f) / 10000f * 100).ToString("G7") + "%";
                    }
                    if (numNext > 0)
                    {
                        SetRewardTitle(name, "+" + numStr, InfoRes1, 2);
                    }
                }
            }
            else if (InfoIf1 == 0)
            {
                // Mode 0 takes the translated title from the Building row and the translated text
                // from the next-level row. A text of "-1" or "0" hides the slot.
                string title =ExlDataMgr.GetTranslation(row.GetRowField(ExlField_Building.InfoTitle_1).ToString());
                string str = ExlDataMgr.GetTranslation(nextLine.GetRowField(ExlField_BuildingUpgradeCommon.Info_1).ToString());
                if (str != "-1" && str != "0")
                {
                    SetRewardTitle(title, str, InfoRes1, 2);
                }
            }

            // Slot 2 follows slot 1's rules, except that its mode 1 row is added even for a zero
            // or negative delta. A delta of -5 would show as "+-5".
            if (InfoIf2 == 1)
            {
                ExlRow roleRow = ExlDataMgr.RoleBoosts.GetRowById(infoS2);
                if (roleRow != null)
                {
                    int type = (int)roleRow.GetRowField(ExlField_RoleBoosts.ValueType);
                    string name = ExlDataMgr.GetTranslation((string)roleRow.GetRowField(ExlField_RoleBoosts.BoostsName));
                    int numNext = infoN2 - curInfo2Num;
                    string numStr = string.Empty;
                    if (type == 0)
                    {
                        numStr = GameCoinUtil.ToQianFenHaoString(numNext);
                    }
                    else
                    {
                        numStr = ((numNext * 1f) / 10000f * 100).ToString("G7") + "%";
                    }
                    SetRewardTitle(name, "+" + numStr, InfoRes2, 2);
                }
            }
            else if (InfoIf2 == 0)
            {
                string title = ExlDataMgr.GetTranslation(row.GetRowField(ExlField_Building.InfoTitle_2).ToString());
                string str = ExlDataMgr.GetTranslation(nextLine.GetRowField(ExlField_BuildingUpgradeCommon.Info_2).ToString());
                if (str != "-1" && str != "0")
                {
                    SetRewardTitle(title, str, InfoRes2, 2);
                }
            }

            // Slot 3 matches slot 2. Its mode 0 branch also checks row, which is always non-null
            // at this point.
            if (InfoIf3 == 1)
            {
                ExlRow roleRow = ExlDataMgr.RoleBoosts.GetRowById(infoS3);
                if (roleRow != null)
                {
                    int type = (int)roleRow.GetRowField(ExlField_RoleBoosts.ValueType);
                    string name = ExlDataMgr.GetTranslation((string)roleRow.GetRowField(ExlField_RoleBoosts.BoostsName));
                    int numNext = infoN3 - curInfo3Num;
                    string numStr = string.Empty;
                    if (type == 0)
                    {
                        numStr = GameCoinUtil.ToQianFenHaoString(numNext);
                    }
                    else
                    {
                        numStr = ((numNext * 1f) / 10000f * 100).ToString("G7") + "%";
                    }
                    SetRewardTitle(name, "+" + numStr, InfoRes3, 2);
                }
            }
            else if (InfoIf3 == 0)
            {
                if (row != null)
                {
                    string title = ExlDataMgr.GetTranslation(row.GetRowField(ExlField_Building.InfoTitle_3).ToString());
                    string str = ExlDataMgr.GetTranslation(nextLine.GetRowField(ExlField_BuildingUpgradeCommon.Info_3).ToString());
                    if (str != "-1" && str != "0")
                    {
                        SetRewardTitle(title, str, InfoRes3, 2);
                    }
                }
            }

            // Power row: the next-level Power minus curPower, so 1200 and 900 show "+300". It is
            // added whenever nextLine exists, even when the difference is zero.
            int power = 0;
            if (nextLine != null)
            {
                power = (int)nextLine.GetRowField(ExlField_BuildingUpgradeCommon.Power);
            }
            int powerNum = power - curPower;
            SetRewardTitle(ExlDataMgr.GetText(4840), "+" + GameCoinUtil.ToQianFenHaoString(powerNum), powerPlus, 2);

        }
        if(buildinginfo.type==1)//有意建筑类型的1是司令部
        {
            List<net_pb.PBItem> dics = new List<net_pb.PBItem>();
            // Up to two reward entries come from the LevelupReward row for the current level. A
            // Show column of -1 is skipped, and each remaining entry gets quantity 1 and the
            // AirPlaneMake row for its item id.
            ExlRow levelupreward = ExlDataMgr.LevelupReward.GetRowById(info.level);
            int item1 = (int)levelupreward.GetRowField(ExlField_LevelupReward.Show_1);
            if(item1!=-1)
            {
                net_pb.PBItem p = new net_pb.PBItem();
                p.item_id = item1;
                p.num = 1;
                dics.Add(p);
            }
            int item2 = (int)levelupreward.GetRowField(ExlField_LevelupReward.Show_2);
            if (item2 != -1)
            {
                net_pb.PBItem p = new net_pb.PBItem();
                p.item_id = item2;
                p.num = 1;
                dics.Add(p);
            }
            foreach (var item in dics)
            {
                var acii = GetFreePlaneRewardObj();
                ExlRow planerow = ExlDataMgr.AirPlaneMake.GetRowById(item.item_id);
                acii.Init(item, planerow, item.item_id, false, true);
                SetName(acii.gameObject, 3);
            }
            // The plane grid is repositioned right away, whereas TopRequireGrid waits for
            // resetPosition.
            PlaneRewardGrid.GetComponent<UITable>().RepositionLate();
        }
        // resetPosition is invoked by name 0.05 seconds later, after this frame's row changes.
        // Switching the object off and on then runs OnDisable and OnEnable, which refreshes
        // CanSendForGuide, RefreshGold and the upgrade state.
        Invoke("resetPosition",0.05f);
        this.gameObject.SetActive(false);
        this.gameObject.SetActive(true);
    }

    void resetPosition()
    {
        // Re-lays out the requirement and reward rows once they have been activated.
        TopRequireGrid.GetComponent<UITable>().RepositionLate();
    }

    GameObject AirChipObj;
    AirChipItemList GetFreePlaneRewardObj()
    {
        // Uses the same pooling rule as GetFreeItem, but under PlaneRewardGrid and with the
        // AirChipItemList prefab cached in AirChipObj.
        for (int i = 0; i < totalPlaneReward.Count; i++)
        {
            AirChipItemList obj = totalPlaneReward[i];
            if (obj != null && !obj.gameObject.activeSelf)
            {
                obj.gameObject.SetActive(true);
                return obj;
            }
        }
        if (AirChipObj == null)
            AirChipObj = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Factory/AirChipItemList",false);

        GameObject go = NGUITools.AddChild(PlaneRewardGrid, AirChipObj);
        AirChipItemList com = go.GetComponent<AirChipItemList>();
        totalPlaneReward.Add(com);
        return com;
    }

    bool CheckBuildQueueTime()
    {
        // Returns true while QueTimeMgr.ItemTime is greater than GetServerTimeSeconds() divided by
        // 1000. In that case Init skips the queue row when there is exactly one queue entry.
        if (Game.QueTimeMgr.ItemTime > (Game.GetServerTimeSeconds() / 1000))
        {
            return true;
        }
        return false;
    }

    int objIndex = 0;
    void SetObjPanel(ResourceType type, int ResourceNum)
    {
        GameObject go = null;
        go.GetComponent<BuildingRecourcesItem>().InitResoureceRequire(type, ResourceNum);
        switch (objIndex)
        {
            case 0:
                go.transform.localPosition = new Vector3(-200, 0, 0);
                break;
            case 1:
                go.transform.localPosition = new Vector3(0, 0, 0);
                break;
            case 2:
                go.transform.localPosition = new Vector3(200, 0, 0);
                break;
        }
        objIndex++;
    }

    //刷新金币
    void RefreshGold()
    {
        // The total is the gold for each of the three need items whose id is not -1, plus
        // nextLine's NeedStone and NeedWood costs read through ExlField_UpgradeCommon, plus the
        // queue time priced against nextLine. Nothing is done when nextLine is null.
        if (nextLine != null)
        {
            int totalGoldPrice = 0;

            if (needItemId1 != -1)
                totalGoldPrice += CityBuildNeedChecker.GetNeedItemGold(needItemId1, needItemNum1);
            if (needItemId2 != -1)
                totalGoldPrice += CityBuildNeedChecker.GetNeedItemGold(needItemId2, needItemNum2);
            if (needItemId3 != -1)
                totalGoldPrice += CityBuildNeedChecker.GetNeedItemGold(needItemId3, needItemNum3);
            //石油
            int iron = (int)nextLine.GetRowField(ExlField_UpgradeCommon.NeedStone);
            if (iron != 0)
            {
                totalGoldPrice += CityBuildNeedChecker.GetNeedResGold(ResourceType.EStone,iron);
            }
            //钢铁
            int wood = (int)nextLine.GetRowField(ExlField_UpgradeCommon.NeedWood);
            if (wood != 0)
            {
                totalGoldPrice += CityBuildNeedChecker.GetNeedResGold(ResourceType.EWood,wood);
            }
            totalGoldPrice += CityBuildNeedChecker.GetNeedQueueTimeGold(buildinginfo, nextLine);
        }
    }

    void SetItemPowerOrHeroXp(int type, int vIndex, int level, ExlRow line, ExlData data)//type=1战力   type=2 经验
    {
        // A null line adds nothing.
        if (line == null)
            return;
        int num = 0;
        // At level 0, the raw value in column vIndex is shown. Above level 0, type 1 still shows
        // the raw value, while other types show the difference from data's row for the current
        // level, so 800 against 500 gives "+300".
        if (level == 0)
        {
            num = (int)line.GetRowField(vIndex);
        }
        else
        {
            ExlRow curRow = data.GetRowById(level);
            if (type == 1)
            {
                num = (int)line.GetRowField(vIndex);
            }
            else
            {
                int cur = (int)curRow.GetRowField(vIndex);
                int next = (int)line.GetRowField(vIndex);
                num = next - cur;
            }
        }
        string nextStr = "+" + GameCoinUtil.ToQianFenHaoString(num);
        string str = nextStr;
        // Type 1 prefixes text 1124 and a colon, and type 2 prefixes text 1313. Any other type
        // shows only the signed number before it goes into a pooled requirement row.
        if (type == 1)
        {
            str = ExlDataMgr.GetText(1124) + ":" + nextStr;
        }
        else if (type == 2)
        {
            str = ExlDataMgr.GetText(1313) + nextStr;
        }

        CityBUildingRequireItemMgr com = GetFreeItem();
        com.InitReward(type, str);
    }

    void SetRewardTitle(string title, string str, string respath, int type)
    {
        // The row is named before InitReward, so the index it receives has already been
        // incremented by SetName.
        BuildingRewardItem com = GetFreeRewardObj();
        SetName(com.gameObject, type);
        com.InitReward(title, str, respath, index);
    }


    void SetItemReward(int type, int tIndex, int vIndex, ExlRow line)
    {
        // The title cell is used as a format string. Its {0} placeholder receives the value from
        // column vIndex, formatted by GameCoinUtil.ToQianFenHaoString.
        string title = line.GetRowField(tIndex).ToString();
        int value = (int)line.GetRowField(vIndex);
        string str = string.Format(title, GameCoinUtil.ToQianFenHaoString(value));

        CityBUildingRequireItemMgr com = GetFreeItem();
        com.InitReward(type, str);
    }

    void SetItemRewardPer(int type, int tIndex, int vIndex, int level, ExlRow line, ExlData data, bool isPercent = true)
    {
        // A null line adds nothing.
        if (line == null)
            return;
        string title = line.GetRowField(tIndex).ToString();
        int value = 0;
        // As in SetItemPowerOrHeroXp, the value is raw at level 0 and next minus current above it.
        if (level == 0)
        {
            value = (int)line.GetRowField(vIndex);
        }
        else
        {
            ExlRow curRow = data.GetRowById(level);
            int cur = (int)curRow.GetRowField(vIndex);
            int next = (int)line.GetRowField(vIndex);
            value = next - cur;
        }
        string str = string.Empty;
        // With isPercent, the value is integer-divided by 100 before formatting, so 250 becomes 2
        // and 99 becomes 0.
        if (isPercent)
        {
            str = string.Format(title, GameCoinUtil.ToQianFenHaoString(value / 100));
        }
        else
        {
            str = string.Format(title, GameCoinUtil.ToQianFenHaoString(value));
        }

        CityBUildingRequireItemMgr com = GetFreeItem();
        com.InitReward(type, str);
    }

    public void OnClickDetailInfoBtn()
    {
        // Returns without opening a window when no building is set, and returns after trying when
        // the window fails to open.
        if (buildinginfo == null)
            return;

        ComponentBase co = WorldUIMain.Instance.OpenUIWindowBase("Prefabs/InformationUI/InfoUI", 0);
        if (co == null)
            return;

        // The opened window is kept in DetailWindow and cleared before its titles and lines are
        // filled in.
        DetailWindow = co.gameObject;
        InformationUI windowC2 = (InformationUI)co;
        windowC2.ClearChild();

        int infoNum = 0;
        string title1 = ExlField_Building.GetInfoTitle1(buildinginfo.type);
        string title2 = ExlField_Building.GetInfoTitle2(buildinginfo.type);
        string title3 = ExlField_Building.GetInfoTitle3(buildinginfo.type);
        // Type 4 always uses the three-column layout with the extra true flag. Other types get 2,
        // 3 or 4 columns depending on how many of the titles are not "0", and any other pattern
        // leaves the title unset.
        if (buildinginfo.type == 4)//雷达
        {
            windowC2.SetTitle(3, ExlDataMgr.GetText(1328), title1, title2, string.Empty, true);
        }
        else
        {
            if (title1 != "0" && title2 == "0" && title3 == "0")
            {
                windowC2.SetTitle(2, ExlDataMgr.GetText(1328), title1, string.Empty, string.Empty);
            }
            else if (title1 != "0" && title2 != "0" && title3 == "0")
            {
                windowC2.SetTitle(3, ExlDataMgr.GetText(1328), title1, title2, string.Empty);
            }
            else if (title1 != "0" && title2 != "0" && title3 != "0")
            {
                windowC2.SetTitle(4, ExlDataMgr.GetText(1328), title1, title2, title3);
            }
        }

        // Each case walks the building type's own upgrade table and adds one line per row. Cells
        // of "0" or "-1" are blanked, and the first bool after the values is true only on the row
        // whose level equals buildinginfo.level.
        switch (buildinginfo.type)
        {
            case 1:
                windowC2.SetDesBottom(ExlDataMgr.GetText(5022));
                ExlRow row = null;
                int level = 0;
                string info1 = string.Empty;
                string info2 = string.Empty;
                string info3 = string.Empty;
                for (int i = 0; i < ExlDataMgr.BaseUP.GetRowCount(); i++)
                {
                    row = ExlDataMgr.BaseUP.GetRowByIndex(i);
                    level = (int)row.GetRowField(ExlField_BaseUP.Level);
                    info1 = row.GetRowField(ExlField_BaseUP.Info_1).ToString();
                    info2 = ExlDataMgr.GetTranslation(row.GetRowField(ExlField_BaseUP.Info_2).ToString());
                    info3 = ExlDataMgr.GetTranslation(row.GetRowField(ExlField_BaseUP.Info_3).ToString());
                    if (info1 == "0" || info1 == "-1")
                        info1 = string.Empty;
                    if (info2 == "0" || info2 == "-1")
                        info2 = string.Empty;
                    if (info3 == "0" || info3 == "-1")
                        info3 = string.Empty;

                    if (level == buildinginfo.level)
                    {
                        windowC2.SetInfoValueLabelThreeCenter(level.ToString(), info1, info2, true, false, level);
                    }
                    else
                    {
                        windowC2.SetInfoValueLabelThreeCenter(level.ToString(), info1, info2, false, false, level);
                    }
                }
                break;
            case 2:
                windowC2.SetDesBottom(ExlDataMgr.GetText(5022));
                ExlRow row2 = null;
                int level2 = 0;
                string info4 = string.Empty;
                string info5 = string.Empty;
                string info6 = string.Empty;
                for (int i = 0; i < ExlDataMgr.DockUP.GetRowCount(); i++)
                {
                    row2 = ExlDataMgr.DockUP.GetRowByIndex(i);
                    level2 = (int)row2.GetRowField(ExlField_DockUP.Level);
                    info4 = row2.GetRowField(ExlField_DockUP.Info_1).ToString();
                    // Info_2 is parsed as a float and scaled by 100, so "0.15" shows as "15%".
                    info5 = (float.Parse(row2.GetRowField(ExlField_DockUP.Info_2).ToString()) * 100).ToString("G7") + "%";
                    info6 = ExlDataMgr.GetTranslation(row2.GetRowField(ExlField_DockUP.Info_3).ToString());
                    if (info4 == "0" || info4 == "-1")
                        info4 = string.Empty;
                    if (info5 == "0" || info5 == "-1")
                        info5 = string.Empty;
                    if (info6 == "0" || info6 == "-1")
                        info6 = string.Empty;

                    if (level2 == buildinginfo.level)
                    {
                        windowC2.SetInfoValueLabelFourCenter(level2.ToString(), info4, info5, info6, true, false, level2);
                    }
                    else
                    {
                        windowC2.SetInfoValueLabelFourCenter(level2.ToString(), info4, info5, info6, false, false, level2);
                    }
                }
                break;
            case 3:
                // Type 3 sets no bottom description.
                ExlRow row3 = null;
                int level3 = 0;
                string info7 = string.Empty;
                string info8 = string.Empty;
                string info9 = string.Empty;
                for (int i = 0; i < ExlDataMgr.DockArtiUP.GetRowCount(); i++)
                {
                    row3 = ExlDataMgr.DockArtiUP.GetRowByIndex(i);
                    level3 = (int)row3.GetRowField(ExlField_DockArtiUP.Level);
                    info7 = row3.GetRowField(ExlField_DockArtiUP.Info_1).ToString();
                    info8 = ExlDataMgr.GetTranslation(row3.GetRowField(ExlField_DockArtiUP.Info_2).ToString());
                    info9 = ExlDataMgr.GetTranslation(row3.GetRowField(ExlField_DockArtiUP.Info_3).ToString());
                    if (info7 == "0" || info7 == "-1")
                        info7 = string.Empty;
                    if (info8 == "0" || info8 == "-1")
                        info8 = string.Empty;
                    if (info9 == "0" || info9 == "-1")
                        info9 = string.Empty;

                    if (level3 == buildinginfo.level)
                    {
                        windowC2.SetInfoValueLabelFourCenter(level3.ToString(), info7, info8, info9, true, false, level3);
                    }
                    else
                    {
                        windowC2.SetInfoValueLabelFourCenter(level3.ToString(), info7, info8, info9, false, false, level3);
                    }
                }
                break;
            case 4:
                windowC2.SetDesBottom(ExlDataMgr.GetText(5024));
                ExlRow row4 = null;
                int level4 = 0;
                string info10 = string.Empty;
                string info11 = string.Empty;
                for (int i = 0; i < ExlDataMgr.RadarUP.GetRowCount(); i++)
                {
                    row4 = ExlDataMgr.RadarUP.GetRowByIndex(i);
                    level4 = (int)row4.GetRowField(ExlField_RadarUP.Level);
                    info10 = ExlDataMgr.GetTranslation(row4.GetRowField(ExlField_RadarUP.Info_1).ToString());
                    info11 = ExlDataMgr.GetTranslation(row4.GetRowField(ExlField_RadarUP.Info_2).ToString());
                    if (info10 == "0" || info10 == "-1")
                        info10 = string.Empty;
                    if (info11 == "0" || info11 == "-1")
                        info11 = string.Empty;

                    if (level4 == buildinginfo.level)
                    {
                        windowC2.SetInfoValueLabelRadarThreeCenter(level4.ToString(), info10, info11, true, false, level4);
                    }
                    else
                    {
                        windowC2.SetInfoValueLabelRadarThreeCenter(level4.ToString(), info10, info11, false, false, level4);
                    }
                }
                break;
            case 6:
                // Type 6 reuses row2, level2 and info4 from case 2. This compiles because all
                // sections of a switch share one scope. Its level comes from the ID column rather
                // than a Level column.
                windowC2.SetDesBottom(ExlDataMgr.GetText(2025));
                row2 = null;
                level2 = 0;
                info4 = string.Empty;
                for (int i = 0; i < ExlDataMgr.LabImprovedUP.GetRowCount(); i++)
                {
                    row2 = ExlDataMgr.LabImprovedUP.GetRowByIndex(i);
                    level2 = (int)row2.GetRowField(ExlField_LabImprovedUP.ID);
                    info4 = row2.GetRowField(ExlField_LabImprovedUP.Info_1).ToString();
                    if (info4 == "0" || info4 == "-1")
                        info4 = string.Empty;

                    if (level2 == buildinginfo.level)
                    {
                        windowC2.SetInfoValueLabelTwoCenter(level2.ToString(), info4, true, false, level2);
                    }
                    else
                    {
                        windowC2.SetInfoValueLabelTwoCenter(level2.ToString(), info4, false, false, level2);
                    }
                }
                break;
            case 7:
                // Type 7 shows translated Info_1 without the "0" and "-1" blanking applied
                // elsewhere.
                windowC2.SetDesBottom(ExlDataMgr.GetText(2026));
                ExlRow row7 = null;
                int level7 = 0;
                string info21 = string.Empty;
                for (int i = 0; i < ExlDataMgr.StoreHouseUP.GetRowCount(); i++)
                {
                    row7 = ExlDataMgr.StoreHouseUP.GetRowByIndex(i);
                    level7 = (int)row7.GetRowField(ExlField_StorehouseUP.Level);
                    info21 = ExlDataMgr.GetTranslation(row7.GetRowField(ExlField_StorehouseUP.Info_1).ToString());
                    if (level7 == buildinginfo.level)
                    {
                        windowC2.SetInfoValueLabelTwoCenter(level7.ToString(), info21, true, false, level7);
                    }
                    else
                    {
                        windowC2.SetInfoValueLabelTwoCenter(level7.ToString(), info21, false, false, level7);
                    }
                }
                break;
            case 9:
                windowC2.SetDesBottom(ExlDataMgr.GetText(5027));
                ExlRow row9 = null;
                int level9 = 0;
                string info22 = string.Empty;
                string info23 = string.Empty;
                string info24 = string.Empty;
                for (int i = 0; i < ExlDataMgr.FactoryUP.GetRowCount(); i++)
                {
                    row9 = ExlDataMgr.FactoryUP.GetRowByIndex(i);
                    level9 = (int)row9.GetRowField(ExlField_FactoryUP.Level);
                    info22 = row9.GetRowField(ExlField_FactoryUP.Info_1).ToString();
                    info23 = ExlDataMgr.GetTranslation(row9.GetRowField(ExlField_FactoryUP.Info_2).ToString());
                    info24 = ExlDataMgr.GetTranslation(row9.GetRowField(ExlField_FactoryUP.Info_3).ToString());

                    if (info22 == "0" || info22 == "-1")
                        info22 = string.Empty;
                    if (info23 == "0" || info23 == "-1")
                        info23 = string.Empty;
                    if (info24 == "0" || info24 == "-1")
                        info24 = string.Empty;
                    if (level9 == buildinginfo.level)
                    {
                        windowC2.SetInfoValueLabelThreeCenter(level9.ToString(), info22, info23, true, false, level9);
                    }
                    else
                    {
                        windowC2.SetInfoValueLabelThreeCenter(level9.ToString(), info22, info23, false, false, level9);
                    }
                }
                break;
            case 10:
                // Types 10, 11 and 12 read their tables through ExlField_BuildingUpgradeCommon
                // columns. Type 10 shows all three texts untranslated.
                windowC2.SetDesBottom(ExlDataMgr.GetText(5028));
                ExlRow row10 = null;
                int level10 = 0;
                string info25 = string.Empty;
                string info26 = string.Empty;
                string info27 = string.Empty;
                for (int i = 0; i < ExlDataMgr.NuclearReactorUP.GetRowCount(); i++)
                {
                    row10 = ExlDataMgr.NuclearReactorUP.GetRowByIndex(i);
                    level10 = (int)row10.GetRowField(ExlField_BuildingUpgradeCommon.Level);
                    info25 = row10.GetRowField(ExlField_BuildingUpgradeCommon.Info_1).ToString();
                    info26 = row10.GetRowField(ExlField_BuildingUpgradeCommon.Info_2).ToString();
                    info27 = row10.GetRowField(ExlField_BuildingUpgradeCommon.Info_3).ToString();
                    if (info25 == "0" || info25 == "-1")
                        info25 = string.Empty;
                    if (info26 == "0" || info26 == "-1")
                        info26 = string.Empty;
                    if (info27 == "0" || info27 == "-1")
                        info27 = string.Empty;
                    if (level10 == buildinginfo.level)
                    {
                        windowC2.SetInfoValueLabelThreeCenter(level10.ToString(), info25, info26, true, false, level10);
                    }
                    else
                    {
                        windowC2.SetInfoValueLabelThreeCenter(level10.ToString(), info25, info26, false, false, level10);
                    }
                }
                break;
            case 11:
                windowC2.SetDesBottom(ExlDataMgr.GetText(5029));
                ExlRow row11 = null;
                int level11 = 0;
                string info28 = string.Empty;
                string info29 = string.Empty;
                string info30 = string.Empty;
                for (int i = 0; i < ExlDataMgr.OilRigUP.GetRowCount(); i++)
                {
                    row11 = ExlDataMgr.OilRigUP.GetRowByIndex(i);
                    level11 = (int)row11.GetRowField(ExlField_BuildingUpgradeCommon.Level);
                    info28 = row11.GetRowField(ExlField_BuildingUpgradeCommon.Info_1).ToString();
                    info29 = row11.GetRowField(ExlField_BuildingUpgradeCommon.Info_2).ToString();
                    info30 = ExlDataMgr.GetTranslation(row11.GetRowField(ExlField_BuildingUpgradeCommon.Info_3).ToString());
                    if (info28 == "0" || info28 == "-1")
                        info28 = string.Empty;
                    if (info29 == "0" || info29 == "-1")
                        info29 = string.Empty;
                    if (info30 == "0" || info30 == "-1")
                        info30 = string.Empty;
                    if (level11 == buildinginfo.level)
                    {
                        windowC2.SetInfoValueLabelFourCenter(level11.ToString(), info28, info29, info30, true, false, level11);
                    }
                    else
                    {
                        windowC2.SetInfoValueLabelFourCenter(level11.ToString(), info28, info29, info30, false, false, level11);
                    }
                }
                break;
            case 12:
                windowC2.SetDesBottom(ExlDataMgr.GetText(5030));
                ExlRow row12 = null;
                int level12 = 0;
                string info31 = string.Empty;
                string info32 = string.Empty;
                string info33 = string.Empty;
                for (int i = 0; i < ExlDataMgr.PowerPlantUP.GetRowCount(); i++)
                {
                    row12 = ExlDataMgr.PowerPlantUP.GetRowByIndex(i);
                    level12 = (int)row12.GetRowField(ExlField_BuildingUpgradeCommon.Level);
                    info31 = row12.GetRowField(ExlField_BuildingUpgradeCommon.Info_1).ToString();
                    info32 = row12.GetRowField(ExlField_BuildingUpgradeCommon.Info_2).ToString();
                    info33 = ExlDataMgr.GetTranslation(row12.GetRowField(ExlField_BuildingUpgradeCommon.Info_3).ToString());
                    if (info31 == "0" || info31 == "-1")
                        info31 = string.Empty;
                    if (info32 == "0" || info32 == "-1")
                        info32 = string.Empty;
                    if (info33 == "0" || info33 == "-1")
                        info33 = string.Empty;
                    if (level12 == buildinginfo.level)
                    {
                        windowC2.SetInfoValueLabelFourCenter(level12.ToString(), info31, info32, info33, true, false, level12);
                    }
                    else
                    {
                        windowC2.SetInfoValueLabelFourCenter(level12.ToString(), info31, info32, info33, false, false, level12);
                    }
                }
                break;
            case 31:
                // Types 31, 32 and 33 each use their own shipyard table with the four-column
                // layout, translating only Info_3.
                windowC2.SetDesBottom(ExlDataMgr.GetText(5031));
                ExlRow row22 = null;
                int level20 = 0;
                string info14 = string.Empty;
                string info15 = string.Empty;
                string info16 = string.Empty;
                for (int i = 0; i < ExlDataMgr.BBShipyardUP.GetRowCount(); i++)
                {
                    row22 = ExlDataMgr.BBShipyardUP.GetRowByIndex(i);
                    level20 = (int)row22.GetRowField(ExlField_BBShipyardUP.Level);
                    info14 = row22.GetRowField(ExlField_BBShipyardUP.Info_1).ToString();
                    info15 = row22.GetRowField(ExlField_BBShipyardUP.Info_2).ToString();
                    info16 = ExlDataMgr.GetTranslation(row22.GetRowField(ExlField_BBShipyardUP.Info_3).ToString());
                    if (info14 == "0" || info14 == "-1")
                        info14 = string.Empty;
                    if (info15 == "0" || info15 == "-1")
                        info15 = string.Empty;
                    if (info16 == "0" || info16 == "-1")
                        info16 = string.Empty;
                    if (level20 == buildinginfo.level)
                    {
                        windowC2.SetInfoValueLabelFourCenter(level20.ToString(), info14, info15, info16, true, false, level20);
                    }
                    else
                    {
                        windowC2.SetInfoValueLabelFourCenter(level20.ToString(), info14, info15, info16, false, false, level20);
                    }
                }
                break;
            case 32:
                windowC2.SetDesBottom(ExlDataMgr.GetText(5032));
                ExlRow row23 = null;
                int level21 = 0;
                string info17 = string.Empty;
                string info18 = string.Empty;
                string info19 = string.Empty;
                for (int i = 0; i < ExlDataMgr.CCShipyardUP.GetRowCount(); i++)
                {
                    row23 = ExlDataMgr.CCShipyardUP.GetRowByIndex(i);
                    level21 = (int)row23.GetRowField(ExlField_CCShipyardUP.Level);
                    info17 = row23.GetRowField(ExlField_CCShipyardUP.Info_1).ToString();
                    info18 = row23.GetRowField(ExlField_CCShipyardUP.Info_2).ToString();
                    info19 = ExlDataMgr.GetTranslation(row23.GetRowField(ExlField_CCShipyardUP.Info_3).ToString());
                    if (info17 == "0" || info17 == "-1")
                        info17 = string.Empty;
                    if (info18 == "0" || info18 == "-1")
                        info18 = string.Empty;
                    if (info19 == "0" || info19 == "-1")
                        info19 = string.Empty;
                    if (level21 == buildinginfo.level)
                    {
                        windowC2.SetInfoValueLabelFourCenter(level21.ToString(), info17, info18, info19, true, false, level21);
                    }
                    else
                    {
                        windowC2.SetInfoValueLabelFourCenter(level21.ToString(), info17, info18, info19, false, false, level21);
                    }
                }
                break;
            case 33:
                windowC2.SetDesBottom(ExlDataMgr.GetText(5033));
                ExlRow row24 = null;
                int level22 = 0;
                string info20 = string.Empty;
                string info34 = string.Empty;
                string info35 = string.Empty;
                for (int i = 0; i < ExlDataMgr.DDShipyardUP.GetRowCount(); i++)
                {
                    row24 = ExlDataMgr.DDShipyardUP.GetRowByIndex(i);
                    level22 = (int)row24.GetRowField(ExlField_DDShipyardUP.Level);
                    info20 = row24.GetRowField(ExlField_DDShipyardUP.Info_1).ToString();
                    info34 = row24.GetRowField(ExlField_DDShipyardUP.Info_2).ToString();
                    info35 = ExlDataMgr.GetTranslation(row24.GetRowField(ExlField_DDShipyardUP.Info_3).ToString());
                    if (info20 == "0" || info20 == "-1")
                        info20 = string.Empty;
                    if (info34 == "0" || info34 == "-1")
                        info34 = string.Empty;
                    if (info35 == "0" || info35 == "-1")
                        info35 = string.Empty;
                    if (level22 == buildinginfo.level)
                    {
                        windowC2.SetInfoValueLabelFourCenter(level22.ToString(), info20, info34, info35, true, false, level22);
                    }
                    else
                    {
                        windowC2.SetInfoValueLabelFourCenter(level22.ToString(), info20, info34, info35, false, false, level22);
                    }
                }
                break;
        }
        // Building types without a case get only the titles before the window is laid out again.
        windowC2.Repositionlater();
    }

    public void ClickToGuide()
    {
        // Sends the guide step at once, unlike the half-second delay used by SendGuide.
        Game.C2CGuide ();
    }
}

/*
 * Marketplace building panel that lists every alliance member except the player as a
 * MarketplaceList row. The list is rebuilt from scratch on each enable and on every membership
 * change, after the members are sorted by rank. InitMarketplace stores the building info, sets up
 * the title bar and shows a join-alliance tip when the player has no alliance. The information
 * button fills a table with one row per marketplace level and marks the building's current level.
 */
using System;
using UnityEngine;

public class MarketplaceUI : ComponentBase
{

    public GameObject MarketListParents;
    public GameObject InformationBtn;

    public UILabel MarketDesc;

    /// <summary>
    /// Building info from InitMarketplace; ClickMarketplaceInformation compares its level to each
    /// table row, so InitMarketplace has to run first.
    /// </summary>
    net_pb.S2CBuildingInfo info;

    void Start()
    {
        // Lays out the rows that OnEnable added, since OnEnable runs before Start on the first
        // activation.
        MarketListParents.GetComponent<UITable>().RepositionLate();
        MarketListParents.transform.parent.GetComponent<UIScrollView>().RepositionLate();
    }

    void Update()
    {

    }

    void OnEnable()
    {
        Game.Instance.MainCityDataEvt += BuildUpdate;
        Game.Instance.AllianceChangeMember += Instance_AllianceChangeMember;
        // Clears rows left from a previous activation before rebuilding, so members are not listed
        // twice.
        if (MarketListParents.GetComponentsInChildren<Transform>().Length > 0)
        {
            NGUITools.ClearChildren(MarketListParents.transform);
        }
        InitMarketList();
    }

    void OnDisable()
    {
        Game.Instance.MainCityDataEvt -= BuildUpdate;
        Game.Instance.AllianceChangeMember -= Instance_AllianceChangeMember;
    }

    /// <summary>
    /// Rebuilds the whole list on any membership change.
    /// </summary>
    private void Instance_AllianceChangeMember()
    {
        if (MarketListParents != null)
        {
            NGUITools.ClearChildren(MarketListParents.transform);
            InitMarketList();
        }
    }

    void BuildUpdate()
    {

    }

    /// <summary>
    /// Created once and reused, so repeated InitMarketplace calls do not stack title bars.
    /// </summary>
    CommonUITitle uiTitle;
    /// <summary>
    /// 初始化市场
    /// </summary>
    public void InitMarketplace(net_pb.S2CBuildingInfo info)
    {
        this.info = info;
        if (uiTitle == null)
        {
            GameObject obj = GameAssetCache.LoadPrefab("Prefabs/CommonPrefab/CommonUITitle") as GameObject;
            uiTitle = NGUITools.AddChild(gameObject, obj).GetComponent<CommonUITitle>();
        }
        uiTitle.Init(info, null, MarketListParents.transform.parent.gameObject);
        uiTitle.InitStrategyId(true, ExlField_StrategyId.GetUIToStrategyId("MarketPlaceUI"));
        CheckAllianceState();
    }

    void CheckAllianceState()
    {
        // With an alliance nothing is shown; otherwise the join tip prefab is added under the city
        // UI rather than under this panel.
        if (Game.AlliancesMgr.AllianceState)
        {
            return;
        }

        if (!Game.AlliancesMgr.AllianceState)
        {
            GameObject Prefab = GameAssetCache.LoadPrefab("Prefabs/Alliance/AllianceJoinTipUI") as GameObject;
            GameObject obj = NGUITools.AddChild(WorldUIMain.Instance.CenterCityUI, Prefab);
        }
    }

    /// <summary>
    /// 初始化联盟资源援助标题控制条
    /// </summary>
    public void InitAllianceResourceHelp()
    {
        GameObject ob = GameAssetCache.LoadPrefab("Prefabs/CommonPrefab/CommonUITitleSmall") as GameObject;
        GameObject go = NGUITools.AddChild(gameObject, ob);
        CommonUITitleSmall title = go.GetComponent<CommonUITitleSmall>();
        title.Init(ExlDataMgr.GetText(119),0, false);
    }

    /// <summary>
    /// 联盟成员不多于一人时显示市场说明
    /// </summary>
    void InfoBtnState()
    {
        if (Game.AlliancesMgr.AllianceInfo.members.Count <= 1)
        {
            MarketDesc.gameObject.SetActive(true);
        }
        else
        {
            MarketDesc.gameObject.SetActive(false);
        }
    }

    void InitMarketList()
    {
        // Sorting first fixes the row order. Because i counts only added rows, names run
        // MarketList00, MarketList01 and so on without a gap where the player's own entry is
        // skipped.
        Game.AlliancesMgr.MemberRankSort();
        InfoBtnState();
        int i = 0;
        foreach (net_pb.PBAllianceMember allianceMember in Game.AlliancesMgr.AllianceInfo.members)
        {
            if (allianceMember.role_id != Game.Instance.ClientRoleInfo.role_id)
            {
                GameObject MarketListPrefab = GameAssetCache.LoadPrefab("Prefabs/DockArti/MarketplaceList") as GameObject;
                GameObject marketListObj = NGUITools.AddChild(MarketListParents, MarketListPrefab);
                marketListObj.name = "MarketList" + string.Format("{0:d2}", i);
                UIDragScrollView scrollview = marketListObj.GetComponent<UIDragScrollView>();
                // Each row forwards drags to the panel's scroll view, so the list scrolls when
                // dragged on a row.
                scrollview.scrollView = MarketListParents.transform.parent.gameObject.GetComponent<UIScrollView>();
                MarketplaceList marketList = marketListObj.GetComponent<MarketplaceList>();
                marketList.InitMarketplaceList(allianceMember);
                i++;
            }
        }

        MarketListTabel();
    }

    void MarketListTabel()
    {
        // The count includes the player, who gets no row, so a single member means an empty list
        // and no layout is done.
        if (Game.AlliancesMgr.AllianceInfo.members.Count > 1)
        {
            MarketListParents.GetComponent<UITable>().RepositionLate();
            MarketListParents.transform.parent.GetComponent<UIScrollView>().RepositionLate();
        }
    }

    void ClickMarketplaceInformation()
    {
        ComponentBase ui = WorldUIMain.Instance.OpenUIWindowBase("Prefabs/InformationUI/InfoUI");
        if (ui == null) return;
        InformationUI infoUI = (InformationUI)ui;
        infoUI.SetInfoHeading(ExlDataMgr.GetText(1042));
        infoUI.SetInfoTitle(ExlDataMgr.GetText(ExlField_Building.GetBuildingDescription(30)));
        infoUI.SetInfoKeyLabelOneCenter(ExlDataMgr.GetText(1905));
        infoUI.SetInfoValueLabelThreeCenter(ExlDataMgr.GetText(1328), ExlDataMgr.GetText(1906), ExlDataMgr.GetText(1907), false);
        ExlRow rowInfo = null;
        int level = 0;
        long ResourcesHelpCapacity = 0;
        long MarketTax = 0;
        // Each MarketPlaceUP row gives a level, its help capacity and its tax. The last argument
        // is true only for the row whose level equals the building's level, and the tax shows as
        // MarketTax / 100 with integer division, so 1550 becomes 15%.
        for (int i = 0; i < ExlDataMgr.MarketPlaceUP.GetRowCount(); i++)
        {
            rowInfo = ExlDataMgr.MarketPlaceUP.GetRowByIndex(i);
            level = (int)rowInfo.GetRowField(ExlField_MarketplaceUP.ID);
            ResourcesHelpCapacity = long.Parse(rowInfo.GetRowField(ExlField_MarketplaceUP.ResourcesHelpCapacity).ToString());
            MarketTax = long.Parse(rowInfo.GetRowField(ExlField_MarketplaceUP.MarketTax).ToString());
            if (level == info.level)
            {
                infoUI.SetInfoValueLabelThreeCenter(level.ToString(), ResourcesHelpCapacity.ToQianFenHaoString(), (MarketTax / 100) + "%", true);
            }
            else
            {
                infoUI.SetInfoValueLabelThreeCenter(level.ToString(), ResourcesHelpCapacity.ToQianFenHaoString(), (MarketTax / 100) + "%", false);
            }
        }
    }
}

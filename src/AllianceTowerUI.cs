/*
 * Alliance tower window with three tabs, recorded in openState: 1 tower info and buff list, 2
 * repair, 3 resource options. Enabling the window resets to the tower tab and rebuilds the tower
 * coordinates, range, repair figure and a pooled list of buff rows from the AllianceBuff table.
 * InitOpenPanel lets a caller choose the starting tab. The static Instance points to the most
 * recently awoken window.
 */
using System.Collections.Generic;
using UnityEngine;

public class AllianceTowerUI : ComponentBase
{
    const string Red = "[FF5353]";
    const string Green = "[9BFF7C]";
    const string LightBlue = "[CEE9FF]";
    public UITexture Icon;
    public UITexture RepairIcon;
    public UILabel PointLab;
    public UILabel RadiuLab;
    public UILabel RepairNumLab;
    public UILabel TopTitleLab;
    public UIRadioButton AllianceTowerBtn;
    public GameObject AllianceTowerPanel;
    public GameObject AllianceTowerTable;

    /// <summary>
    /// Set in Awake and never cleared in this class, so Instance can point to a destroyed window.
    /// </summary>
    private static AllianceTowerUI _instance;

    private string GrayBg = "TY-huiseANdi";

    private string YellowBg = "TY-huangseANdi";

    private string GreenBg = "TY-lvseANdi";

    private GameObject allianceTowerList;
    private Color Yellow = new Color(1, (208f / 255f), (83f / 255f), 1);
    private Color Gray = new Color(142f / 255f, 142f / 255f, 142f / 255f, 1);
    private bool isDockUI = false;
    private net_pb.PBMarchInfo marchInfo = new net_pb.PBMarchInfo();
    /// <summary>
    /// Tab currently shown: 1 tower, 2 repair, 3 resource options; AddMarchTime shows the march bar
    /// only on tab 2.
    /// </summary>
    private int openState;
    private QueueTimeBuildList QueueTimeBottom;

    private bool isHaveMarch = false;
    private bool isReturning = false;

    /// <summary>
    /// Pooled buff rows, reused by GetFreeTowerList after InitAllianceTower hides them all.
    /// </summary>
    private List<AllianceTowerList> totalTower = new List<AllianceTowerList>();
    private int openPanelFlag = 0;

    public static AllianceTowerUI Instance
    {
        get { return _instance; }
    }

    public bool IsHaveMarch
    {
        get { return isHaveMarch; }
    }

    void OnEnable()
    {
        isDockUI = false;
        openState = 1;
        InitAllianceTower();
    }

    void OnDisable()
    {

    }

    void Instance_S2CPlayerMarchChangeEvt(net_pb.PBMarchInfo info)
    {

    }

    /// <summary>
    /// 默认界面
    /// </summary>
    public void InitOpenPanel(int index)
    {
        // Index 0 and 1 both open the repair tab; indexes outside 0 to 3 leave the tabs unchanged.
        openPanelFlag = index;
        if (openPanelFlag == 0 || openPanelFlag == 1)
        {
            OnClickFreeReqairBtn();
        }
        else if (openPanelFlag == 2)
        {
            OnClickAllianceTowerBtn();
        }
        else if (openPanelFlag == 3)
        {
            OnClickResOptBtn();
        }
    }

    void Awake()
    {
        _instance = this;
        allianceTowerList = GameAssetCache.LoadPrefab("Prefabs/Alliance/AllianceTowerList", false, true) as GameObject;
    }

    void Start()
    {
        gameObject.GetComponentInChildren<CommonUITitleSmall>().Init(ExlDataMgr.GetText(224), 0, false);
        Icon.mainTexture = GameAssetCache.LoadTexture("Textures/WroldLand/ResLand/worldres_fangbaozhongxin", true, true, true);
        RepairIcon.mainTexture = GameAssetCache.LoadTexture("Textures/Event/HD-ziyuancaiji", true, true, true);
    }

    void Update()
    {
    }

    void AddMarchTime()
    {
        // The march bar is instantiated once and then only re-initialised with marchInfo on later
        // calls.
        if (QueueTimeBottom == null)
        {
            GameObject marchItem = (GameObject)GameAssetCache.LoadPrefab("Prefabs/QueueTimePrefab/QueueTimeBottomUI", false, true);
            GameObject queueTimeObj = NGUITools.AddChild(this.gameObject, marchItem);
            QueueTimeBottom = queueTimeObj.GetComponent<QueueTimeBuildList>();
            QueueTimeBottom.InitMarchTimeBottomUI(marchInfo);
        }
        else
        {
            QueueTimeBottom.InitMarchTimeBottomUI(marchInfo);
        }

        if (openState == 2 && isHaveMarch)
        {
            QueueTimeBottom.gameObject.SetActive(true);
        }
        else
        {
            QueueTimeBottom.Close();
        }
    }

    /// <summary>
    /// Tower position in land coordinates, kept for OnClickTowerPoint; it stays 0,0 when the
    /// alliance has no tower point.
    /// </summary>
    int TowerUnitX = 0;
    int TowerUnitY = 0;
    void InitAllianceTower()
    {
        if (Game.AlliancesMgr.AllianceState && Game.AlliancesMgr.AllianceInfo.towerPoint != null)
        {
            TowerUnitX = Game.AlliancesMgr.AllianceInfo.towerPoint.x;
            TowerUnitY = Game.AlliancesMgr.AllianceInfo.towerPoint.y;
            // The label shows view coordinates, while navigation in OnClickTowerPoint converts the
            // same land point with TransformLandToUnit.
            WorldUnit temp = World.TransformLandToViewUnit(TowerUnitX, TowerUnitY);
            PointLab.text = "[u]X:" + temp.x + "  Y:" + temp.y + "[/u]";
        }

        if (Game.AlliancesMgr.AllianceState && Game.AlliancesMgr.AllianceInfo != null)
        {
            // Range and repair figures are both looked up by the alliance gift level.
            RadiuLab.text = "" + ExlField_AllianceGiftLv.GetAllianceTowerRange(Game.AlliancesMgr.AllianceInfo.gift_level);
            RepairNumLab.text = ""+ExlField_AllianceGiftLv.GetAllianceTowerRepair(Game.AlliancesMgr.AllianceInfo.gift_level);
        }

        for (int i = 0; i < AllianceTowerTable.transform.childCount; i++)
        {
            AllianceTowerTable.transform.GetChild(i).gameObject.SetActive(false);
        }
        // One row per non-null AllianceBuff table row; rows from earlier builds stay hidden if the
        // table has fewer rows.
        for (int i = 0; i < ExlDataMgr.AllianceBuff.GetRowCount(); i++)
        {
            ExlRow row = ExlDataMgr.AllianceBuff.GetRowByIndex(i);
            if (row != null)
            {
                AllianceTowerList list = GetFreeTowerList();
                list.InitTowerBuff(row);
            }
        }
        AllianceTowerTable.GetComponent<UITable>().Reposition();
        // Clipping is reset after Reposition so the scroll view matches the rebuilt table.
        AllianceTowerTable.transform.parent.GetComponent<UIScrollView>().ResetClipping();
    }

    AllianceTowerList GetFreeTowerList()
    {
        for (int i = 0; i < totalTower.Count; i++)
        {
            if (totalTower[i] != null)
            {
                if (!totalTower[i].gameObject.activeSelf)
                {
                    totalTower[i].gameObject.SetActive(true);
                    return totalTower[i];
                }
            }
        }
        GameObject obj = NGUITools.AddChild(AllianceTowerTable, allianceTowerList);
        AllianceTowerList templist = obj.GetComponent<AllianceTowerList>();
        totalTower.Add(templist);
        return templist;
    }

    //城堡点击进入
    public void OnClickTowerPoint()
    {
        WorldUIMain.Instance.CloseAllUIPanel();

        List<int> list = new List<int>();
        list.Add(1);
        list.Add(0);
        // Switches the scene with the list [1, 0], the same one the tech donate button uses,
        // before moving the view to the tower.
        WorldUIMain.Instance.OnSceneChange(list);
        WorldUnit worldUnit = World.TransformLandToUnit(TowerUnitX, TowerUnitY);
        WorldUIMain.Instance.GotoPositionByUnit(worldUnit.x, worldUnit.y);
    }

    /// <summary>
    /// 联盟城堡界面
    /// </summary>
    public void OnClickAllianceTowerBtn()
    {
        AllianceTowerBtn.Set(true);
        openState = 1;
        TopTitleLab.gameObject.SetActive(true);
        AllianceTowerPanel.SetActive(true);
        AllianceTowerTable.GetComponent<UITable>().Reposition();
        // Resets the scroll view so the tower tab opens at the top of its list.
        AllianceTowerTable.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        if (QueueTimeBottom != null)
        {
            QueueTimeBottom.Close();
        }
    }

    /// <summary>
    /// 旗帜修复界面
    /// </summary>
    public void OnClickFreeReqairBtn()
    {
        AllianceTowerBtn.Set(false);
        openState = 2;
        TopTitleLab.gameObject.SetActive(false);
        // On the repair tab the march bar shows only when a march exists and is hidden otherwise.
        if (isHaveMarch)
        {
            if (QueueTimeBottom != null)
            {
                QueueTimeBottom.gameObject.SetActive(true);
            }
        }
        else
        {
            if (QueueTimeBottom != null)
            {
                QueueTimeBottom.Close();
            }
        }
        AllianceTowerPanel.SetActive(false);
        if (marchInfo != null)
        {
            if (marchInfo.marchType == (int)WorldMarchEnum.AllicanceTowerRepair && marchInfo.state == (int)WorldArmyStateEnum.Repairing)
            {
                return;
            }
        }
    }

    /// <summary>
    /// 资源优化界面
    /// </summary>
    public void OnClickResOptBtn()
    {
        AllianceTowerBtn.Set(false);
        openState = 3;
        TopTitleLab.gameObject.SetActive(false);
        if (QueueTimeBottom != null)
        {
            QueueTimeBottom.Close();
        }
    }
}

/*
 * Shows one aircraft entry in the carrier plane deploy list: its icon, name, level, stars, quality
 * colour, attack-area grid and the formation number it is assigned to. An entry is filled by
 * InitPlane, by SetCurGridPlane (which also selects it) or cleared by SetNull. Selecting an entry,
 * by click, NormalChoose or SetCurGridPlane, lights its ClickSpr and hands its produce id, table
 * row and plane info to CVPlaneDeployUI.Instance. Star sprites are pooled in totalSpr and reused
 * across refreshes instead of being created again.
 */
using System.Collections.Generic;
using UnityEngine;
using net_pb;

public class CVPlaneDeployList : MonoBehaviour
{
    public UITexture HeadSprite;
    public UILabel NameLabel;
    public UILabel PlaneLvLabel;
    public GameObject PlaneStarLv;
    public UILabel PlaneAtkAreaLab;
    public GameObject AtkAreaParent;
    public UISprite QualityBg;

    public UISprite BianduiSpr;
    public UILabel BianduiLabel;

    public UILabel NullLabel;
    public GameObject ClickSpr;
    /// <summary>
    /// 0 after SetNull, -99 when set through SetCurGridPlane, otherwise the item id of the shown
    /// plane.
    /// </summary>
    private int curPlaneProduceId;
    private net_pb.PBPlaneInfo curPlaneInfo;
    /// <summary>
    /// The AirPlane row of the last plane found in the table. It is not cleared by SetNull, so a
    /// later selection still reports it.
    /// </summary>
    private ExlRow _line;
    private bool isNull = true;

    GameObject starSprPrefab;
    GameObject attackAreaGridPre;
    /// <summary>
    /// Pool of star sprites created under PlaneStarLv. Inactive ones are reused by GetFreeStarSpr.
    /// </summary>
    List<GameObject> totalSpr = new List<GameObject>();

    /// <summary>
    /// A null plane leaves the entry as it was. The deployUI argument is not used.
    /// </summary>
    public void InitPlane(net_pb.PBItem plane, CVPlaneDeployUI deployUI)
    {
        if (plane != null)
        {
            this.HeadSprite.gameObject.SetActive(true);
            this.NullLabel.gameObject.SetActive(false);
            QualityBg.spriteName = "FJ-zhanshikuangdi_hui";
            curPlaneProduceId = plane.item_id;
            curPlaneInfo = plane.plane;
            setBianDui(); 
            InitPlane2(curPlaneInfo.plane_id);
        }
    }

    /// <summary>
    /// Both prefabs load once and are cached for later refreshes. If the plane id has no AirPlane
    /// row, nothing visible changes and isNull keeps its old value.
    /// </summary>
    private void InitPlane2(int curPlaneId)
    {
        if (this.starSprPrefab == null)
            this.starSprPrefab = GameAssetCache.LoadPrefab("Prefabs/Factory/AirPlaneStarspr", false, true, true) as GameObject;

        if (this.attackAreaGridPre == null)
            this.attackAreaGridPre = GameAssetCache.LoadPrefab("Prefabs/Factory/AttackAreaGrid", false, true, true) as GameObject;
        ExlRow curline = ExlDataMgr.AirPlane.GetRowById(curPlaneId);
        if (curline != null)
        {
            this.isNull = false;
            this._line = curline;
            this.HeadSprite.mainTexture = GameAssetCache.LoadTexture(curline.GetRowField(ExlField_AirPlane.Res).ToString(), true, true, true, true, true);
            // The quality value from the table sets the colour of the level label, the name and
            // the background through the same lookup.
            int quality = int.Parse(curline.GetRowField(ExlField_AirPlane.PlaneQuality).ToString());
            this.PlaneLvLabel.color = AirItemList.GetqualityLineIcon(quality);
            this.NameLabel.text = ExlDataMgr.GetTranslation(curline.GetRowField(ExlField_AirPlane.PlaneName).ToString());
            this.NameLabel.color = AirItemList.GetqualityLineIcon(quality);
            int plane_star = (int)curline.GetRowField(ExlField_AirPlane.PlaneStart);
            this.SetPlaneStar(plane_star);
            this.PlaneLvLabel.text = ExlDataMgr.GetText(2000173) + curPlaneInfo.level;
            this.PlaneLvLabel.color = AirItemList.GetqualityLineIcon(quality);
            this.QualityBg.color = AirItemList.GetqualityLineIcon((int)curline.GetRowField(ExlField_AirPlane.PlaneQuality));
            int attackTypeId = (int)curline.GetRowField(ExlField_AirPlane.AttackWay);
            ExlRow attackArea = ExlDataMgr.AttackType.GetRowById(attackTypeId);
            string areaStr = "";
            if (attackArea != null)
                areaStr = ExlDataMgr.GetTranslation(attackArea.GetRowField(ExlField_AttackType.Info).ToString());
            this.AttackAreaShow(attackTypeId);
        }
    }

    /// <summary>
    /// Resets the visible state to empty. curPlaneInfo and _line keep their old values.
    /// </summary>
    public void SetNull(CVPlaneDeployUI deployUI)
    { 
        this.HeadSprite.gameObject.SetActive(false);
        curPlaneProduceId = 0;
        this.NullLabel.gameObject.SetActive(true);
        QualityBg.color = Color.white;
        isNull = true;
    }

    /// <summary>
    /// Unlike InitPlane, this marks the entry with produce id -99, lights its ClickSpr and reports
    /// it to the deploy UI straight away.
    /// </summary>
    public void SetCurGridPlane(net_pb.PBItem plane, CVPlaneDeployUI deployUI)
    {
        if (plane != null)
        {
            this.HeadSprite.gameObject.SetActive(true);
            this.NullLabel.gameObject.SetActive(false);
            QualityBg.spriteName = "FJ-zhanshikuangdi_hui";
            curPlaneProduceId = -99;
            curPlaneInfo = plane.plane;
            setBianDui(); 
            InitPlane2(curPlaneInfo.plane_id);

            if (this.ClickSpr != null)
            {
                this.ClickSpr.SetActive(true);
            }

            if (CVPlaneDeployUI.Instance != null)
            {
                CVPlaneDeployUI.Instance.SetPlaneProductId(curPlaneProduceId, _line, curPlaneInfo);
            }
        }
    }

    /// <summary>
    /// Redraws the attack pattern. Old grid children are cleared first, and nothing is drawn when
    /// the type has no row or its Enemy_Eff is "-1".
    /// </summary>
    private void AttackAreaShow(int typeId)
    {
        NGUITools.ClearChildren(this.AtkAreaParent.transform, false);   
        ExlRow row = ExlDataMgr.AttackType.GetRowById(typeId);
        if (row == null || row.GetRowField(ExlField_AttackType.Enemy_Eff).ToString() == "-1")
            return;
        // Enemy_Show holds "x,y" cells separated by ';', and each cell becomes one red-dot grid
        // child.
        string[] atkAreaStrArr = row.GetRowField(ExlField_AttackType.Enemy_Show).ToString().Split(';');
        for (int i = 0; i < atkAreaStrArr.Length; i++)
        {
            string[] gridPoint = atkAreaStrArr[i].Split(',');
            int x = int.Parse(gridPoint[0]);
            int y = int.Parse(gridPoint[1]);
            float grid_prey_flaot_y = 0;
            if (y == 0)
                grid_prey_flaot_y = 15;
            else
                grid_prey_flaot_y = 0;
            GameObject child = NGUITools.AddChild(AtkAreaParent, attackAreaGridPre);
            child.GetComponent<UISprite>().spriteName = "TY-feijigongjishiyitu_hongdian_02";
            child.name = "EnemyGrid" + i;
            // x steps 78 units with x = 1 at 0, and y steps -34 units, with row 0 lifted by 15.
            // For "1,0;2,1", the dots land at (0, 15) and (78, -34).
            child.transform.localPosition = new Vector3(78f * (x - 1), -34f * y + grid_prey_flaot_y, 0);
        }
    }

    /// <summary>
    /// Lays out qua stars 32 units apart, centred on the parent. For qua = 3, the start is
    /// -1*2*32/2 = -32, giving -32, 0, 32; for qua = 2, it is -16 and 16. A value of 0 or less
    /// shows no stars.
    /// </summary>
    private void SetPlaneStar(int qua)
    {
        ClearChild();
        int i = 0;
        for (i = 0; i < qua; i++)
        {
            GameObject itemSpr = GetFreeStarSpr();
            Vector3 pos = new Vector3(-1 * (qua - 1) * 32 / 2 + i * 32, 0, 0);
            itemSpr.transform.localPosition = pos;
        }
    }

    /// <summary>
    /// Hides every child of PlaneStarLv rather than destroying it, so GetFreeStarSpr can reactivate
    /// them.
    /// </summary>
    private void ClearChild()
    {
        if (PlaneStarLv == null)
            return;
        for (int i = 0; i < PlaneStarLv.transform.childCount; i++)
        {
            PlaneStarLv.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Returns the first inactive pooled star after switching it on. Only when none is free does it
    /// create a new one and add it to the pool.
    /// </summary>
    private GameObject GetFreeStarSpr()
    {
        for (int i = 0; i < totalSpr.Count; i++)
        {
            if (totalSpr[i] != null && !totalSpr[i].activeSelf)
            {
                totalSpr[i].SetActive(true);
                return totalSpr[i];
            }
        }
        GameObject starSpr = NGUITools.AddChild(PlaneStarLv, starSprPrefab);
        totalSpr.Add(starSpr);
        return starSpr;
    }

    /// <summary>
    /// Scans each carrier's battlePlane list for this plane's produce_id. If more than one carrier
    /// holds it, the last match's formationId wins. A result of 0, meaning no match or formation 0,
    /// hides the badge.
    /// </summary>
    private void setBianDui()
    {
        int bianduiNum = 0;
        foreach (net_pb.S2CAirCraftCarrier info in Game.CVMgr.CVInfoList)
        {
            if (info.battlePlane !=null)
            {
                foreach (net_pb.PBIntPlaneInfo planeInfo in info.battlePlane)
                {
                    if (planeInfo.info != null && curPlaneInfo !=null && planeInfo.info.produce_id == curPlaneInfo.produce_id)
                    { 
                        bianduiNum = info.formationId;
                    }
                }
            }
        }
        if (this.BianduiSpr != null)
        {
            BianduiSpr.gameObject.SetActive (true);
        }
        if (bianduiNum>0)
        {
            if (this.BianduiSpr != null)
            {
                BianduiSpr.gameObject.SetActive(true);
            }
            if (this.BianduiLabel != null)
            {
                BianduiLabel.text = bianduiNum.ToString();
            }
        }
        else
        {
            if (this.BianduiSpr != null)
            {
                BianduiSpr.gameObject.SetActive(false);
            }
        }
    }

    public void SetClickSprUnActive()
    {
        if (this.ClickSpr != null)
        {
            this.ClickSpr.SetActive(false);
        }
    }

    /// <summary>
    /// Selects this entry without first calling the deploy UI's SetClickSprUnActive, unlike
    /// OnClick.
    /// </summary>
    public void NormalChoose()
    {
        if (this.ClickSpr != null)
        {
            this.ClickSpr.SetActive(true);
        }

        if (CVPlaneDeployUI.Instance != null)
        {
            CVPlaneDeployUI.Instance.SetPlaneProductId(curPlaneProduceId, _line, curPlaneInfo);
        }
    }

    /// <summary>
    /// Called by NGUI when the entry's collider is clicked.
    /// </summary>
    private void OnClick()
    {
        // The deploy UI's SetClickSprUnActive runs before this entry's ClickSpr is switched on, so
        // whatever that call turns off can't override this entry's marker.
        if (CVPlaneDeployUI.Instance != null)
        {
            CVPlaneDeployUI.Instance.SetClickSprUnActive();
        }

        if (this.ClickSpr != null)
        {
            this.ClickSpr.SetActive(true);
        }

        if (CVPlaneDeployUI.Instance != null)
        {
            CVPlaneDeployUI.Instance.SetPlaneProductId(curPlaneProduceId, _line, curPlaneInfo);
        }
    }
}

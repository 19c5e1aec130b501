/*
 * Lists every research row of SkillTypeCVP under TechTable through a pool of labels. Init hides
 * all labels, then fills one per table index through GetFreeList, which shows an existing label or
 * adds one from the prefab loaded in Awake. The research in TechInfo.scienceInfo is picked out by
 * its id.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The alliance research book: every research of the SkillTypeCVP table with its top level, the
/// one being donated to with the level it has reached.
/// </summary>
public class AllianceTowerTechTreeUI : ComponentBase
{
    public UITable TechTable;

    private GameObject techListPrefab;
    private List<UILabel> totalLabel = new List<UILabel>();

    void Awake()
    {
        techListPrefab = GameAssetCache.LoadPrefab("Prefabs/Alliance/AllianceTowerTechTreeList", false, true) as GameObject;
    }

    public void Init()
    {
        for (int i = 0; i < totalLabel.Count; i++)
        {
            totalLabel[i].gameObject.SetActive(false);
        }
        net_pb.PBAllianceScienceInfo science = Game.AlliancesMgr.TechInfo.scienceInfo;
        for (int i = 0; i < ExlDataMgr.SkillTypeCVP.GetRowCount(); i++)
        {
            ExlRow row = ExlDataMgr.SkillTypeCVP.GetRowByIndex(i);
            // A missing row keeps its index, so its label stays hidden from the first loop and the
            // later rows do not shift.
            if (row == null)
            {
                continue;
            }
            int id = (int)row.GetRowField(0);
            int maxLv = (int)row.GetRowField(ExlField_SkillTypeCVP.SkillCVP_LvMax);
            string name = ExlDataMgr.GetTranslation(row.GetRowField(ExlField_SkillTypeCVP.SkillCVPName).ToString());
            UILabel label = GetFreeList(i);
            label.gameObject.name = "tech" + i.ToString("D3");
            // Only the matching research shows the level it has reached over its top level,
            // coloured by NGUI markup that [-] closes. Level 3 of 10 reads as name 3/10, and the
            // other rows show only their top level.
            if (science != null && science.scienceId == id)
            {
                label.text = "[9BFF7C]" + name + "  " + science.scienceLv + "/" + maxLv + "[-]";
            }
            else
            {
                label.text = name + "  " + maxLv;
            }
        }
        TechTable.Reposition();
    }

    UILabel GetFreeList(int index)
    {
        if (index < totalLabel.Count)
        {
            totalLabel[index].gameObject.SetActive(true);
            return totalLabel[index];
        }
        GameObject obj = NGUITools.AddChild(TechTable.gameObject, techListPrefab);
        UILabel label = obj.GetComponent<UILabel>();
        totalLabel.Add(label);
        return label;
    }

    public void CloseUIWindow()
    {
        WorldUIMain.Instance.CloseWindowsBase(this);
    }
}

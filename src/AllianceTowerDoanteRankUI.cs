/*
 * Shows the alliance's donation ranking as labels under RankTable, one per entry, with places
 * counted from 1. Init hides every label made before, then takes one per entry from GetFreeList,
 * which shows the label at that index or adds a new row from the prefab loaded in Awake. Labels
 * are reused and never removed, so the pool only grows.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The ranking of the members' donations to the alliance research, as the server sent it
/// (AlliancesMgr.DonateRankList): place, name, donations and the exp they gave.
/// </summary>
public class AllianceTowerDoanteRankUI : ComponentBase
{
    public UITable RankTable;
    public UILabel NoRankLab;

    private GameObject rankListPrefab;
    private List<UILabel> totalLabel = new List<UILabel>();

    void Awake()
    {
        rankListPrefab = GameAssetCache.LoadPrefab("Prefabs/Alliance/AllianceTowerDoanteRankList", false, true) as GameObject;
    }

    public void Init()
    {
        // Hiding all labels first keeps rows of a longer earlier ranking from staying up: with 5
        // labels and 3 entries, labels 3 and 4 stay hidden.
        for (int i = 0; i < totalLabel.Count; i++)
        {
            totalLabel[i].gameObject.SetActive(false);
        }
        List<net_pb.PBAllianceScienceDonate> rank = Game.AlliancesMgr.DonateRankList;
        NoRankLab.gameObject.SetActive(rank.Count == 0);
        for (int i = 0; i < rank.Count; i++)
        {
            UILabel label = GetFreeList(i);
            label.gameObject.name = "rank" + i.ToString("D3");
            label.text = (i + 1) + ". " + rank[i].roleName + "  " + GameCoinUtil.ToQianFenHaoString(rank[i].donateNum) + "  " + GameCoinUtil.ToQianFenHaoString(rank[i].exp);
        }
        RankTable.Reposition();
    }

    UILabel GetFreeList(int index)
    {
        if (index < totalLabel.Count)
        {
            totalLabel[index].gameObject.SetActive(true);
            return totalLabel[index];
        }
        GameObject obj = NGUITools.AddChild(RankTable.gameObject, rankListPrefab);
        UILabel label = obj.GetComponent<UILabel>();
        totalLabel.Add(label);
        return label;
    }

    public void CloseUIWindow()
    {
        WorldUIMain.Instance.CloseWindowsBase(this);
    }
}

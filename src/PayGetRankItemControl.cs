/*
 * Fills a rank row with a sprite named from the rank number and a text template chosen by rank.
 */
using UnityEngine;

public class PayGetRankItemControl : MonoBehaviour
{
    public UILabel RankLab;
    public UISprite RankSpr;


    /// <summary>
    /// For rank 2 the sprite becomes "PHB-No2", and the label uses text entry 134 with 2 in place
    /// of {0}.
    /// </summary>
    public void Init(int rankIndex)
    {
        RankSpr.spriteName = "PHB-No"+rankIndex;
        RankLab.text=FormatNum(rankIndex);
    }
    /// <summary>
    /// Ranks 1 to 3 each have their own template; every other rank, including 0 or negative values,
    /// shares template 136.
    /// </summary>
    public string FormatNum(int rank)
    {
        string str=string.Empty;
        if (rank == 1)
        {
            str = string.Format(ExlDataMgr.GetText(133), rank);
        }
        else if (rank == 2)
        {
            str = string.Format(ExlDataMgr.GetText(134), rank);
        }
        else if (rank == 3)
        {
            str = string.Format(ExlDataMgr.GetText(135), rank);
        }
        else
        {
            str = string.Format(ExlDataMgr.GetText(136), rank);
        }
        return str;
    }
}

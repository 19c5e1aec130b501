/*
 * Fills one row of an activity-history list, which is either a title row (activity name and time)
 * or a ranked entry row (rank badge or number, name and score). Title rows hide the player part,
 * and player rows hide the title. InitCrossServerTitle keeps a detail panel and a start time so
 * that OnClick can ask that panel for the history of that period. The other two init methods clear
 * both values, so clicks on their rows do nothing. The rank sprite and background tint for ranks 1
 * to 3 come from the two private lookup helpers.
 */
using UnityEngine;
using net_pb;
public class ActivityHistroyItem : MonoBehaviour
{

    public GameObject TitleObj;
    public UILabel TypeNameLab;
    public UILabel TimeLabel;

    public GameObject PlayerItemObj;
    public UILabel rankLabel;
    public UISprite rankSprite;
    public UILabel PlayerNameLab;
    public UILabel PlayerPointLab;

    public UISprite RankMySpecialBg;
    public UISprite RankOtherSpecialBg;

    private int obnum;
    private int _rank;

    private string StartTime = string.Empty;

    private ActivityHistroyDetai HistroyDetailUI;

    /// <summary>
    /// Clears StartTime and HistroyDetailUI so that a reused row, earlier set up as a cross-server
    /// title, stops sending history requests when clicked.
    /// </summary>
    public void InitHistroyTitle(string activityName, string time)
    {
        StartTime = string.Empty;
        HistroyDetailUI = null;
        TitleObj.SetActive(true);
        PlayerItemObj.SetActive(false);
        RankMySpecialBg.gameObject.SetActive(false);
        RankOtherSpecialBg.gameObject.SetActive(false);
        TypeNameLab.text = activityName;
        TimeLabel.text = time;
    }

    /// <summary>
    /// Stores the panel and the start time that OnClick needs. The shown time reads "start - end".
    /// When sendmessage is true, the history request is sent at once, with no click needed.
    /// </summary>
    public void InitCrossServerTitle(ActivityHistroyDetai detailui,string activityName, string starttime, string endtime,bool sendmessage = false)
    {
        HistroyDetailUI = detailui;
        TitleObj.SetActive(true);
        PlayerItemObj.SetActive(false);
        RankMySpecialBg.gameObject.SetActive(false);
        RankOtherSpecialBg.gameObject.SetActive(false);
        TypeNameLab.text = activityName;
        TimeLabel.text = starttime + " - " + endtime;
        StartTime = starttime;

        if (sendmessage)
        {
            OnClick();
        }
    }

    /// <summary>
    /// Ranks 1, 2 and 3 get a sprite badge, and an own top-3 row gets the "my" background instead
    /// of the tinted one. Other ranks show the number as text, with only the "my" background for
    /// the player's own row. ob selects the name format: 3 gives "(tag)allianceName", 4 adds the
    /// server name after the player name, and any other value gives "(tag)roleName", or just
    /// roleName when the tag is empty.
    /// </summary>
    public void InitHistroyItem(int rankIndex, PBRanker ranker, int ob, bool isSelf = false)
    {
        StartTime = string.Empty;
        HistroyDetailUI = null;
        _rank = rankIndex;
        obnum = ob;
        #region ico
        if (rankIndex == 1 || rankIndex == 2 || rankIndex == 3)
        {
            if (isSelf)
            {
                RankMySpecialBg.gameObject.SetActive(true);
                RankOtherSpecialBg.gameObject.SetActive(false);
            }
            else
            {
                RankMySpecialBg.gameObject.SetActive(false);
                RankOtherSpecialBg.gameObject.SetActive(true);
                RankOtherSpecialBg.color = GetRankSpecialBg(rankIndex);
            }
            rankSprite.gameObject.SetActive(true);
            rankLabel.gameObject.SetActive(false);
            rankSprite.spriteName = GetRankSpr(rankIndex);
            rankSprite.MakePixelPerfect();
        }
        else
        {
            RankOtherSpecialBg.gameObject.SetActive(false);
            if (isSelf)
            {
                RankMySpecialBg.gameObject.SetActive(true);
            }
            else
            {
                RankMySpecialBg.gameObject.SetActive(false);
            }
            rankSprite.gameObject.SetActive(false);
            rankLabel.gameObject.SetActive(true);
            rankLabel.text = rankIndex.ToString();
        }
        #endregion

        TitleObj.SetActive(false);
        PlayerItemObj.SetActive(true);
        if (ob != 3)
        {
            if(ob == 4)//跨服竞技场
            {
                PlayerNameLab.text = string.IsNullOrEmpty(ranker.aliance_tag) ? ranker.role_name + WorldLandName.GetFromServer(ranker.role_id) : "(" + ranker.aliance_tag + ")" + ranker.role_name + WorldLandName.GetFromServer(ranker.role_id);
            }
            else
            {
                PlayerNameLab.text = string.IsNullOrEmpty(ranker.aliance_tag) ? ranker.role_name : "(" + ranker.aliance_tag + ")" + ranker.role_name;
            }
            // The score is cast to int before it is turned into text.
            PlayerPointLab.text = ((int)ranker.value).ToString();
        }
        else
        {
            PlayerNameLab.text = "(" + ranker.aliance_tag + ")" + ranker.aliance_name;
            PlayerPointLab.text = ((int)ranker.value).ToString();

        }
    }
    /// <summary>
    /// Sends the request only while a panel and a start time are both set. It then clears
    /// StartTime, so later clicks send nothing until InitCrossServerTitle runs again. The row's
    /// GameObject name is passed along with the start time.
    /// </summary>
    private void OnClick()
    {
        if (HistroyDetailUI != null && StartTime != string.Empty)
        {
            HistroyDetailUI.ToGetHistroy(StartTime, this.gameObject.name);
            StartTime = string.Empty;
        }
    }

    /// <summary>
    /// Returns an empty name for any rank outside 1 to 3. InitHistroyItem calls it only for those
    /// three ranks.
    /// </summary>
    private string GetRankSpr(int rank)
    {
        var item = string.Empty;
        switch (rank)
        {
            case 1:
                item = "PHB-No1";
                break;
            case 2:
                item = "PHB-No2";
                break;
            case 3:
                item = "PHB-No3";
                break;
        }
        return item;
    }

    /// <summary>
    /// Ranks 1 to 3 share one blue tint whose alpha drops from 1 through about 0.73 to about 0.59,
    /// so lower top ranks look fainter. Any other rank returns white.
    /// </summary>
    private Color GetRankSpecialBg(int rank)
    {
        Color item = Color.white;
        switch (rank)
        {
            case 1:
                item = new Color(95 / 255f, 182 / 255f, 234 / 255f,1);
                break;
            case 2:
                item = new Color(95 / 255f, 182 / 255f, 234 / 255f,0.7254902f);
                break;
            case 3:
                item = new Color(95 / 255f, 182 / 255f, 234 / 255f,0.5882353f);
                break;
        }
        return item;
    }
}

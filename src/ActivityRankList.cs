/*
 * Renders one leaderboard row for a player, or for an alliance when objType is 3. The row shows an
 * avatar or alliance icon, a rank badge or number, a highlight for the player's own row, a name
 * and a score. Init caches the role, user and alliance ids for clicks. A player row opens the
 * other-player window straight away. An alliance row sends a request and waits for the
 * OtherAllianceInfo event, which S2CAllianceOtherInfoSuccess handles. That event is subscribed
 * only while the row is enabled.
 */
using UnityEngine;
using net_pb;

public class ActivityRankList : MonoBehaviour
{
    public UISprite RankSpr;
    public UILabel RankLabel;
    public UITexture Iconimage;
    public UITexture AllianceIconimage;
    public UILabel PlayerName;
    public UILabel PlayerNum;

    public UISprite RankMySpecialBg;
    public UISprite RankOtherSpecialBg;

    /// <summary>
    /// Ids kept from the last Init so that OnClickPlayerIcon and the alliance reply handler can act
    /// on them later.
    /// </summary>
    long curPlayerRoleId;
    long curPlayerUserId;
    long curAllianceId;

    int _objType;

    void OnEnable()
    {
        Game.Instance.OtherAllianceInfo += S2CAllianceOtherInfoSuccess;
    }

    void OnDisable()
    {
        Game.Instance.OtherAllianceInfo -= S2CAllianceOtherInfoSuccess;
    }

    void Start()
    {

    }

    /// <summary>
    /// objType 3 loads the alliance icon and hides the avatar. Any other type does the reverse.
    /// </summary>
    public void Init(int objType, int rankIndex, PBRanker ranker,bool isSelf = false)
    {
        _objType = objType;
        curPlayerRoleId = ranker.role_id;
        curPlayerUserId = ranker.user_id;
        curAllianceId = ranker.allianceId;
        if (objType == 3)
        {
            AllianceIconimage.gameObject.SetActive(true);
            AllianceIconimage.mainTexture = GameAssetCache.LoadTexture("Textures/AllianceIcon/" + ranker.aliance_icon);
            Iconimage.gameObject.SetActive(false);
        }
        else
        {
            AllianceIconimage.gameObject.SetActive(false);
            Iconimage.gameObject.SetActive(true);
            Iconimage.mainTexture = GameAssetCache.LoadTexture("Textures/HeadIcons/" + ranker.avatar);
        }
        // Ranks 1 to 3 show a sprite badge, and the "my" background replaces the tinted one on the
        // player's own row. Other ranks show the number as text.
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
            RankSpr.gameObject.SetActive(true);
            RankLabel.gameObject.SetActive(false);
            RankSpr.spriteName = GetRankSpr(rankIndex);
            RankSpr.MakePixelPerfect();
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
            RankSpr.gameObject.SetActive(false);
            RankLabel.gameObject.SetActive(true);
            RankLabel.text = rankIndex.ToString();
        }

        // Player rows put "(tag)" in front only when the tag is non-empty. Alliance rows always
        // read "(tag)name", so tag ABC and name Foo give "(ABC)Foo".
        if (objType != 3)
        {
            PlayerName.text = string.IsNullOrEmpty(ranker.aliance_tag) ? ranker.role_name : "(" + ranker.aliance_tag + ")" + ranker.role_name;
            PlayerNum.text = ((int)ranker.value).ToString();
        }
        else
        {
            PlayerName.text = "("+ranker.aliance_tag+")" + ranker.aliance_name;
            PlayerNum.text = ((int)ranker.value).ToString();
        }
    }

    /// <summary>
    /// Returns an empty name outside ranks 1 to 3. Init calls it only for those ranks.
    /// </summary>
    string GetRankSpr(int rank)
    {
        string item = string.Empty;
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
    /// White, with alpha falling from 1 to 180/255 to 122/255 for ranks 1, 2 and 3. Any other rank
    /// returns plain white.
    /// </summary>
    Color GetRankSpecialBg(int rank)
    {
        Color item = Color.white;
        switch (rank)
        {
            case 1:
                item = new Color(255 / 255f, 255 / 255f, 255 / 255f, 1f);
                break;
            case 2:
                item = new Color(255 / 255f, 255 / 255f, 255 / 255f, (180 / 255f));
                break;
            case 3:
                item = new Color(255 / 255f, 255 / 255f, 255 / 255f, (122 / 255f));
                break;
        }
        return item;
    }

    /// <summary>
    /// Does nothing when the row's role id matches the player's own, and this check applies to
    /// alliance rows too. Alliance details come back through the event instead of from the call.
    /// </summary>
    public void OnClickPlayerIcon()
    {
        //打开玩家界面
        if (curPlayerRoleId != Game.Instance.ClientRoleInfo.role_id)
        {
            if (_objType != 3)
            {
                var detailUI = WorldUIMain.Instance.OpenWindowsBase("Prefabs/RoleAttrbutePrefab/RoleOtherAttrbute");
                (detailUI as RoleOtherAttrbute).InitOtherAttrbute(curPlayerRoleId, curPlayerUserId, true);
            }
            else
            {
                LittleLoading.Open(10f);
                GameSendMsg.AllianceShowOtherInfo(curAllianceId, Game.Instance.ClientRoleInfo.serverId);
            }
        }
    }

    /// <summary>
    /// Every enabled row gets each reply, so only rows whose cached alliance id matches close the
    /// loading indicator and open the window.
    /// </summary>
    private void S2CAllianceOtherInfoSuccess(PBAlliance alliance)
    {
        if (curAllianceId == alliance.id)
        {
            LittleLoading.Close();
            var detailUI = WorldUIMain.Instance.OpenWindowsBase("Prefabs/Alliance/AllianceInformation");
            (detailUI as AllianceInformation).InitAllianceInfo(alliance, 1);
        }
    }
}

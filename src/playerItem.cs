/*
 * Shows one player's avatar, name, power and kills from a PBPlayerInfo record and, when clicked,
 * opens that player's attribute window. playerItems must run first, since OnClick uses the RoleId
 * and UserId it stores.
 */
using net_pb;
using UnityEngine;

public class playerItem : MonoBehaviour
{
    /// <summary>
    /// Set by playerItems and compared with the client's own role id in OnClick.
    /// </summary>
    private long RoleId;
    private long UserId;
    public UITexture IconSprite;    //头像
    public UILabel NameLabel;   //名字
    public UILabel PowerLabel;  //战力
    public UILabel KillsLabel;//击杀
    private PBPlayerInfo PlayerInfo;

    public void playerItems(net_pb.PBPlayerInfo sendList)
    {
        PlayerInfo = new PBPlayerInfo();
        PlayerInfo = sendList;
        UserId = PlayerInfo.user_id;
        RoleId = PlayerInfo.role_id;
        string iconPath = "Textures/HeadIcons/" + PlayerInfo.avatar;
        IconSprite.mainTexture = GameAssetCache.LoadTexture(iconPath);//头像
        Game.HeadImageDownAndLoadMgr.SetImage(IconSprite, "Textures/HeadIcons/" + PlayerInfo.avatar, PlayerInfo.avatar, null);

        // A non-empty tag is put before the name, so tag "ABC" with name "Bob" shows "(ABC)Bob".
        if (PlayerInfo.alliance_tag != string.Empty)
            NameLabel.text = "(" + PlayerInfo.alliance_tag + ")" + PlayerInfo.role_name;
        else
            NameLabel.text = PlayerInfo.role_name;
        // Power and kills are shown with thousands separators.
        PowerLabel.text = GameCoinUtil.ToQianFenHaoString(PlayerInfo.power);//战力
        KillsLabel.text = GameCoinUtil.ToQianFenHaoString(PlayerInfo.kills);//击杀
    }

    public void OnClick()
    {
        //跳转到个人信息界面
        if (this.RoleId != Singleton<Game>.Instance.ClientRoleInfo.role_id)
        {
            // Another player's window opens over the current UI; it is given the stored role and
            // user ids.
            RoleOtherAttrbute mRoleAttrbuteAlliacne = (RoleOtherAttrbute)(object)WorldUIMain.Instance.OpenWindowsBase("Prefabs/RoleAttrbutePrefab/RoleOtherAttrbuteAlliacne", false);
            mRoleAttrbuteAlliacne.InitOtherAttrbute(this.RoleId, this.UserId, false);
        }
        else
        {
            // For the client's own role, every open panel is closed before its attribute panel
            // opens.
            WorldUIMain.Instance.CloseAllUIPanel();
            WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/RoleAttrbutePrefab/RoleAttrbute", 0);
        }
    }
}

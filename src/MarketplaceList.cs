/*
 * One row of the marketplace list, showing an alliance member's tag, name, power, avatar and rank
 * icon and keeping the member's ids and zone. Its help button opens the TrafficResouHelp window
 * for that member, but only when the member's zone equals the current world server; otherwise it
 * pushes message -127063.
 */
using UnityEngine;

public class MarketplaceList : MonoBehaviour
{
    public long AroleId;
    public long AuserId;
    public UILabel Name;
    public UILabel PowerLabel;
    public UITexture RoleIcon;

    public UITexture AllianceRoleLevel;

    private int Zone;

    void Start()
    {

    }

    void Update()
    {

    }

    public void InitMarketplaceList(net_pb.PBAllianceMember member)
    {
        AroleId = member.role_id;
        AuserId = member.user_id;
        Zone = member.zone;
        // The name is prefixed with the tag from AllianceInfo in parentheses.
        Name.text = "(" + Game.AlliancesMgr.AllianceInfo.tag + ")" + member.role_name;
        PowerLabel.text = GameCoinUtil.ToQianFenHaoString(member.power);
        string path = "Textures/HeadIcons/" + member.role_avatar;
        RoleIcon.mainTexture = GameAssetCache.LoadTexture(path) as Texture;

        //设置icon
        AllianceUI.SelectRankIcon(AllianceRoleLevel, member.rank);
    }

    void ClickMarketHelpBtn()
    {
        if (Zone != Game.CrossServerMgr.CurrentWorldServer)
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(-127063, false);
            return;
        }

        ComponentBase ui = WorldUIMain.Instance.OpenUIWindowBase("Prefabs/DockArti/TrafficResouHelp");
        if (ui == null) return;
        TrafficResouHelp help = (TrafficResouHelp)ui;
        help.InitMarket(AuserId, AroleId, true);
    }
}

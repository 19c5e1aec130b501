using net_pb;
using UnityEngine;

/// <summary>
/// An alliance's card: its tag and name, leader, power, members and description. type 0 shows
/// the player's own alliance (AlliancesMgr.AllianceInfo), 1 another alliance the server sent.
/// </summary>
public class AllianceInformation : ComponentBase
{
    public UILabel NameLab;
    public UILabel LeaderLab;
    public UILabel PowerLab;
    public UILabel MemberNumLab;
    public UILabel DescLab;

    private PBAlliance alliance;
    private int type;

    void OnEnable()
    {
        Singleton<Game>.Instance.AllianceJoinOrCreate += Refresh;
        Singleton<Game>.Instance.AllianceChangeMember += Refresh;
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.AllianceJoinOrCreate -= Refresh;
        Singleton<Game>.Instance.AllianceChangeMember -= Refresh;
    }

    public void InitAllianceInfo(PBAlliance info, int type)
    {
        alliance = info;
        this.type = type;
        Show();
    }

    /// <summary>
    /// The player's own alliance changed: shown again as AlliancesMgr now holds it.
    /// </summary>
    void Refresh()
    {
        if (type == 0 && alliance != null)
        {
            alliance = Game.AlliancesMgr.AllianceInfo;
            Show();
        }
    }

    void Show()
    {
        NameLab.text = "(" + alliance.tag + ")" + alliance.name;
        PowerLab.text = GameCoinUtil.ToQianFenHaoString(alliance.power);
        MemberNumLab.text = alliance.members.Count.ToString();
        DescLab.text = alliance.desc;
        LeaderLab.text = string.Empty;
        foreach (PBAllianceMember member in alliance.members)
        {
            // Rank 5 is the leader.
            if (member.rank == 5)
            {
                LeaderLab.text = member.role_name;
                break;
            }
        }
    }

    public void CloseUIWindow()
    {
        WorldUIMain.Instance.CloseWindowsBase(this);
    }
}

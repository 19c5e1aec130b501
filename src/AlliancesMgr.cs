using System.Collections.Generic;
using net_pb;

/// <summary>
/// The player's alliance as the server sends it (S2CAllianceInit, create and join) and keeps it
/// current: its members, helps, gifts and tower stores, the research being donated to with the
/// donations, the hall of war counts, the invitations and the applicants. The screens read it;
/// each change is told through the matching Game event.
/// </summary>
public class AlliancesMgr
{
    private PBAlliance _AllianceInfo = new PBAlliance();

    public PBAlliance AllianceInfo
    {
        get { return _AllianceInfo; }
        set { _AllianceInfo = value; }
    }

    /// <summary>
    /// True while the player is in an alliance (the alliance held has an id).
    /// </summary>
    public bool AllianceState
    {
        get { return _AllianceInfo != null && _AllianceInfo.id != 0; }
    }

    #region 字段
    private List<PBAlliance> _AllianceList = new List<PBAlliance>();
    private List<PBTowerStore> _TowerResList = new List<PBTowerStore>();
    private List<PBAllianceScienceDonate> _DonateRecordList = new List<PBAllianceScienceDonate>();
    private List<PBAllianceScienceDonate> _DonateRankList = new List<PBAllianceScienceDonate>();
    private Dictionary<int, int> _CVPAttrs = new Dictionary<int, int>();
    private Dictionary<int, int> _EventNoReadCount = new Dictionary<int, int>();
    #endregion

    /// <summary>
    /// The research being donated to (scienceInfo) as the server last sent it.
    /// </summary>
    public PBAllianceSciencePanleInfo TechInfo = new PBAllianceSciencePanleInfo();

    /// <summary>
    /// The player's own donation totals to the research.
    /// </summary>
    public PBAllianceScienceDonate SelfDonate = new PBAllianceScienceDonate();

    /// <summary>
    /// Server time (seconds) when the player joined the alliance; donating opens 8 hours later.
    /// </summary>
    public int SelfJoinTime = 0;

    /// <summary>
    /// Server time (seconds) when all the player's donations have recovered
    /// (PBRoleInfo.alliance_science_traffic_end).
    /// </summary>
    public int DonateTrafficEnd = 0;

    /// <summary>
    /// The hall of war's badge counts: key the rallies, value the defences.
    /// </summary>
    public PBIntKeyValue AllianceWarCount = new PBIntKeyValue();

    /// <summary>
    /// The players found by a search (to invite), the applicants to the alliance and the players
    /// it invited.
    /// </summary>
    public List<PBPlayerInfo> SendInvites = new List<PBPlayerInfo>();
    public List<PBPlayerInfo> ApplicantsInvites = new List<PBPlayerInfo>();
    public List<PBPlayerInfo> SentInvites = new List<PBPlayerInfo>();

    /// <summary>
    /// Applications waiting for an answer, and the invitations the player sent (key) today.
    /// </summary>
    public int ApplianceCount = 0;
    public PBIntKeyValue MySentInviteCount = new PBIntKeyValue();

    /// <summary>
    /// Wounded ships the alliance tower repairs for free (0 outside an alliance).
    /// </summary>
    public int RepairNum = 0;

    public S2CAllianceStat StatInfo;
    public S2CAllianceStatistics Statistics;
    public List<PBAllianceEvent> EventList = new List<PBAllianceEvent>();

    /// <summary>
    /// The small wonders marked by the alliance: their states, the one selected, the one attacked.
    /// </summary>
    public S2CAllianceMinWonderState MinMiracleState;
    public int MinMiracleSelect = 0;
    public int MinMiracleAttack = 0;

    #region 属性
    public List<PBAllianceScienceDonate> DonateRecordList
    {
        get { return _DonateRecordList; }
    }

    public List<PBAllianceScienceDonate> DonateRankList
    {
        get { return _DonateRankList; }
    }
    #endregion

    #region 联盟
    /// <summary>
    /// The alliance the player is in, sent at login, on creating and on joining one.
    /// </summary>
    public void AllianceJoinOrCreate(PBAlliance info)
    {
        _AllianceInfo = info;
        Game.FriendMgr.changAnllianceName();
        InitRepair();
        Game.S2CAllianceJoinOrCreate();
    }

    /// <summary>
    /// The alliance is gone for the player (left, kicked out or dismissed): everything of it is
    /// dropped.
    /// </summary>
    void ClearAlliance()
    {
        _AllianceInfo = new PBAlliance();
        _TowerResList.Clear();
        _DonateRecordList.Clear();
        _DonateRankList.Clear();
        _CVPAttrs.Clear();
        TechInfo = new PBAllianceSciencePanleInfo();
        SelfDonate = new PBAllianceScienceDonate();
        AllianceWarCount = new PBIntKeyValue();
        ApplianceCount = 0;
        ApplicantsInvites = new List<PBPlayerInfo>();
        SentInvites = new List<PBPlayerInfo>();
        Game.FriendMgr.changAnllianceName();
        InitRepair();
        Game.S2CAllianceLeave();
    }

    public void AllianceDisMiss()
    {
        ClearAlliance();
    }

    /// <summary>
    /// A member left; when it is the player, the player left the alliance.
    /// </summary>
    public void AllianceLeaver(long roleId)
    {
        if (roleId == Singleton<Game>.Instance.ClientRoleInfo.role_id)
        {
            ClearAlliance();
            return;
        }
        RemoveMember(roleId);
    }

    public void AllianceKickMember(long roleId)
    {
        AllianceLeaver(roleId);
    }

    void RemoveMember(long roleId)
    {
        List<PBAllianceMember> members = _AllianceInfo.members;
        for (int i = 0; i < members.Count; i++)
        {
            if (members[i].role_id == roleId)
            {
                members.RemoveAt(i);
                Game.S2CAllianceChangeMember();
                return;
            }
        }
    }

    public PBAllianceMember GetAllianceMember(long roleId)
    {
        foreach (PBAllianceMember member in _AllianceInfo.members)
        {
            if (member.role_id == roleId)
            {
                return member;
            }
        }
        return null;
    }

    /// <summary>
    /// The member's name; empty when roleId is not a member.
    /// </summary>
    public string GetAllianceMemberName(long roleId)
    {
        PBAllianceMember member = GetAllianceMember(roleId);
        if (member == null)
        {
            return string.Empty;
        }
        return member.role_name;
    }

    /// <summary>
    /// A player joined: added, or replaced when already listed.
    /// </summary>
    public void AllianceNoticeMember(PBAllianceMember info)
    {
        List<PBAllianceMember> members = _AllianceInfo.members;
        for (int i = 0; i < members.Count; i++)
        {
            if (members[i].role_id == info.role_id)
            {
                members[i] = info;
                Game.S2CAllianceChangeMember();
                return;
            }
        }
        members.Add(info);
        Game.S2CAllianceChangeMember();
    }

    public void MemberListInit(List<PBAllianceMember> members)
    {
        _AllianceInfo.members.Clear();
        _AllianceInfo.members.AddRange(members);
        Game.S2CGetMemebersLater();
        Game.S2CAllianceChangeMember();
    }

    /// <summary>
    /// Orders the members by rank, the highest (the leader) first, and members of one rank by
    /// power, the highest first.
    /// </summary>
    public void MemberRankSort()
    {
        List<PBAllianceMember> members = _AllianceInfo.members;
        members.Sort(CompareMember);
    }

    private int CompareMember(PBAllianceMember a, PBAllianceMember b)
    {
        if (a.rank != b.rank)
        {
            return b.rank.CompareTo(a.rank);
        }
        return b.power.CompareTo(a.power);
    }

    public void AllianceChangeRank(List<S2CAllianceRankChange> changes)
    {
        foreach (S2CAllianceRankChange change in changes)
        {
            PBAllianceMember member = GetAllianceMember(change.role_id);
            if (member != null)
            {
                member.rank = change.rank;
            }
        }
        Game.S2CAllianceChangeMember();
    }

    /// <summary>
    /// The leadership moved: the old and the new leader's ranks change together.
    /// </summary>
    public void AllianceChangeLeader(S2CAllianceRankChangeList changeList)
    {
        AllianceChangeRank(changeList.rank_change_list);
    }

    public void AllianceMemberChangeName(PBLongStringKeyValue info)
    {
        PBAllianceMember member = GetAllianceMember(info.key);
        if (member != null)
        {
            member.role_name = info.value;
            Game.S2CAllianceChangeMember();
        }
    }

    public void AllianceMemberChangeHeadIcon(PBLongStringKeyValue info)
    {
        PBAllianceMember member = GetAllianceMember(info.key);
        if (member != null)
        {
            member.role_avatar = info.value;
            Game.S2CAllianceChangeMember();
        }
    }

    public void MemberOnline(PBLong info)
    {
        PBAllianceMember member = GetAllianceMember(info.value);
        if (member != null)
        {
            member.online = true;
            Game.S2CAllianceChangeMember();
        }
    }

    /// <summary>
    /// A member went offline: key the member, value the time (server seconds) it left.
    /// </summary>
    public void MemberOutline(PBLongIntKeyValue info)
    {
        PBAllianceMember member = GetAllianceMember(info.key);
        if (member != null)
        {
            member.online = false;
            member.offline_time = (int)info.value;
            Game.S2CAllianceChangeMember();
        }
    }

    public void ChangeMemberPosition(S2CAllianceMemberPoint info)
    {
        PBAllianceMember member = GetAllianceMember(info.role_id);
        if (member != null)
        {
            member.point = info.point;
            Game.S2CAllianceChangeMember();
        }
    }

    /// <summary>
    /// A member's city moved to another zone of the map.
    /// </summary>
    public void ChangAllianceZone(PBAllianceMember info)
    {
        PBAllianceMember member = GetAllianceMember(info.role_id);
        if (member != null)
        {
            member.zone = info.zone;
            Game.S2CAllianceChangeMember();
        }
    }

    /// <summary>
    /// key the new name, value the new tag.
    /// </summary>
    public void ChangeAllianceName(string name, string tag)
    {
        _AllianceInfo.name = name;
        _AllianceInfo.tag = tag;
        Game.FriendMgr.changAnllianceName();
        Game.S2CAllianceJoinOrCreate();
    }

    public void ChangeAllianceSymbol(string symbol)
    {
        _AllianceInfo.symbol = symbol;
        Game.S2CAllianceChangeSymbolSuccess();
    }

    public void AllianceChangeColor(string color)
    {
        _AllianceInfo.color = color;
        Game.S2CAllianceChangeSymbolSuccess();
    }

    public void AllianceChangeDesc(string desc)
    {
        _AllianceInfo.desc = desc;
        Game.S2CAllianceJoinOrCreate();
    }

    public void TowerChangePoint(PBPoint point)
    {
        _AllianceInfo.towerPoint = point;
        Game.S2CAllianceJoinOrCreate();
    }

    /// <summary>
    /// The alliances a list or search asked for.
    /// </summary>
    public void GetAllianceList(List<PBAlliance> list)
    {
        _AllianceList.Clear();
        _AllianceList.AddRange(list);
        Game.S2CAllianceListUpdate();
    }

    public void AllianceStatInfo(S2CAllianceStat info)
    {
        StatInfo = info;
    }

    public void AllianceStatisticsUpdate(S2CAllianceStatistics info)
    {
        Statistics = info;
    }

    public void AllianceEventNoReadCountUpdate(PBIntKeyValue info)
    {
        _EventNoReadCount[info.key] = info.value;
    }

    /// <summary>
    /// Free repairs of the alliance tower: the wounded ships, up to what the tower repairs at the
    /// alliance's gift level.
    /// </summary>
    public void InitRepair()
    {
        RepairNum = 0;
        if (!AllianceState)
        {
            return;
        }
        int towerRepair = ExlField_AllianceGiftLv.GetAllianceTowerRepair(_AllianceInfo.gift_level);
        int wound = Game.HospitalMgr.WoundNum;
        RepairNum = wound < towerRepair ? wound : towerRepair;
    }
    #endregion

    #region 申请 邀请
    public void ApplianceCountUpdate(int count)
    {
        ApplianceCount = count;
        Game.S2CAllianceApplianceCount();
    }

    /// <summary>
    /// A player applied to the alliance (told to its managers).
    /// </summary>
    public void AllianceApplyResp(PBPlayerInfo info)
    {
        for (int i = 0; i < ApplicantsInvites.Count; i++)
        {
            if (ApplicantsInvites[i].role_id == info.role_id)
            {
                ApplicantsInvites[i] = info;
                Game.S2CAllianceApplyListResp();
                return;
            }
        }
        ApplicantsInvites.Add(info);
        ApplianceCountUpdate(ApplianceCount + 1);
        Game.S2CAllianceApplyListResp();
    }

    public void AllianceMYSentInviteCount(PBIntKeyValue info)
    {
        MySentInviteCount = info;
    }
    #endregion

    #region 帮助
    public void HelpsListInit(List<PBAllianceHelpInfo> helps)
    {
        _AllianceInfo.helps.Clear();
        _AllianceInfo.helps.AddRange(helps);
        Game.S2CGetHelpsLater();
    }

    public void AllianceAddNewHelpList(PBAllianceHelpInfo help)
    {
        _AllianceInfo.helps.Add(help);
        Game.S2CAllianceHelpUpdate();
    }

    /// <summary>
    /// Someone helped a request: one more help; a request helped its most times is done.
    /// </summary>
    public void AllianceHelpTimeOtherAdd(S2CAllianceHelpTime info)
    {
        List<PBAllianceHelpInfo> helps = _AllianceInfo.helps;
        for (int i = 0; i < helps.Count; i++)
        {
            if (helps[i].help_id == info.help_id)
            {
                helps[i].help_count++;
                if (helps[i].help_max > 0 && helps[i].help_count >= helps[i].help_max)
                {
                    helps.RemoveAt(i);
                }
                break;
            }
        }
        Game.S2CAllianceHelpUpdate();
    }

    public void AllianceDeleteHelpInfo(S2CAllianceHelpTime info)
    {
        List<PBAllianceHelpInfo> helps = _AllianceInfo.helps;
        for (int i = 0; i < helps.Count; i++)
        {
            if (helps[i].help_id == info.help_id)
            {
                helps.RemoveAt(i);
                break;
            }
        }
        Game.S2CAllianceHelpUpdate();
    }

    /// <summary>
    /// The player helped every request: only the player's own requests stay.
    /// </summary>
    public void AllianceTimeHelpAll()
    {
        long selfId = Singleton<Game>.Instance.ClientRoleInfo.role_id;
        List<PBAllianceHelpInfo> helps = _AllianceInfo.helps;
        for (int i = helps.Count - 1; i >= 0; i--)
        {
            if (helps[i].role_id != selfId)
            {
                helps.RemoveAt(i);
            }
        }
        Game.S2CAllianceHelpUpdate();
    }
    #endregion

    #region 礼物 仓库
    public void InitGiftsList(List<PBAllianceGift> gifts)
    {
        _AllianceInfo.gifts.Clear();
        _AllianceInfo.gifts.AddRange(gifts);
        Game.S2CGetGiftsLater();
    }

    public void GetTowerResOptInit(List<PBTowerStore> stores)
    {
        _TowerResList.Clear();
        _TowerResList.AddRange(stores);
        Game.S2CGetTowerResLater();
    }

    public void AllianceTowerResUpdate(PBTowerStore store)
    {
        for (int i = 0; i < _TowerResList.Count; i++)
        {
            if (_TowerResList[i].id == store.id)
            {
                _TowerResList[i] = store;
                Game.S2CGetTowerResLater();
                return;
            }
        }
        _TowerResList.Add(store);
        Game.S2CGetTowerResLater();
    }

    public void AllianceTowerResDel(int id)
    {
        for (int i = 0; i < _TowerResList.Count; i++)
        {
            if (_TowerResList[i].id == id)
            {
                _TowerResList.RemoveAt(i);
                break;
            }
        }
        Game.S2CGetTowerResLater();
    }

    /// <summary>
    /// key the store, value its help.
    /// </summary>
    public void AllianceTowerResHelpUpdate(List<PBIntLongKeyValue> helps)
    {
        foreach (PBIntLongKeyValue kv in helps)
        {
            for (int i = 0; i < _TowerResList.Count; i++)
            {
                if (_TowerResList[i].id == kv.key)
                {
                    _TowerResList[i].help = kv.value;
                }
            }
        }
        Game.S2CGetTowerResLater();
    }
    #endregion

    #region 科技捐献
    /// <summary>
    /// The research panel: the research, the player's totals, the recent donations and the time
    /// the player joined.
    /// </summary>
    public void S2CAllianceTechInit(PBAllianceSciencePanleInfo info)
    {
        TechInfo = info;
        if (TechInfo.scienceInfo == null)
        {
            TechInfo.scienceInfo = new PBAllianceScienceInfo();
        }
        if (info.selfDonate != null)
        {
            SelfDonate = info.selfDonate;
        }
        SelfJoinTime = info.joinTime;
        _DonateRecordList.Clear();
        _DonateRecordList.AddRange(info.records);
        Game.S2CAllianceTech();
    }

    public void S2CAllianceTechUpdate(PBAllianceScienceInfo info)
    {
        TechInfo.scienceInfo = info;
        Game.S2CAllianceTechUpdate(info);
    }

    public void SelfDonateUpdate(PBAllianceScienceDonate info)
    {
        SelfDonate = info;
        Game.S2CAllianceSelfDonateUpdate(info);
    }

    /// <summary>
    /// A member donated: the research's exp and the donation, newest first in the records.
    /// </summary>
    public void AllDonateUpdate(S2CAllianceScienceNoticDonate info)
    {
        if (info.scienceInfo != null && TechInfo.scienceInfo != null && info.scienceInfo.scienceId == TechInfo.scienceInfo.scienceId)
        {
            TechInfo.scienceInfo = info.scienceInfo;
        }
        if (info.donate != null)
        {
            _DonateRecordList.Insert(0, info.donate);
        }
        Game.S2CAllianceAllDonateUpdate(info);
    }

    public void DonateRankInit(List<PBAllianceScienceDonate> rank)
    {
        _DonateRankList.Clear();
        _DonateRankList.AddRange(rank);
        Game.S2CAllianceDonateRank();
    }

    public void DonateCDFinish(int trafficEnd)
    {
        DonateTrafficEnd = trafficEnd;
    }

    /// <summary>
    /// Donations the player can make now. GameConfig 138: Arg1 the most donations, Arg2 the
    /// seconds one donation takes to recover; each donation pushes DonateTrafficEnd on by Arg2.
    /// </summary>
    public int GetCanDonateNum()
    {
        int max = int.Parse(ExlField_GameConfig.GetArg1(138));
        int per = int.Parse(ExlField_GameConfig.GetArg2(138));
        if (per <= 0)
        {
            return max;
        }
        long left = DonateTrafficEnd - Game.GetServerTimeSeconds() / 1000;
        if (left <= 0)
        {
            return max;
        }
        int recovering = (int)((left + per - 1) / per);
        int can = max - recovering;
        return can < 0 ? 0 : can;
    }

    /// <summary>
    /// Seconds until the next donation has recovered; 0 when all have.
    /// </summary>
    public int OneDonateFinishTime
    {
        get
        {
            int per = int.Parse(ExlField_GameConfig.GetArg2(138));
            long left = DonateTrafficEnd - Game.GetServerTimeSeconds() / 1000;
            if (left <= 0 || per <= 0)
            {
                return 0;
            }
            int recovering = (int)((left + per - 1) / per);
            return (int)(left - (long)(recovering - 1) * per);
        }
    }

    public void AllianceCVPAttrsUpdate(List<PBIntKeyValue> attrs)
    {
        _CVPAttrs.Clear();
        foreach (PBIntKeyValue kv in attrs)
        {
            _CVPAttrs[kv.key] = kv.value;
        }
    }
    #endregion

    #region 战争大厅
    /// <summary>
    /// The rally and defence counts changed: the hall of war asks for the marches again.
    /// </summary>
    public void AllianceWarCountUpdate(PBIntKeyValue count)
    {
        AllianceWarCount = count;
        Game.S2CAllianceWarCountUpdate();
    }

    /// <summary>
    /// The counts the hall of war found in the marches it got; stored without asking again.
    /// </summary>
    public void AllianceWarCountUpdate2(PBIntKeyValue count)
    {
        AllianceWarCount = count;
    }

    /// <summary>
    /// The rallies and defences the client knows of, sent with the hall of war's request.
    /// </summary>
    public int GetWarCount()
    {
        return AllianceWarCount.key + AllianceWarCount.value;
    }
    #endregion

    #region 小奇观
    public void MarkMinMiraclState(S2CAllianceMinWonderState state)
    {
        MinMiracleState = state;
    }

    public void MarkMinMiraclStateSelect(int id)
    {
        MinMiracleSelect = id;
    }

    public void MarkMinMiraclStateAttack(int id)
    {
        MinMiracleAttack = id;
    }
    #endregion
}

/*
 * Caches the player's dock data sent by the server: warship formations kept sorted by formationId,
 * rally support entries, reinforcement marches stationed at the player's point, and alert-prepare
 * values per grid, plus the alert formation id and the go-all-out and auto-defence flags. Most
 * handlers replace or edit one cache and then notify through a Game method such as
 * Game.S2COneFormation, and several also close LittleLoading. The query methods add up ship counts
 * over these lists, and the remaining helpers map quality levels and formation states to icon
 * names, textures, colours and label text.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using net_pb;

public class DockMgr
{
    /// <summary>
    /// Every add in this class is followed by Sort(SortByNUM), so index 0 and 1, read by
    /// IsFristFormationAthome and IsSecondFormationAthome, hold the two lowest formation ids.
    /// </summary>
    private List<S2CWarShipFormation> _WarShipFormation = new List<S2CWarShipFormation>();
    public List<S2CWarShipFormation> WarShipFormation
    {
        set { _WarShipFormation = value; }
        get { return _WarShipFormation; }
    }

    /// <summary>
    /// arg1 is compared with a formation id and arg3 is the amount AllSupportArmy sums.
    /// </summary>
    private List<PBArg3> _SupportArmy = new List<PBArg3>();
    public List<PBArg3> SupportArmy
    {
        set { _SupportArmy = value; }
        get { return _SupportArmy; }
    }

    /// <summary>
    /// Marches stationed at the player, filled by EmbassyReinforcesSuccess and GetOneHome and
    /// summed by GetAllReinforcesArmy.
    /// </summary>
    private List<PBMarchInfo> _TroopsList = new List<PBMarchInfo>();
    public List<PBMarchInfo> TroopsListList
    {
        set { _TroopsList = value; }
        get { return _TroopsList; }
    }

    /// <summary>
    /// Key is a grid id and value its prepare amount; AllPrepare holds the sum of the values.
    /// </summary>
    private List<PBIntKeyValue> _PrepareList = new List<net_pb.PBIntKeyValue>();
    public List<PBIntKeyValue> PrepareList
    {
        set { _PrepareList = value; }
        get { return _PrepareList; }
    }
    
    public int AlertFormationID;
    public int AllPrepare;

    /// <summary>
    /// 1 means on for both, as read by GetGoAllOut and GetAutoDrfence; any other value means off.
    /// </summary>
    private int GoAllOut;
    private int AutoDefence;

    public bool SomeoneAttackMe=false;

    public int GetAllWarShipFormationByID(int Shipid = 0, bool ExceptOut = false)
    {
        int Num = 0;
        foreach (S2CWarShipFormation ldata in _WarShipFormation)
        {
            if (ldata.ship != null)
            {
                // Shipid 0 counts every ship; with ExceptOut, formations in state 4 are skipped.
                // E.g. two formations holding 10 and 5 of ship 3, the second in state 4: (3,
                // false) gives 15 and (3, true) gives 10.
                if (!ExceptOut || (ExceptOut && ldata.state != 4))
                {
                    foreach (S2CGridWarShip data in ldata.ship)
                    {
                        if (Shipid == 0)
                        {
                            Num = Num + data.num;
                        }
                        else
                        {
                            if (data.warShipId == Shipid)
                            {
                                Num = Num + data.num;
                            }
                        }
                    }
                }
            }
        }

        return Num;
    }

    #region 回复出征完成
    public void EmbassyReinforcesSuccess(List<PBMarchInfo> MarchInfo)
    {
        // Nothing is stored while DockUI.IsFristInDock is set; with DockUI.ISAccepSupports set the
        // list is replaced by MarchInfo, otherwise it is left as it was.
        if (DockUI.IsFristInDock)
        {
            return;
        }

        if (DockUI.ISAccepSupports)
        {
            if (_TroopsList.Count != 0)
            {
                _TroopsList.Clear();
            }
            _TroopsList.AddRange(MarchInfo);
            Game.GetAllReinforcesArmy();
        }
        else
        {
            DockUI.ISAccepSupports = false;
        }
    }
    #endregion

    #region 回复出征
    public void SendOneHome(int MarchID)
    {
        foreach (PBMarchInfo info in _TroopsList)
        {
            if (info.marchId == MarchID)
            {
                // Returning right after Remove keeps the foreach from going on over a changed
                // list, which would throw InvalidOperationException; an unknown MarchID changes
                // nothing and sends no notice.
                _TroopsList.Remove(info);
                Game.GetAllReinforcesArmy();
                return;
            }
        }
    }
    #endregion

    #region 我的支援添加单条信息
    public void GetOneHome(PBMarchInfo ships)
    {
        // The player's own marches are never stored; only type 12 marches targeting the player's
        // current point in state 8 are, and an entry with the same marchId is replaced by removing
        // it and adding the new one at the end.
        if (ships.roleId == Singleton<Game>.Instance.ClientRoleInfo.role_id)
        {
            return;
        }
        if (ships.marchType==12 && ships.target.x == Singleton<Game>.Instance.ClientRoleInfo.point.x && ships.target.y == Singleton<Game>.Instance.ClientRoleInfo.point.y && ships.state == 8)
        {
            foreach (PBMarchInfo info in _TroopsList)
            {
                if (info.marchId == ships.marchId)
                {
                    _TroopsList.Remove(info);
                    _TroopsList.Add(ships);
                    Game.GetAllReinforcesArmy();
                    return;
                }
            }
            _TroopsList.Add(ships);
            Game.GetAllReinforcesArmy();
        }

        /// <summary>
        /// 同时更新出征列表，删除已完成的任务
        /// </summary>
        foreach (PBMarchInfo info in Game.DockMgr.TroopsListList)
        {
            // Whatever the branch above did, a march in state 6 whose marchId is in Game.DockMgr's
            // list is removed through SendOneHome.
            if (info.marchId == ships.marchId && ships.state == 6)
            {
                SendOneHome(ships.marchId);
                return;
            }
        }
    }
    #endregion

    #region 返回所有的出征部队数量
    public int GetAllReinforcesArmy(int Gridid = 0)
    {
        int Num = 0;
        foreach (PBMarchInfo info in _TroopsList)
        {
            foreach (var ldata in info.troop)
            {
                // Gridid 0 sums every troop value; otherwise only entries whose key equals Gridid
                // count.
                if (Gridid != 0)
                {
                    if (ldata.key == Gridid)
                    {
                        Num = Num + ldata.value;
                    }
                }
                else
                {
                    Num = Num + ldata.value;
                }

            }

        }

        return Num;
    }
    #endregion

    #region 所有舰队信息
    public void AllFormations(S2CRoleWarShipFormation info)
    {
        // The list is replaced, not merged, and sorted before Game.S2CAllFormation is told.
        _WarShipFormation.Clear();
        _WarShipFormation.AddRange(info.formation);
        _WarShipFormation.Sort(SortByNUM);
        Game.S2CAllFormation(info);
    }
    #endregion

    #region 单个舰队信息
    public void FormationUpdate(S2CWarShipFormation info)
    {
        foreach (S2CWarShipFormation pbSoldiers in _WarShipFormation)
        {
            if (pbSoldiers.formationId == info.formationId)
            {
                if (info.mark == 1)
                {
                    // For mark 1 the six slots are compared by index, so both ship lists need at
                    // least six entries; each slot whose count dropped pushes message 240 with the
                    // formation id and the new ship id.
                    for (int i = 0; i < 6; i++)
                    {
                        if(pbSoldiers.ship[i].num> info.ship[i].num)
                        {
                            //改造的时候出现解雇行为
                            Singleton<MessageTotalMgr>.Instance.PushMessage(240, false, -1, info.formationId, info.ship[i].warShipId);
                        }
                    }
                }

                // Removing and then returning below keeps the foreach from continuing over the
                // changed list; pbSoldiers still holds the old values read by the carrier checks
                // after it.
                _WarShipFormation.Remove(pbSoldiers);
                _WarShipFormation.Add(info);
                _WarShipFormation.Sort(SortByNUM);
                Game.S2COneFormation(info);

                #region 舰队带有航母判断
                // None to some pushes 207 with the new carrier's name, some to none pushes 208, a
                // different carrier pushes 207 again, and an unchanged carrier pushes nothing.
                if(pbSoldiers.airCraft<=0)
                {
                    if (info.airCraft > 0)
                    {
                        int ACInfoid = GetACInfoid(info.airCraft);
                        Singleton<MessageTotalMgr>.Instance.PushMessage(207, false, ExlField_CVData.GetName(ACInfoid));

                    }
                }
                else
                {
                    if(info.airCraft<=0)
                    {
                        Singleton<MessageTotalMgr>.Instance.PushMessage(208);
                    }
                    else
                    {
                        if(pbSoldiers.airCraft!=info.airCraft)
                        {
                            int ACInfoid = GetACInfoid(info.airCraft);
                            Singleton<MessageTotalMgr>.Instance.PushMessage(207, false, ExlField_CVData.GetName(ACInfoid));
                        }
                    }
                }

                #endregion
                return;
            }
        }
        // A formationId not yet in the list is added, and only this path also re-sorts the carrier
        // list through Game.CVMgr.SortCVList.
        _WarShipFormation.Add(info);
        _WarShipFormation.Sort(SortByNUM);
        Game.CVMgr.SortCVList();
        Game.S2COneFormation(info);
    }
    private int GetACInfoid(int ADProduceId)
    {
        // Maps a carrier produceId to its infoId through Game.CVMgr.CVInfoList; 0 when none
        // matches.
        foreach (S2CAirCraftCarrier info in Game.CVMgr.CVInfoList)
        {
            if (info.produceId == ADProduceId)
            {
                return info.infoId;
            }
        }
        return 0;
    }

    #endregion

    #region 单个舰队状态
    public void FormationState(PBIntKeyValue info)
    {
        foreach (S2CWarShipFormation pbSoldiers in _WarShipFormation)
        {
            // An unknown formation id changes nothing and sends no notice.
            if (pbSoldiers.formationId == info.key)
            {
                pbSoldiers.state = info.value;
                Game.S2COneFormationState(info);
                return;
            }
        }
    }
    #endregion

    #region 舰队支援
    public int AllSupportArmy(int formationid)
    {
        int Num = 0;
        if (_SupportArmy.Count == 0)
        {
            return 0;
        }

        // Sums arg3 over entries whose arg1 equals formationid, e.g. entries with arg3 100 and 50
        // for formation 4 give 150.
        foreach (PBArg3 reinforcements in _SupportArmy)
        {
            if (reinforcements.arg1 == formationid)
            {
                Num = Num + reinforcements.arg3;
            }
        }

        return Num;
    }

    public void GetSupportArmy(S2CReinforcements info)
    {
    }
    #endregion

    #region 计算携带
    public int GetReinforceALlNum(S2CAirCraftCarrier thisAirCraftCarrier)
    {
        // The carrier only has to be non-null; the result is boost 43's total times 6, e.g. 500
        // gives 3000.
        if (thisAirCraftCarrier == null)
            return 0;
        int Num = Game.RoleBoostsBufferMgr.BoostsBufferOnceTotalValue(43);
        return Num * 6;
    }
    #endregion

    #region 集结数量计算
    public int GetRallyCapacity(net_pb.S2CAirCraftCarrier thisAirCraftCarrier,int commond)
    {
        if (thisAirCraftCarrier == null)
            return 0;

        // The march is looked up by the carrier's formationId; if its pirate has a rally count
        // above 1 the capacity is (count - 1) * commond, e.g. count 5 and commond 200 give 800.
        // Otherwise it falls back to boost 44's total times 6.
        net_pb.PBMarchInfo info = Game.MyMarchListMgr.GetMarchByID(thisAirCraftCarrier.formationId);
        if (info != null)
        {
            int ifpiraid = info.pirateId;
            int capacity = ExlField_PirateData.GetRallyCountByID(ifpiraid);
            if (capacity > 1)
            {
                return ((capacity - 1) * commond);
            }
        }
        int Num = Game.RoleBoostsBufferMgr.BoostsBufferOnceTotalValue(44);
        return Num * 6;

    }
    #endregion

    #region 判断是否隐藏支援列表
    public void JudgeIfClearSupportArmy(PBMarchInfo info)
    {
        if (info.roleId == Singleton<Game>.Instance.ClientRoleInfo.role_id)
        {
            // Only the player's own marches of types 6, 8 or 21 in a state other than 1 or 7 clear
            // the support list.
            if (info.marchType == 6 || info.marchType == 8||info.marchType==21)
            {
                if (info.state != 1 && info.state != 7)
                {
                    ClearSupportArmy();
                }
            }
        }
    }
    #endregion

    #region 清空支援
    public void ClearSupportArmy()
    {
        _SupportArmy.Clear();
        Game.S2CGetSupportArmy();
    }
    #endregion

    #region 所有的集结部队
    public void GetAllRallyHelpers(PBArg3List info)
    {
        // Replaces the support list, while GetRallyHelpers below appends without checking for
        // repeats.
        _SupportArmy.Clear();
        _SupportArmy.AddRange(info.args);
        Game.S2CGetSupportArmy();
    }
    #endregion

    #region 进入集结部队界面会请求上一条
    public void GetRallyHelpers(PBArg3List info)
    {
        _SupportArmy.AddRange(info.args);
        Game.S2CGetSupportArmy();
    }
    #endregion

    #region 战备值部分
    #region 出战舰队
    public void InitAlertFormation(int id)
    {
        AlertFormationID = id;
        // The carrier list is re-sorted as soon as the alert formation changes, before the notice
        // and the loading close.
        Game.CVMgr.SortCVList();
        Game.S2CGetAlertFormation();
        LittleLoading.Close();
    }
    #endregion

    #region 全力出战
    public void InitGoAllOut(int id)
    {
        GoAllOut = id;
        Game.S2CGetGoAllOut();
        LittleLoading.Close();
    }

    public void InitSomeoneAttackMe(int id)
    {
        // Only 1 sets the flag; any other id clears it.
        if (id == 1)
        {
            SomeoneAttackMe =true;
        }
        else
        {
            SomeoneAttackMe = false;
        }
    }
    #endregion

    #region 自动守卫

    public void InitAutoDefence(int id)
    {
        AutoDefence = id;
        Game.S2CGetAutoDefence();
        LittleLoading.Close();
    }
    #endregion

    #region 战备值
    public void InitAlertPrepare(PBIntMap info)
    {
        _PrepareList.Clear();
        _PrepareList.AddRange(info.entry);
        // AllPrepare is rebuilt from zero so it matches the new list, e.g. values 30, 10 and 5
        // give 45.
        AllPrepare = 0;
        foreach (PBIntKeyValue data in info.entry)
        {
            AllPrepare = AllPrepare + data.value;
        }
        Game.S2CGetPrepareFormation();
    }

    

    public int GetPrepareAndFormationAtHomeByID(int ShipId)
    {
        // Adds the alert-prepare amount for this ship to its count in every formation not in state
        // 4 or 5. E.g. prepare 40 plus formations holding 10 in state 0 and 5 in state 5 give 50.
        int Num = GetAllPrepare(ShipId);
        foreach (S2CWarShipFormation ldata in _WarShipFormation)
        {
            if (ldata.ship != null)
            {
                if (ldata.state != 5 && ldata.state != 4)
                {
                    foreach (S2CGridWarShip data in ldata.ship)
                    {

                        if (data.warShipId == ShipId)
                        {
                            Num = Num + data.num;
                        }
                    }
                }
            }
        }

        return Num;
    }

    /// <summary>
    ///     判断主力舰队是否在家
    /// </summary>
    /// <returns>在家 true 不在家 false</returns>
    public bool IfAlertFormationAtHome(int state=0)
    {
        foreach (S2CWarShipFormation ldata in _WarShipFormation)
        {
            if (ldata.formationId == AlertFormationID)
            {
                // With state 0, states 0 to 3 count as at home; with any other state only an exact
                // match does. When no formation has AlertFormationID the result is true.
                if (state == 0)
                {
                    if (ldata.state == 0 || ldata.state == 1 || ldata.state == 2 || ldata.state == 3)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    if (ldata.state == state)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                }
            }
        }
        return true;
    }

    public bool IsSecondFormationAthome()
    {
        // Fewer than two formations counts as not at home.
        if(WarShipFormation.Count>=2)
        {
            int state= WarShipFormation[1].state;
            if (state == 0 || state == 1 || state == 2 || state == 3)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsFristFormationAthome()
    {
        if (WarShipFormation.Count >= 1)
        {
            int state = WarShipFormation[0].state;
            if (state == 0 || state == 1 || state == 2 || state == 3)
            {
                return true;
            }
        }
        return false;
    }

    public int GetIndexByFormationID(int formationid)
    {
        for(int i=0;i< WarShipFormation.Count;i++)
        {
            if(WarShipFormation[i].formationId== formationid)
            {
                // The position is 1-based; an unknown id also returns 1, the same as the first
                // formation.
                return i + 1;
            }
        }
        return 1;
    }

    public int GetAllPrepare(int ShipId = 0)
    {
        // ShipId 0 returns the stored total; otherwise only the alert formation's grids holding
        // this ship count. E.g. ship 7 on grids 2 and 5 with prepare 30 and 10 gives 40; no alert
        // formation in the list gives 0.
        if (ShipId == 0)
        {
            return AllPrepare;
        }
        else
        {
            int Num = 0;
            foreach (S2CWarShipFormation pbSoldiers in _WarShipFormation)
            {
                if (pbSoldiers.formationId == AlertFormationID)
                {
                    foreach (S2CGridWarShip data in pbSoldiers.ship)
                    {
                        if (data.warShipId == ShipId)
                        {
                            Num = Num + GetPrepareByGrid(data.gridId);
                        }
                    }
                    return Num;
                }
            }
            return 0;
        }
    }

    private int GetPrepareByGrid(int grid)
    {
        // The first matching grid wins; a grid with no entry counts as 0.
        foreach (PBIntKeyValue info in _PrepareList)
        {
            if (info.key == grid)
            {
                return info.value;
            }
        }

        return 0;
    }
    #endregion

    #region 开关类控制
    public bool GetGoAllOut()
    {
        if (GoAllOut == 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public bool GetAutoDrfence()
    {
        if (AutoDefence == 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    #endregion
    #endregion

    #region 东西
    public string GetqualityIcon(int quality)
    {
        string SpStr = string.Empty;
        // Qualities 1 to 5 map to the D, C, B, A and S icons; any other value gives an empty
        // string.
        switch (quality)
        {
            case 1:
                {
                    SpStr = "TY-pinzhi_D";
                    break;
                }
            case 2:
                {
                    SpStr = "TY-pinzhi_C";
                    break;
                }
            case 3:
                {
                    SpStr = "TY-pinzhi_B";
                    break;
                }
            case 4:
                {
                    SpStr = "TY-pinzhi_A";
                    break;
                }
            case 5:
                {
                    SpStr = "TY-pinzhi_S";
                    break;
                }
            default:
                {
                    break;
                }
        }

        return SpStr;


    }

    public Texture GetqualityBg(int quality)
    {
        Texture SpStr = null;
        // Only qualities 2 to 5 have a texture; 1 and any other value return null, which callers
        // must handle.
        switch (quality)
        {
            case 2:
                {
                    SpStr = GameAssetCache.LoadTexture("Textures/NewCommonIcons/TY-hangmupinzhidi_lv", true, true, true, true, true);
                    break;
                }
            case 3:
                {
                    SpStr = GameAssetCache.LoadTexture("Textures/NewCommonIcons/TY-hangmupinzhidi_lan", true, true, true, true, true);
                    break;
                }
            case 4:
                {
                    SpStr = GameAssetCache.LoadTexture("Textures/NewCommonIcons/TY-hangmupinzhidi_zi", true, true, true, true, true);
                    break;
                }
            case 5:
                {
                    SpStr = GameAssetCache.LoadTexture("Textures/NewCommonIcons/TY-hangmupinzhidi_jin", true, true, true, true, true);
                    break;
                }
            default:
                {
                    break;
                }
        }

        return SpStr;
    }

    private Color ColorS = new Color(1f, 0.90588236f, 0.27058825f);
    private Color ColorA = new Color(1f, 0.47843137f, 0.89411765f);
    private Color ColorB = new Color(0.48235294f, 0.8117647f, 1f);
    private Color ColorC = new Color(0.60784316f, 1f, 0.4862745f);
    private Color ColorD = new Color(1f, 1f, 1f);
    /// <summary>
    /// Returned by GetQualityColor for any quality outside 1 to 5.
    /// </summary>
    private Color ColorNull = new Color(0.5568628f, 0.9098039f, 0.60784316f, 1f);


    public Color GetQualityColor(int quality)
    {
        switch (quality)
        {
            case 1:
                {
                    return ColorD;
                }
            case 2:
                {
                    return ColorC;
                }
            case 3:
                {
                    return ColorB;
                }
            case 4:
                {
                    return ColorA;
                }
            case 5:
                {
                    return ColorS;
                }
            default:
                {
                    return ColorNull;
                }
        }

    }

    public void GetState(int state, int formationid, UILabel label)
    {
        // The alert formation in state 1 or 2 shows text 2123 in green when
        // DockUI.IsFristPeaceTime is set and text 2124 in orange otherwise, and skips the switch
        // below.
        if (formationid == AlertFormationID)
        {
            if (state == 2 || state == 1)
            {
                if (DockUI.IsFristPeaceTime)
                {
                    label.text = ExlDataMgr.GetText(2123);
                    label.color = new Color(0.14901961f, 0.7058824f, 0.2f);
                }
                else
                {
                    label.text = ExlDataMgr.GetText(2124);
                    label.color = new Color(0.99607843f, 0.41568628f, 0.03137255f);
                }
                return;
            }
        }
        // States outside 0 to 5 leave the label's text and colour unchanged.
        switch (state)
        {
            case 0:
                {
                    label.text = ExlDataMgr.GetText(2125);
                    label.color = Color.white;
                    break;
                }
            case 1:
            case 2:
                {
                    label.text = ExlDataMgr.GetText(2123);
                    label.color = new Color(0.14901961f, 0.7058824f, 0.2f);
                    break;
                }
            case 3:
                {
                    label.text = ExlDataMgr.GetText(2126);
                    label.color = new Color(0.99607843f, 0.75686276f, 0.03137255f);
                    break;
                }
            case 4:
                {
                    label.text = ExlDataMgr.GetText(2127);
                    label.color = new Color(0.019607844f, 0.6039216f, 0.8745098f);
                    break;
                }
            case 5:
                {
                    label.text = ExlDataMgr.GetText(2128);
                    label.color = new Color(1f, 0.84705883f, 0.3882353f);
                    break;
                }
            default:
                {
                    break;
                }
        }

    }
    #endregion

    public int SortByNUM(S2CWarShipFormation a, S2CWarShipFormation b)
    {
        // Orders by ascending formationId; List.Sort is not stable, so equal ids may swap places.
        if (a.formationId > b.formationId)
        {
            return 1;
        }
        else if (b.formationId > a.formationId)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }
}

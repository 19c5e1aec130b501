/*
 * Handles server-to-client messages for login, city buildings, the world map, marches, fights,
 * resources, rankings, search, pirates and world bosses. Most handlers decode the incoming
 * MessageStruct into one protobuf type with DeSerializeProtocol, write the decoded fields into
 * shared state on the Game singleton or one of its managers, and then call a Game or manager
 * method so the rest of the client can react. Inside a handler the order matters: state is stored
 * before the follow-up call runs, and several handlers save old values first so later code can
 * compare old and new. Handlers that end a wait on the server call LittleLoading.Close.
 */
using System;
using System.Collections.Generic;
using net_pb;
using UnityEngine;

public partial class GameProcessMsg : IGameProcess_bw
{
    #region ErrorCode

    /// <summary>
    /// server Error code
    /// </summary>
    /// <param name="message"></param>
    public void S2CErrorCode(MessageStruct message)
    {

        // The loading indicator is closed before decoding, so it is gone whatever the error code
        // turns out to be.
        LittleLoading.Close();

        S2CErrorCode errorCode = DeSerializeProtocol<S2CErrorCode>(message);

        // Code -10100 ends the running freshman guide, but only when a UIGuideMgr instance exists
        // and UIGuideMgr.gettype() returns true. Its GuideId tells EndGuide which guide to stop.
        if ((errorCode.code == -10100) && UIGuideMgr.Instance != null && UIGuideMgr.gettype())
        {
            Game.FreshmanGuideMgr.EndGuide(UIGuideMgr.Instance.GuideId);
        }

        // Every error code, including the two checked here, is passed to the message manager
        // together with its server-supplied arguments.
        Singleton<MessageTotalMgr>.Instance.PushMessage(errorCode.code, false, errorCode.arguments.ToArray());

        // For code -10022 the login-failure path runs after the error message has been pushed, so
        // the message is queued before S2CLoginFail reacts.
        if (errorCode.code == -10022)
        {
            Game.S2CLoginFail();
        }
    }

	/// <summary>
	/// diff server
	/// </summary>
	/// <param name="message">Message.</param>
	public void S2C_CheckGetServerLst(MessageStruct message){
		// The server list is decoded and its servers collection is handed straight to the
		// version-check continuation.
		PBServerList diffserverlist = DeSerializeProtocol<PBServerList>(message);
		Game.S2C_CheckVersionLater(diffserverlist.servers);
	}

    #endregion

    #region LoginProcess

    /// <summary>
    /// Copies the login reply into the Game singleton field by field, reports the sign-in, logs it,
    /// and only then continues the login flow.
    /// </summary>
    private void LoginGameServer_bw(MessageStruct message)
    {
        S2CLogin login = DeSerializeProtocol<S2CLogin>(message);

        // These assignments must finish before LoginGameServerLater at the end, because that
        // continuation and anything it starts read the user id, token and role data stored here.
        Singleton<Game>.Instance._UserID = login.userId;
        Singleton<Game>.Instance._TokenStr = login.token;
        Singleton<Game>.Instance.IsBind = login.is_bind;
        Singleton<Game>.Instance.LastLoginServerId = login.last_login_server_id;
        Singleton<Game>.Instance.HavaRoleSave(login.roles);
        Singleton<Game>.Instance.User_Account = login.user_account;
        Singleton<Game>.Instance.QuickDeviceId = login.quick_id;
        Singleton<Game>.Instance.IsFirstLogin = login.is_first_login;
        Singleton<Game>.Instance.AccountBindName = login.account_name;

        // The login mode enum is reported by name, via Enum.GetName. The integer is_first_login
        // becomes a bool that is true only for exactly 1.
        MonitorSDK.MonitorSDKManager.ProfileSignIn(login.userId.ToString(),
            Enum.GetName(typeof(ELoginMode), Singleton<Game>.Instance.LoginMode), login.is_first_login == 1);

        LogManager.Instance.PushLoginLog(2); //登录消息

        // GameFps may have no instance, so the diagnostic post is written only when one exists.
        if (GameFps.GetInstance() != null)
        {
            GameFps.GetInstance().logPost("GameProcess.LoginGameServer_bw PushLoginLog(2)");
        }

        Game.LoginGameServerLater();
    }
    /// <summary>
    /// Reads the login server address from a key/value reply: key holds two IPs separated by '|',
    /// and value holds the port.
    /// </summary>
    private void GetServerIpPort(MessageStruct message)
    {
        PBStringKeyValue ipPort = DeSerializeProtocol<PBStringKeyValue>(message);
        // The config flag selects which half is used. With key "a|b", GetLoginServer 0 picks "a"
        // and any other value picks "b".
        string[] strip = ipPort.key.Split('|');
        // If the key does not split into exactly two parts, LoginServerIp keeps its earlier value,
        // but the port below is still replaced.
        if (null != strip && strip.Length == 2)
        {
            if (GameDataLoaderConfig.GetLoginServer == 0)
            {
                GameIpConfig.LoginServerIp = strip[0];
            }
            else
            {
                GameIpConfig.LoginServerIp = strip[1];
            }
        }

        // ushort.Parse throws when value is not an integer in 0–65535. In that case
        // GetServerIpPortLater is never reached.
        GameIpConfig.LoginServerPort = ushort.Parse(ipPort.value);

        if (GameFps.GetInstance() != null)
        {
            GameFps.GetInstance().logPost("GameSendMsg.GetServerIpPort : " + GameIpConfig.LoginServerIp + ":" + GameIpConfig.LoginServerPort);
        }

        Game.GetServerIpPortLater();

    }

    #endregion

    #region CreateRole_bw

    private void GetMainCityInfo_bw(MessageStruct message)
    {
        // The decoded city info replaces MainCityInfo as a whole. S2CGetBuildingInfo later finds
        // and updates buildings inside this object.
        S2CMainCityInfo cityInfo = DeSerializeProtocol<S2CMainCityInfo>(message);
        Game.CityMgr.MainCityInfo = cityInfo;
        Game.MonitorMainCityData();
    }

    /// <summary>
    /// Stores the session id the server assigned and then continues the session setup.
    /// </summary>
    private void CreateSessionSuccessProcessMsg_bw(MessageStruct message)
    {
        PBLong session = DeSerializeProtocol<PBLong>(message);
        // A non-positive session value is ignored. Nothing is stored, and neither server-time
        // fetch nor the success callback runs.
        if (session.value <= 0)
        {
            return;
        }
        // The session must be stored before GetServerTimes and the success callback, since both
        // run after it within this same handler.
        Singleton<Game>.Instance.CInfo.Session = session.value;
        Singleton<Game>.Instance.GetServerTimes();
        Game.S2CCreatSessionSuccess_bw();
    }

    #endregion

    #region City
    /// <summary>
    /// Merges one building update into the cached MainCityInfo, comparing it with the stored copy
    /// to fire level-up, unlock and resource events, then runs the checks that apply to all
    /// buildings.
    /// </summary>
    private void S2CGetBuildingInfo(MessageStruct message)
    {
        S2CBuildingInfo buildInfo = DeSerializeProtocol<S2CBuildingInfo>(message);

        // oldTime stays 0 unless a matching resource-type building is found below. A value of 0
        // forces the MonitorMainCityData call near the end.
        int oldTime = 0;
        List<S2CBuildingInfo> buildingList = new List<S2CBuildingInfo>();

        // With no cached city info, the list stays empty and the loop does nothing. Only the
        // shipyard, monitor and tower checks after it run.
        if (Game.CityMgr.MainCityInfo != null)
        {
            buildingList = Game.CityMgr.MainCityInfo.building_info;
        }

        // Matching is by id. All comparisons inside use the stored values (build) as the "before"
        // state, because the stored copy is overwritten only at the end of the loop body.
        foreach (S2CBuildingInfo build in buildingList)
        {
            if (build.id == buildInfo.id)
            {
                // A finished main city upgrade (state 1, higher level) opens the reward panel and
                // updates the SDK role data with the new level.
                if (buildInfo.type == (int)B_TYPE.main_city && buildInfo.state == 1 && buildInfo.level > build.level)
                {
                    Game.LevelUpRewardManger.OpenRewardPanel(buildInfo.id, buildInfo.level);
                    string m_allianceName = string.Empty;
                    if (Game.AlliancesMgr != null && Game.AlliancesMgr.AllianceInfo != null)
                    {
                        m_allianceName = Game.AlliancesMgr.AllianceInfo.name;
                    }
                        
                    // SetUserLevel is called twice: first with the new building level, then with
                    // ClientRoleInfo.level. The second call is the value left in effect.
                    MonitorSDK.MonitorSDKManager.SetUserLevel(buildInfo.level);
                    MonitorSDK.MonitorSDKManager.TXSDKUpdateRoleInfo(
                        false,
                        Singleton<Game>.Instance.ClientRoleInfo.role_id.ToString(),
						Singleton<Game>.Instance.ClientRoleInfo.city_name,
                        Singleton<Game>.Instance.ClientRoleInfo.role_id.ToString(),
						Singleton<Game>.Instance.ClientRoleInfo.city_name,
                        buildInfo.level,
                        Singleton<Game>.Instance.ClientRoleInfo.serverId.ToString(),
                        Singleton<Game>.Instance.ClientRoleInfo.serverId.ToString(),
                        Singleton<Game>.Instance.ClientRoleInfo.gold.ToString(),
                        Singleton<Game>.Instance.ClientRoleInfo.vip_level,
                        m_allianceName);

                    MonitorSDK.MonitorSDKManager.SetUserLevel(Singleton<Game>.Instance.ClientRoleInfo.level);
                    // build.level is still the previous level here. With stored level 5 and update
                    // level 6, the reward panel gets 6 but PushLvLog gets 5.
                    LogManager.Instance.PushLvLog(build.level);
                }

                // An unlock flag on the tower that differs from the stored one raises the radar
                // unlock event, whichever way it changed.
                if (buildInfo.type == (int)B_TYPE.tower && build.unlock != buildInfo.unlock)
                {
                    Game.OnRadarUnLockEvt();
                }

                if (buildInfo.type == (int)B_TYPE.main_city && buildInfo.level > build.level && buildInfo.state == 1)
                {
                    // The config value is read as a '|'-separated list of levels. If it were
                    // "5|10" and the new main city level is 10, isCanTag becomes true.
                    string levelIds = ExlField_GameConfig.GetArg1((int)GameConfigEnum.tower_opne_pirate_level_Num).ToString();
                    string[] levelidss = levelIds.Split('|');
                    bool isCanTag = false;
                    for (int i = 0; i < levelidss.Length; i++)
                    {

                        // int.Parse throws on any entry that is not an integer. The loop does not
                        // stop at the first match, but that makes no difference to the result.
                        if (int.Parse(levelidss[i]) == buildInfo.level)
                        {
                            isCanTag = true;
                        }

                    }

                    // Only when the new level is listed does the pirate manager get the new
                    // stronghold level and fresh min/max levels from the pirate table.
                    if (isCanTag)
                    {
                        Game.PirateMgr.StrongHoldLevelForPirate = buildInfo.level;
                        Game.PirateMgr.Min = ExlField_PirateRnd.GetMinLevel();
                        Game.PirateMgr.Max = ExlField_PirateRnd.GetMaxLevel();
                    }

                }

                // For types other than 1, a finished upgrade copies the new fields first so the
                // guide check sees the updated building.
                if (buildInfo.type != 1 && buildInfo.state ==1 && buildInfo.level > build.level)
                {
                    build.is_empty = buildInfo.is_empty;
                    build.level = buildInfo.level;
                    build.state = buildInfo.state;
                    build.type = buildInfo.type;
                    build.unlock = buildInfo.unlock;
                    Game.FreshmanGuideMgr.judge(GuideTouchTypeEnum.AFTER_GRADE);
                }
                // For types 10, 11, 12 and 0, the old summary_time is kept in oldTime before it is
                // overwritten, and the stored building is passed to S2CResUpdate.
                if (buildInfo.type == 10 || buildInfo.type == 11 || buildInfo.type == 12 || buildInfo.type ==0)
                {
                    oldTime = build.summary_time;
                    build.summary_time = buildInfo.summary_time;
                    Game.S2CResUpdate(build);
                }
                // These fields are copied for every matching building, so the cache always ends up
                // holding the latest values.
                build.is_empty = buildInfo.is_empty;
                build.level = buildInfo.level;
                build.state = buildInfo.state;
                build.type = buildInfo.type;
                build.unlock = buildInfo.unlock;
            }
        }


        // From shipyard level 2 upward, the DockUP rows for the previous and new level are
        // compared. If Num_3 grows by exactly 1, a tip is shown with the level and the new count.
        if (buildInfo.type == (int)B_TYPE.shipyard && buildInfo.state == 1 && buildInfo.level >= 2)
        {
            ExlRow old = ExlDataMgr.DockUP.GetRowById(buildInfo.level - 1);
            ExlRow newF = ExlDataMgr.DockUP.GetRowById(buildInfo.level);
            // Example: upgrading to level 4 with Num_3 of 2 at level 3 and 3 at level 4 gives a
            // difference of 1, so the tip is pushed with (4, 3). A missing row skips the tip.
            if (old != null && newF != null && (int)newF.GetRowField(ExlField_DockUP.Num_3) - ((int)old.GetRowField(ExlField_DockUP.Num_3)) == 1)
            {
                Singleton<MessageTotalMgr>.Instance.PushMessage((int)ErrorCodeConstEnum.TIP_CAN_BUILD_NEW_DOCK_BUILD, false,
                    buildInfo.level, (int)newF.GetRowField(ExlField_DockUP.Num_3));
            }
        }

        // City data is refreshed unless a resource building's summary_time changed between two
        // non-zero values. Old 100 and new 100 refresh; old 100 and new 200 do not; old 0 always
        // refreshes.
        if (buildInfo.summary_time == oldTime || oldTime == 0 || buildInfo.summary_time == 0)
        {
            Game.MonitorMainCityData();
        }

        LittleLoading.Close();
        // State 3 triggers the guide's in-upgrade check, whether or not the building was found in
        // the cache.
        if (buildInfo.state == 3)
        {
            Game.FreshmanGuideMgr.judge(GuideTouchTypeEnum.IS_UPGRADING);
        }
        // A tower update with state 1, unlock 1 and level 1 starts the pirate attack on the world
        // UI.
        if (buildInfo.type == (int)B_TYPE.tower && buildInfo.state == 1 && buildInfo.unlock == 1 && buildInfo.level == 1)
        {
            WorldUIMain.Instance.PirateAttackMe();
        }
    }
    #endregion

    #region World

    /// <summary>
    /// Moves the player's own city: the new coordinates go into ClientRoleInfo first, so
    /// WorldCityPointChange and the guide and pirate updates read the new position.
    /// </summary>
    private void S2CWorldCityPointChang(MessageStruct message)
    {
        PBPoint point = DeSerializeProtocol<PBPoint>(message);
        Singleton<Game>.Instance.ClientRoleInfo.point.x = point.x;
        Singleton<Game>.Instance.ClientRoleInfo.point.y = point.y;
        Game.WorldCityPointChange();

        if (UIGuideMgr.Instance != null)
        {
            UIGuideMgr.Instance.ReGoToMyPosition();
        }

        // The pirate manager is told about the move, then re-sorts its entries with false as the
        // argument.
        Game.PirateMgr.TelePort();
        Game.PirateMgr.Sort(false);

    }


    /// <summary>
    /// The cross-server world range is updated from universeWarUnlokId before the land data is
    /// applied, so the range is current when the resources are processed.
    /// </summary>
    private void S2CWorldLandReses(MessageStruct message)
    {
        S2CRsses rssList = DeSerializeProtocol<S2CRsses>(message);
        Game.CrossServerMgr.ChangCrossServerWorldRange(rssList.universeWarUnlokId);
        Game.S2CWorldLandResData(rssList);
    }

    private void S2CWorldMarches(MessageStruct message)
    {

        // Uses the same S2CRsses type as the land resources handler, but passes it to the march
        // data path instead.
        S2CRsses rssList = DeSerializeProtocol<S2CRsses>(message);

        Game.S2CWorldMarchData(rssList);

    }

    private void S2CWorldKingID(MessageStruct message)
    {
        PBLong king = DeSerializeProtocol<PBLong>(message);

        Game.S2CWorldKingID(king.value);
    }

    #endregion
    #region Fight
    /// <summary>
    /// Stores a fight result and, unless the socket is in state 4, switches to the loading scene
    /// with BattleScene as the target.
    /// </summary>
    private void S2CFightScript(MessageStruct message)
    {
        LittleLoading.Close();
        S2CFightResult fightRet = DeSerializeProtocol<S2CFightResult>(message);

        // The result is saved before the socket check, so even when no scene change happens
        // Game.S2CFightResult holds the latest fight.
        Game.S2CFightResult = fightRet;
        if (Singleton<Game>.Instance.SocketState == 4)
        {
            return;
        }
        // NextScene must be set before the Loading scene loads, since the loading manager reads it
        // to decide where to go next.
        Singleton<LoadingMgr>.Instance.NextScene = "BattleScene";

        Application.LoadLevel("Loading");
    }
    /// <summary>
    /// Writes the stored fight result to the Unity log and to GUIDebugger: the outcome, then
    /// attacker experience, losses and rewards, then the same for the defender.
    /// </summary>
    private void PrintFightScript()
    {
        string str = "==============================================================";
        Debug.Log(str);
        GUIDebugger.AddDebugString(str);

        str = "result : " + Game.S2CFightResult.result.result;
        Debug.Log(str);
        GUIDebugger.AddDebugString(str);

        str = "Attack exp : " + Game.S2CFightResult.result.attacker.exp + " lost : ";
        Debug.Log(str);
        GUIDebugger.AddDebugString(str);

        foreach (PBIntKeyValue lost in Game.S2CFightResult.result.attacker.lost)
        {
            str = " key : " + lost.key + "    value : " + lost.value;
            Debug.Log(str);
            GUIDebugger.AddDebugString(str);
        }

        foreach (PBReward reward in Game.S2CFightResult.result.attacker.rewards.reward)
        {
            str = " reward type: " + reward.type + "    arg1 : " + reward.arg1 + "   arg2 : " + reward.arg2;
            Debug.Log(str);
            GUIDebugger.AddDebugString(str);
        }
        str = "----------------------------------------------------------------------";
        Debug.Log(str);
        GUIDebugger.AddDebugString(str);

        // The defender section is printed only when a defender exists. Otherwise output stops
        // after the separator line.
        if (Game.S2CFightResult.result.defender == null)
            return;
        str = "Defender exp : " + Game.S2CFightResult.result.defender.exp + " lost : ";
        Debug.Log(str);
        GUIDebugger.AddDebugString(str);
        foreach (PBIntKeyValue lost in Game.S2CFightResult.result.defender.lost)
        {
            str = " key : " + lost.key + "    value : " + lost.value;
            Debug.Log(str);
            GUIDebugger.AddDebugString(str);
        }

        foreach (PBReward reward in Game.S2CFightResult.result.defender.rewards.reward)
        {
            str = " reward type: " + reward.type + "    arg1 : " + reward.arg1 + "   arg2 : " + reward.arg2;
            Debug.Log(str);
            GUIDebugger.AddDebugString(str);
        }
    }

    private void S2CFightScriptID(MessageStruct message)
    {
        // The three-argument reply is passed unchanged to Game.S2CFightScriptIDSuccess.
        PBArg3 info = DeSerializeProtocol<PBArg3>(message);
        Game.S2CFightScriptIDSuccess(info);
    }
    #endregion
    #region LandUpDate

    private void S2CWorldLandUpdate(MessageStruct message)
    {
        // One land update goes to the miracle manager first and then to the general land change
        // handler.
        PBRss rssData = DeSerializeProtocol<PBRss>(message);
        Game.MiracleMgr.UpDateMiracle(rssData);
        Game.S2CLandResChange(rssData);
    }
    /// <summary>
    /// Forwards a teleport to Game. When the teleported land belongs to the player's own role, the
    /// stored position is replaced first.
    /// </summary>
    private void S2CTeleport(MessageStruct message)
    {
        S2CTeleport rssData = DeSerializeProtocol<S2CTeleport>(message);
        if (rssData.rss.roleId == Singleton<Game>.Instance.ClientRoleInfo.role_id)
        {
            // The point object from the message is assigned to ClientRoleInfo.point, not just its
            // coordinates.
            Singleton<Game>.Instance.ClientRoleInfo.point = rssData.rss.point;
        }
        Game.S2CTeleport(rssData);
    }

    private void S2CCityWarBegin(MessageStruct message)
    {
    }
    private void S2CCityWarEnd(MessageStruct message)
    {
    }
    /// <summary>
    /// Removes a land entry at the given point from the world. The message is dropped when there is
    /// no World instance.
    /// </summary>
    private void S2CWorldLandRemove(MessageStruct message)
    {
        PBPoint rssData = DeSerializeProtocol<PBPoint>(message);
        if (World.Instance != null)
            World.Instance.RemoveBuildLandData(rssData, false);
    }

    /// <summary>
    /// 城市战城点信息的更新
    /// </summary>
    /// <param name="message"></param>
    private void S2CWorldLandCityInfo(MessageStruct message)
    {
        // The decoded city war point data is passed unchanged to the world building info handler.
        PBRss rssData = DeSerializeProtocol<PBRss>(message);
        Game.S2CWorldLandBuildingInfo(rssData);
    }
    /// <summary>
    /// 军队推送
    /// </summary>
    /// <param name="message"></param>
    private void S2CPlayerMarchs(MessageStruct message)
    {
        // The full march list replaces the player's march manager data through Init before the
        // init notification runs.
        S2CMarches marchLists = DeSerializeProtocol<S2CMarches>(message);
        Game.MyMarchListMgr.Init(marchLists.marches);
        Game.S2CPlayerMarchInit();
    }

    /// <summary>
    /// Applies one march change to the march, dock and display managers, then, when a miracle world
    /// exists, sorts the march into guard, action or removal for that miracle.
    /// </summary>
    private void S2CPlayerMarchChange(MessageStruct message)
    {
        PBMarchInfo MatchInfo = DeSerializeProtocol<PBMarchInfo>(message);
        Game.MyMarchListMgr.UpdateMyBattleMarchInfo(MatchInfo);
        Game.DockMgr.JudgeIfClearSupportArmy(MatchInfo);
        Game.DockMgr.GetOneHome(MatchInfo);
        Game.S2CPlayerMarchChange(MatchInfo);
        if (Game.MiracleMgr.MriacleWorld != null)
        {
            // State 100 is rewritten to 6 here. The calls above got the march before this change;
            // the miracle calls and UpdatePveRally below see 6.
            if (MatchInfo.state == 100)
            {
                MatchInfo.state = 6;
            }
            // A march counts when its target is the miracle's point, or when it is in state 6 and
            // the miracle has no alliance (allianceId 0).
            if ((MatchInfo.target.x == Game.MiracleMgr.MriacleWorld.point.x &&
                MatchInfo.target.y == Game.MiracleMgr.MriacleWorld.point.y) || ((MatchInfo.state == 6 && Game.MiracleMgr.MriacleWorld.allianceId == 0)))
            {

                // A march from the owning alliance updates the guards. One from another non-zero
                // alliance updates actions. A march with no alliance (0) is removed.
                if (MatchInfo.originAllianceId == Game.MiracleMgr.MriacleWorld.allianceId)
                {
                    Game.MiracleMgr.UpdataGuard(MatchInfo);
                }
                else if (MatchInfo.originAllianceId != 0)
                {
                    Game.MiracleMgr.UpdataAction(MatchInfo);
                }
                else
                {
                    Game.MiracleMgr.UpdataRemoveData(MatchInfo);
                }
            }
        }

        // The rally update and the arm tower button check run for every march change, whether or
        // not a miracle exists.
        Game.ArmTowerMgr.UpdatePveRally(MatchInfo);

        if (ArmTowerBtn.Instance != null)
        {
            ArmTowerBtn.Instance.JudgeIfShowArmTower();
        }

    }

    /// <summary>
    /// 推送城主血量的变化
    /// </summary>
    /// <param name="message"></param>
    private void S2CPowerChange(MessageStruct message)
    {
        // The decoded tower data is passed unchanged to Game.S2CTowerChange.
        S2CTower tower = DeSerializeProtocol<S2CTower>(message);
        Game.S2CTowerChange(tower);
    }

    #endregion
    #region MonsterCity

    /// <summary>
    /// Moves the map camera to a rally origin: the land coordinates are turned into a world unit,
    /// then into a view unit, and the view goes there.
    /// </summary>
    private void S2CGetRallyOrign(MessageStruct message)
    {

        PBPoint rssData = DeSerializeProtocol<PBPoint>(message);
        // A null decode result leaves the loading indicator open and the view unchanged.
        if (rssData != null)
        {
            LittleLoading.Close();
            WorldUnit rootUnit = World.TransformLandToUnit(rssData.x, rssData.y);
            WorldUnit viewUnit = World.TransformUnitToViewUnit(rootUnit.x, rootUnit.y);
            World.Instance.GotoPositionByUnit(viewUnit.x, viewUnit.y);
        }
    }

    private void S2CMaxRallyCount(MessageStruct message)
    {
        S2CCanRallies rssData = DeSerializeProtocol<S2CCanRallies>(message);
        // The rally limit message is unpacked into its point coordinates, rally id, allowed count
        // and rally type for Game.
        Game.S2CMaxRallyCount(rssData.point.x, rssData.point.y, rssData.rallyId, rssData.canRallyNum, rssData.rallyType);
    }

    #endregion

    /// <summary>
    ///............奇观
    /// </summary>
    /// <param name="message"></param>
    private void S2CWonderMarchs(MessageStruct message)
    {
        // The whole march list object is passed to Game, not just its marches field.
        S2CMarches marchLists = DeSerializeProtocol<S2CMarches>(message);
        Game.S2CWonderMarchs(marchLists);

    }

    private void S2CGetRallyTroops(MessageStruct message)
    {
        PBMarchInfo MatchInfo = DeSerializeProtocol<PBMarchInfo>(message);
        Game.S2CGetRallyTroops(MatchInfo);
    }

    private void S2CTeleportHome(MessageStruct message)
    {
        PBPoint rssData = DeSerializeProtocol<PBPoint>(message);
        Game.S2CTeleportHome(rssData);
    }
    private void S2CHeadChange(MessageStruct message)
    {
        // The new avatar string is stored on the role before Game is notified, so listeners read
        // the updated value.
        PBString strData = DeSerializeProtocol<PBString>(message);
        Singleton<Game>.Instance.ClientRoleInfo.avatar = strData.value;
        Game.S2CHeadChange(strData.value);
    }

    private void S2CShowWonderInfo(MessageStruct message)
    {
        S2CWonderInfo marchLists = DeSerializeProtocol<S2CWonderInfo>(message);
        Game.S2CShowWonderInfo(marchLists);
    }

    private void S2CMiracleWarMarch(MessageStruct message)
    {
        S2CWonderWarMarch data = DeSerializeProtocol<S2CWonderWarMarch>(message);
        Game.MiracleMgr.UpDateMiracleData(data);
    }
    private void S2CMiracleVideosList(MessageStruct message)
    {
        S2CVideos data = DeSerializeProtocol<S2CVideos>(message);
        // The decoded video list replaces the miracle manager's attack video list as a reference.
        Game.MiracleMgr.AttackVideoList = data.videos;
    }
    private void S2CMiracleOccpyRecord(MessageStruct message)
    {
        S2CWonderOccupyRecords data = DeSerializeProtocol<S2CWonderOccupyRecords>(message);
        Game.MiracleMgr.OccupyRecordList(data.records);
    }
    private void S2CMiracleWar(MessageStruct message)
    {
        S2CWonderWar data = DeSerializeProtocol<S2CWonderWar>(message);
        Game.MiracleMgr.UpdataTitleInfo(data);
    }
    private void S2CMinMiracleList(MessageStruct message)
    {
        S2CMinWonderInfos data = DeSerializeProtocol<S2CMinWonderInfos>(message);
        Game.MiracleMgr.InitMinMirackList(data);
    }
    private void S2CMinMiracleClose(MessageStruct message)
    {
        PBInt data = DeSerializeProtocol<PBInt>(message);
        // The integer from the message is passed to MinmiracleCloseMark as the value to mark.
        Game.MiracleMgr.MinmiracleCloseMark(data.value);
    }

    private void S2CRefreshMaxRallyCount(MessageStruct message)
    {
        PBInt data = DeSerializeProtocol<PBInt>(message);
        Game.S2CRefreshMaxRallyCount(data.value);

    }

    /// <summary>
    /// Role data is applied to the Game singleton first, then to the queue timer manager, and only
    /// then is the update event raised.
    /// </summary>
    private void S2CRoleDataUpdate(MessageStruct message)
    {
        PBRoleData data = DeSerializeProtocol<PBRoleData>(message);
        Singleton<Game>.Instance.RoleDataUpdate(data);
        Game.QueTimeMgr.RoleDataUpdateTo(data);
        Game.S2CRoleDataUpdate();
    }

    /// <summary>
    /// Sets one boost count in the dictionary that matches the boost type. Only ids already present
    /// as keys are updated; new ids and unknown types are ignored.
    /// </summary>
    private void S2CBoostResp(MessageStruct message)
    {
        PBBoostsCount data = DeSerializeProtocol<PBBoostsCount>(message);
        switch (data.type)
        {
            case (int)BOOST_TYPE.hero:
                if (Game.RoleBoostsMgr != null && Game.RoleBoostsMgr.HeroBoosts.ContainsKey(data.id))
                {
                    Game.RoleBoostsMgr.HeroBoosts[data.id] = data.count;
                }
                break;
            case (int)BOOST_TYPE.sexyGirl:
                if (Game.RoleBoostsMgr != null && Game.RoleBoostsMgr.SexyGirlBoosts.ContainsKey(data.id))
                {
                    Game.RoleBoostsMgr.SexyGirlBoosts[data.id] = data.count;
                }
                break;
            case (int)BOOST_TYPE.equip:
                if (Game.RoleBoostsMgr != null && Game.RoleBoostsMgr.EquipBoosts.ContainsKey(data.id))
                {
                    Game.RoleBoostsMgr.EquipBoosts[data.id] = data.count;
                }
                break;
            case (int)BOOST_TYPE.common:
                if (Game.RoleBoostsMgr != null && Game.RoleBoostsMgr.CommonBoosts.ContainsKey(data.id))
                {
                    Game.RoleBoostsMgr.CommonBoosts[data.id] = data.count;
                }
                break;
            case (int)BOOST_TYPE.alliance:
                if (Game.RoleBoostsMgr != null && Game.RoleBoostsMgr.AllianceBoosts.ContainsKey(data.id))
                {
                    Game.RoleBoostsMgr.AllianceBoosts[data.id] = data.count;
                }
                break;
            default:
                break;
        }
        // Local resource additions are recalculated and the boost event is raised on every call,
        // even when nothing was changed above.
        Game.LocalResMgr.InitAdd();
        Game.S2CRoleBoostsUpdate();
    }

    private void S2CGoldUpdate(MessageStruct message)
    {
        PBLongKeyValue data = DeSerializeProtocol<PBLongKeyValue>(message);
        // The previous gold is saved before overwriting, so LocalResMgr can compare old and new
        // amounts.
        Game.LocalResMgr.OldGoldNum = Singleton<Game>.Instance.ClientRoleInfo.gold;
        Singleton<Game>.Instance.ClientRoleInfo.gold = data.value;
        string m_allianceName = string.Empty;
        if (Game.AlliancesMgr != null && Game.AlliancesMgr.AllianceInfo != null)
        {
            m_allianceName = Game.AlliancesMgr.AllianceInfo.name;
        }

        // The SDK update is sent after the overwrite, so it carries the new gold amount. The
        // alliance name is empty when there is no alliance info.
        MonitorSDK.MonitorSDKManager.TXSDKUpdateRoleInfo(
            false,
            Singleton<Game>.Instance.ClientRoleInfo.role_id.ToString(),
			Singleton<Game>.Instance.ClientRoleInfo.city_name,
            Singleton<Game>.Instance.ClientRoleInfo.role_id.ToString(),
			Singleton<Game>.Instance.ClientRoleInfo.city_name,
            Singleton<Game>.Instance.ClientRoleInfo.level,
            Singleton<Game>.Instance.ClientRoleInfo.serverId.ToString(),
            Singleton<Game>.Instance.ClientRoleInfo.serverId.ToString(),
            Singleton<Game>.Instance.ClientRoleInfo.gold.ToString(),
            Singleton<Game>.Instance.ClientRoleInfo.vip_level,
            m_allianceName);

        Game.S2CRefresGoldUpdate();
    }

    /// <summary>
    /// 贵金属更新
    /// </summary>
    private void S2CSilverUpdate(MessageStruct message)
    {
        S2CResourceChange data = DeSerializeProtocol<S2CResourceChange>(message);

        // All three old resource amounts are saved before any is changed, so the resource handlers
        // always record a full before-state. This message writes only ClientRoleInfo.uranium.
        Game.LocalResMgr.OldUraniumNum = Game.LocalResMgr.GetLocalSilver();
        Game.LocalResMgr.OldElectricNum = Game.LocalResMgr.GetLocalWood();
        Game.LocalResMgr.OldOilNum = Game.LocalResMgr.GetLocalStone();

        Singleton<Game>.Instance.ClientRoleInfo.uranium = data.value;

        // The silver-specific update runs before the generic resource event, which receives the
        // resource type from the message.
        Game.LocalResMgr.OnSilverUpdate();
        Game.OnResourceUpdateEvent(data.type);

    }

    /// <summary>
    /// 木材更新
    /// </summary>
    /// <param name="message"></param>
    private void S2CWoodUpdate(MessageStruct message)
    {
        S2CResourceChange data = DeSerializeProtocol<S2CResourceChange>(message);
        // Same snapshot as the silver handler. This message writes ClientRoleInfo.electric.
        Game.LocalResMgr.OldUraniumNum = Game.LocalResMgr.GetLocalSilver();
        Game.LocalResMgr.OldElectricNum = Game.LocalResMgr.GetLocalWood();
        Game.LocalResMgr.OldOilNum = Game.LocalResMgr.GetLocalStone();
        Singleton<Game>.Instance.ClientRoleInfo.electric = data.value;
        Game.LocalResMgr.OnWoodUpdate();
        Game.OnResourceUpdateEvent(data.type);
    }

    /// <summary>
    /// 合金更新
    /// </summary>
    /// <param name="message"></param>
    private void S2CStoneUpdate(MessageStruct message)
    {
        S2CResourceChange data = DeSerializeProtocol<S2CResourceChange>(message);
        // Same snapshot as the silver handler. This message writes ClientRoleInfo.oil.
        Game.LocalResMgr.OldUraniumNum = Game.LocalResMgr.GetLocalSilver();
        Game.LocalResMgr.OldElectricNum = Game.LocalResMgr.GetLocalWood();
        Game.LocalResMgr.OldOilNum = Game.LocalResMgr.GetLocalStone();
        Singleton<Game>.Instance.ClientRoleInfo.oil = data.value;
        Game.LocalResMgr.OnStoneUpdate();
        Game.OnResourceUpdateEvent(data.type);
    }

    /// <summary>
    /// 芯片更新
    /// </summary>
    /// <param name="message"></param>
    private void S2CChipRespUpdate(MessageStruct message)
    {
        PBLongKeyValue data = DeSerializeProtocol<PBLongKeyValue>(message);
        // The chip count follows the gold pattern: save the old value, overwrite it, then raise
        // the refresh event.
        Game.LocalResMgr.OldChipNum = Singleton<Game>.Instance.ClientRoleInfo.chip;
        Singleton<Game>.Instance.ClientRoleInfo.chip = data.value;
        Game.S2CRefresChipUpdate();
    }

    /// <summary>
    /// 忠诚度更新
    /// </summary>
    /// <param name="message"></param>
    private void S2CLoyaltyUpdate(MessageStruct message)
    {
        PBLongKeyValue data = DeSerializeProtocol<PBLongKeyValue>(message);
        // Only the stored loyalty value changes. No event is raised.
        Singleton<Game>.Instance.ClientRoleInfo.loyalty = data.value;
    }

    private void S2CUpdateWatchTowerInfo(MessageStruct message)
    {
        // Watch tower info is merged into the march manager before Game and the trigger event are
        // notified.
        S2CWatchInfo data = DeSerializeProtocol<S2CWatchInfo>(message);

        Game.MyMarchListMgr.UpdateWatchTowerInfoList(data);
        Game.S2CUpdateWatchTowerInfoList(data);
        Game.OnWathTowerInfoTriggerSt();
    }

    private void S2CAddTrackingPosition(MessageStruct message)
    {
        S2CTrackLocal data = DeSerializeProtocol<S2CTrackLocal>(message);
        Game.S2CAddTrackingPositon(data);

    }

    /// <summary>
    /// 移除部队追踪的那只部队
    /// </summary>
    /// <param name="message"></param>
    private void S2CWatchTowerInfoRemove(MessageStruct message)
    {
        PBInt data = DeSerializeProtocol<PBInt>(message);
        // Removes the tracked entry whose id is the integer in the message.
        Game.MyMarchListMgr.OnWatchTowerInfoRemove(data.value);

    }

    /// <summary>
    /// Shows a one-button popup. Pressing the button clears local data, re-initializes the game and
    /// loads the Login scene.
    /// </summary>
    private void S2CKickRole(MessageStruct message)
    {
        MessageCase c = new MessageCase();

        // The popup needs the camera for the MyUI layer as its parent. If no such camera is found,
        // no popup appears and the handler does nothing.
        Camera popCamera = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("MyUI"));
        GameObject popParentObj = popCamera != null ? popCamera.gameObject : null;

        if (popParentObj != null)
        {
            c.ShowSingleBtn(
                ExlDataMgr.GetText((int)ErrorCodeConstEnum.TIP_BACK_TO_LOGIN),
                popParentObj, (obj) =>
                {
                    // _EnterGamed is reset before ClearLocalData_bw and InitGame_bw run, and the
                    // scene load comes last, after the state reset.
                    Singleton<Game>.Instance._EnterGamed = false;
                    Singleton<Game>.Instance.ClearLocalData_bw();
                    Singleton<Game>.Instance.InitGame_bw();
                    Application.LoadLevel("Login");
                });
        }
    }

    #region Ranking

    /// <summary>
    /// Ranking
    /// </summary>
    /// <param name="message"></param>
    public void S2CRanking(MessageStruct message)
    {
        // User and alliance rankings from the same message are passed on in that order.
        S2CRankings rankings = DeSerializeProtocol<S2CRankings>(message);
        Game.RankingMgr.InitUserRank(rankings.userRankings);
        Game.RankingMgr.InitAllianceRank(rankings.allianceRankings);
    }

    /// <summary>
    /// player detail
    /// </summary>
    /// <param name="message"></param>
    public void S2CRankingDetail(MessageStruct message)
    {
        S2CRankingDetail detail = DeSerializeProtocol<S2CRankingDetail>(message);
        Game.RankingMgr.InitRankingDetail(detail);
    }

    /// <summary>
    /// player, alliance rank
    /// </summary>
    /// <param name="message"></param>
    public void S2CUserRanking(MessageStruct message)
    {
        PBIntMap ps = DeSerializeProtocol<PBIntMap>(message);
        // The map entries of the reply are passed to the ranking manager as the player's own
        // rankings.
        Game.RankingMgr.InitUserRanking(ps.entry);
    }

    /// <summary>
    /// /关闭菊花
    /// </summary>
    /// <param name="message"></param>
    private void S2CGamePing(MessageStruct message)
    {
        // The message body is not decoded. Its arrival alone is passed to Game.
        Game.S2CGamePing(); 
    }

    #endregion

    #region Search

    /// <summary>
    /// Replaces the alliance invite list with the search results and also sends the results to the
    /// friend manager before the list event is raised.
    /// </summary>
    public void S2CSearchPlayerInfo(MessageStruct message)
    {
        S2CPlayerInfoList playerInfo = DeSerializeProtocol<S2CPlayerInfoList>(message);
        if (Game.AlliancesMgr.SendInvites.Count > 0)
        {
            // Clearing empties the old list object itself, so any other holder of that list also
            // sees it empty before the reference is replaced.
            Game.AlliancesMgr.SendInvites.Clear();
        }

        Game.AlliancesMgr.SendInvites = playerInfo.players;
        Game.FriendMgr.SearchFriend(playerInfo);
        Game.S2CSearchPlayerList();
    }

    public void S2CSearchAllianceList(MessageStruct message)
    {
        S2CAllianceList  allianceList = DeSerializeProtocol<S2CAllianceList>(message);
        // The alliance list is stored in the alliance manager before the search event is raised.
        Game.AlliancesMgr.GetAllianceList(allianceList.allianceList);
        Game.S2CSearchAllianceList();
    }
    #endregion

    private void PirateAttack(MessageStruct message)
    {
        // The decoded pirate attack is passed to the pirate manager.
        S2CPirate pirateInfo = DeSerializeProtocol<S2CPirate>(message);
        Game.PirateMgr.SomeOneAttackMe(pirateInfo);
    }

    private void GetARes(MessageStruct message)
    {
        S2CRoleCreateRss resInfo = DeSerializeProtocol<S2CRoleCreateRss>(message);
        Game.S2CGetARes(resInfo);

    }

    private void AllPirateCD(MessageStruct message)
    {

        // The full pirate cooldown list goes to AllPirateCD. Single updates arrive through
        // OnePirateCD and completions through OnePirateCDEnd.
        S2CPirateCDs allInfo = DeSerializeProtocol<S2CPirateCDs>(message);
        Game.PirateMgr.AllPirateCD(allInfo);
    }

    private void OnePirateCD(MessageStruct message)
    {
        S2CPirateCD oneInfo = DeSerializeProtocol<S2CPirateCD>(message);
        Game.PirateMgr.OnePirateCD(oneInfo);
    }
    /// <summary>
    /// 海盗减CD结束了
    /// </summary>
    public void OnePirateCDEnd(MessageStruct message)
    {
        // A cooldown end is identified only by the point it applies to.
        PBPoint endInfo = DeSerializeProtocol<PBPoint>(message);
        Game.PirateMgr.OnePirateCDEnd(endInfo);
    }

    /// <summary>
    /// 所有通缉目标信息
    /// </summary>
    public void WantedPirateAll(MessageStruct message)
    {
        // The full wanted-target map is decoded from the same map type used for user rankings and
        // goes to the pirate manager.
        PBIntMap wantedPirateAllInfo = DeSerializeProtocol<PBIntMap>(message);
        Game.PirateMgr.InitWantedPirateAll(wantedPirateAllInfo);
    }

    public void WantedPirateUpdate(MessageStruct message)
    {
        // The loading indicator closes before the single wanted entry is applied.
        LittleLoading.Close();
        PBIntKeyValue WantedPirateOne = DeSerializeProtocol<PBIntKeyValue>(message);
        Game.PirateMgr.InitWantedPirate(WantedPirateOne);
    }

    public void GetPirates(MessageStruct message)
    {
        S2CRangePirate PirateList = DeSerializeProtocol<S2CRangePirate>(message);
        Game.PirateMgr.GetPirates(PirateList);
    }

    #region worldBoss

    public void AllWorldBoss(MessageStruct message)
    {
        // The full world boss activity set goes to the boss manager. Single bosses are updated
        // through UpdateWorldBoss.
        PBAllWorldBoss WorldBossAll = DeSerializeProtocol<PBAllWorldBoss>(message);
        Game.WorldBossMgr.InitAllWorldBossActivity(WorldBossAll);
    }

    public void UpdateWorldBoss(MessageStruct message)
    {
        PBWorldBoss WorldBossInfo = DeSerializeProtocol<PBWorldBoss>(message);
        Game.WorldBossMgr.UpdateWorldBossActivity(WorldBossInfo);
    }

    public void WorldBossPoint(MessageStruct message)
    {
        S2CBossPoint WorldBossPoint = DeSerializeProtocol<S2CBossPoint>(message);
        Game.S2CWorldBossPoint(WorldBossPoint);
    }

    public void WorldBossRanking(MessageStruct message)
    {
        S2CCommonRanking WorldBossPoint = DeSerializeProtocol<S2CCommonRanking>(message);
        Game.S2CWorldBossRanking(WorldBossPoint);
    }

    public void WorldBossHistroy(MessageStruct message)
    {
        // The same PBAllWorldBoss type as the full activity set is sent to the history handler
        // instead of the manager.
        PBAllWorldBoss WorldBossHis = DeSerializeProtocol<PBAllWorldBoss>(message);
        Game.S2CWorldBossHistroy(WorldBossHis);
    }

    public void AllWorldBossCD(MessageStruct message)
    {
        S2CWorldBossCDs WorldBossHis = DeSerializeProtocol<S2CWorldBossCDs>(message);
        // The full cooldown list goes to the boss manager. A single cooldown is replaced through
        // UpdateOneWorldBossCD.
        Game.WorldBossMgr.InitAllWorldBossCDS(WorldBossHis);
    }

    public void UpdateOneWorldBossCD(MessageStruct message)
    {
        PBWorldBossCD WorldBossOneCd = DeSerializeProtocol<PBWorldBossCD>(message);
        Game.WorldBossMgr.UpdateOneWorldBossCD(WorldBossOneCd);
    }
    #endregion

    public void WorldBossCrit(MessageStruct message)
    {
        // Only the integer value of the crit message is passed on to Game.
        PBInt WorldBossCritPatk = DeSerializeProtocol<PBInt>(message);
        Game.S2CWorldBossCrit(WorldBossCritPatk.value);
    }
    

}

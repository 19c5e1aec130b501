/*
 * Applies server-to-client messages for alliances, VIP status, payments and promotions, hero
 * progress, chat, friends, events and the cross-server war to the client, as one part of the
 * partial GameProcessMsg class. Each handler takes a MessageStruct, turns it into a protocol
 * object with the base DeSerializeProtocol<T>, and passes that object to a manager reached through
 * Game, or writes fields of the Game singleton's ClientRoleInfo directly. Many handlers then push
 * a numbered notice through MessageTotalMgr. When a notice needs a value that the update will
 * replace or remove, that value is read before the update is applied. VIPPoint stores OldVipPoint
 * on the Game singleton, and VIPLevel later reads it to log how many points were gained.
 */
using System;
using System.Collections.Generic;
using MonitorSDK;
using net_pb;
using UnityEngine;

public partial class GameProcessMsg : IGameProcess_bw
{
    /// <summary>
    /// Reads another player's alliance as a PBAlliance. It uses the same type as the join and
    /// create handlers but goes to a separate Game entry, so the client's own AlliancesMgr state is
    /// left alone.
    /// </summary>
    public void S2COtherAllianceInfo(MessageStruct message)
    {
        PBAlliance otherRoleHeroServer = base.DeSerializeProtocol<PBAlliance>(message);
        Game.S2COtherAllianceInfo(otherRoleHeroServer);
    }

    /// <summary>
    /// Another role's hero data arrives as S2CHeroInfo and is passed to Game as a single object.
    /// </summary>
    public void S2COtherHeroInfo(MessageStruct message)
    {
        S2CHeroInfo otherRoleHeroServer = base.DeSerializeProtocol<S2CHeroInfo>(message);
        Game.S2COtherRoleHeroInfo(otherRoleHeroServer);
    }

    /// <summary>
    /// The small loading indicator is closed before the payload is read, so it is gone even when
    /// Game only receives the bare title value.
    /// </summary>
    public void S2CSetTitle(MessageStruct message)
    {
        LittleLoading.Close();
        PBInt title = base.DeSerializeProtocol<PBInt>(message);
        Game.S2CSetTitleSuccess(title.value);
    }

    /// <summary>
    /// The title list goes to MiracleMgr and not to Game, after the loading indicator is closed.
    /// </summary>
    public void S2CShowGetTitle(MessageStruct message)
    {
        LittleLoading.Close();
        S2CTitles titles = base.DeSerializeProtocol<S2CTitles>(message);
        Game.MiracleMgr.SetNameList(titles);
    }

    /// <summary>
    /// Another role's attribute data is passed to Game unchanged.
    /// </summary>
    public void S2CShowOtherAttribute(MessageStruct message)
    {
        S2COtherAttbrInfo otherRoleDateServer = base.DeSerializeProtocol<S2COtherAttbrInfo>(message);
        Game.S2COtherRoleDateInfo(otherRoleDateServer);
    }

    /// <summary>
    /// The member change is applied to AlliancesMgr first, and notice 50 is then pushed with no
    /// arguments.
    /// </summary>
    public void S2CAllianceNoticeMember(MessageStruct message)
    {
        PBAllianceMember pBAllianceMember = base.DeSerializeProtocol<PBAllianceMember>(message);
        Game.AlliancesMgr.AllianceNoticeMember(pBAllianceMember);
        Singleton<MessageTotalMgr>.Instance.PushMessage(50, false, new object[0]);
    }

    public void S2CAllianceLeave(MessageStruct message)
    {
        PBLong roleId = base.DeSerializeProtocol<PBLong>(message);
        // The alliance name is saved before AllianceLeaver runs because that call can change
        // AllianceInfo, and the notice below must show the name as it was before the leave.
        string alliName = Game.AlliancesMgr.AllianceInfo.name;
        Game.AlliancesMgr.AllianceLeaver(roleId.value);
        // The notice goes out only when the alliance name is null or empty after the leave. If the
        // name is still "Fleet" afterwards, no notice is sent. If it became empty, notice 57
        // carries the saved name "Fleet".
        if (Game.AlliancesMgr.AllianceInfo.name == null || Game.AlliancesMgr.AllianceInfo.name == string.Empty)
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(57, false, new object[]
            {
                alliName
            });
        }
    }

    /// <summary>
    /// Carries no payload, so the message body is never deserialized, and AlliancesMgr handles the
    /// whole teardown.
    /// </summary>
    public void S2CAllianceDisMiss(MessageStruct message)
    {
        Game.AlliancesMgr.AllianceDisMiss();
    }

    public void S2CAllianceChangeLeaderSuccess(MessageStruct message)
    {
        // The rank changes are applied to AlliancesMgr before the loop, so the member names and
        // alliance name read below come from the updated state.
        S2CAllianceRankChangeList changeList = base.DeSerializeProtocol<S2CAllianceRankChangeList>(message);
        Game.AlliancesMgr.AllianceChangeLeader(changeList);
        // The explicit enumerator in a using block disposes it even when the loop exits early
        // through break.
        using (List<S2CAllianceRankChange>.Enumerator enumerator = changeList.rank_change_list.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                S2CAllianceRankChange s2CAllianceRank = enumerator.Current;
                // Only the first entry with rank 5 produces a notice. Any other entries are
                // skipped, and a list with no rank-5 entry produces nothing.
                if (s2CAllianceRank.rank == 5)
                {
                    // When the rank-5 entry is the client's own role, notice 59 carries only the
                    // alliance name. For any other role, notice 58 adds that member's name looked
                    // up by role_id.
                    if (s2CAllianceRank.role_id == Singleton<Game>.Instance.ClientRoleInfo.role_id)
                    {
                        Singleton<MessageTotalMgr>.Instance.PushMessage(59, false, new object[]
                        {
                            Game.AlliancesMgr.AllianceInfo.name
                        });
                    }
                    else
                    {
                        Singleton<MessageTotalMgr>.Instance.PushMessage(58, false, new object[]
                        {
                            Game.AlliancesMgr.GetAllianceMemberName(s2CAllianceRank.role_id),
                            Game.AlliancesMgr.AllianceInfo.name
                        });
                    }
                    // Stops after the first rank-5 entry, so at most one notice is pushed per
                    // message.
                    break;
                }
            }
        }
    }

    public void S2CAllianceChangeRecruitSuccess(MessageStruct message)
    {
        PBInt recruit = base.DeSerializeProtocol<PBInt>(message);
        // The new recruit state is written to AllianceInfo before Game is told, so anything that
        // reacts to S2CAllianceChangeRecruitSuccess reads the new value.
        Game.AlliancesMgr.AllianceInfo.recruit_state = recruit.value;
        Game.S2CAllianceChangeRecruitSuccess();
        // A value of 0 pushes notice 65 and any other value, such as 1, pushes notice 64.
        if (recruit.value == 0)
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(65, false, new object[0]);
        }
        else
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(64, false, new object[0]);
        }
    }

    public void S2CAllianceKickMemberSuccess(MessageStruct message)
    {
        PBLong roleId = base.DeSerializeProtocol<PBLong>(message);
        // Skips the notice when the client has no alliance name. The member's name is looked up
        // here, before the kick is applied.
        if (!string.IsNullOrEmpty(Game.AlliancesMgr.AllianceInfo.name))
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(56, false, new object[]
            {
                Game.AlliancesMgr.GetAllianceMemberName(roleId.value),
                Game.AlliancesMgr.AllianceInfo.name
            });
        }
        // The kick is applied only after the notice has read the member's name.
        Game.AlliancesMgr.AllianceKickMember(roleId.value);
    }

    public void S2CAllianceChangeNameSuccess(MessageStruct message)
    {
        // The key holds the new alliance name and is also the first argument to
        // ChangeAllianceName, together with the value.
        PBStringKeyValue allianName = base.DeSerializeProtocol<PBStringKeyValue>(message);
        // The notice needs the old name, so it is built only when AllianceInfo and its name exist.
        // For example, old "Fleet" and key "Armada" give notice 66 with ("Fleet", "Armada").
        if (Game.AlliancesMgr.AllianceInfo != null && Game.AlliancesMgr.AllianceInfo.name != null)
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(66, false, new object[]
            {
                Game.AlliancesMgr.AllianceInfo.name,
                allianName.key
            });
        }
        // Runs after the notice, so the old name has already been used.
        Game.AlliancesMgr.ChangeAllianceName(allianName.key, allianName.value);
    }

    public void S2CAllianceChangeSymbolSuccess(MessageStruct message)
    {
        PBString symbol = base.DeSerializeProtocol<PBString>(message);
        // The symbol string is stored first, and notice 67 follows with no arguments.
        Game.AlliancesMgr.ChangeAllianceSymbol(symbol.value);
        Singleton<MessageTotalMgr>.Instance.PushMessage(67, false, new object[0]);
    }

    public void S2CAllianceStoreBuyItem(MessageStruct message)
    {
        // The server sends a single int. It is passed to Game as an item id even though the local
        // is named itemCount.
        PBInt itemCount = base.DeSerializeProtocol<PBInt>(message);
        int id = itemCount.value;
        Game.S2CAllianceStoreItemBuy(id);
    }

    public void S2CAllianceInit(MessageStruct message)
    {
        // Initial alliance data goes through the same AllianceJoinOrCreate path as create and
        // join, but no notice is pushed.
        PBAlliance allInfo = base.DeSerializeProtocol<PBAlliance>(message);
        Game.AlliancesMgr.AllianceJoinOrCreate(allInfo);
    }

    public void S2CAllianceFirstReward(MessageStruct message)
    {
        S2CFirstEnterAlliance s2CFirstEnterAlliance = base.DeSerializeProtocol<S2CFirstEnterAlliance>(message);
        // The alliance label is built as "(" + tag + ")" + name. Tag "ABC" and name "Fleet" give
        // "(ABC)Fleet". The reward is shown as text from RewardTools.
        Singleton<MessageTotalMgr>.Instance.PushMessage(96, false, new object[]
        {
            "(" + s2CFirstEnterAlliance.alliance_tag + ")" + s2CFirstEnterAlliance.alliance_name,
            RewardTools.GetRewardText(s2CFirstEnterAlliance.reward)
        });
    }

    public void S2CAllianceCreateSuccess(MessageStruct message)
    {
        PBAlliance allInfo = base.DeSerializeProtocol<PBAlliance>(message);
        // AllianceJoinOrCreate runs before notice 131, which uses the name from the same payload
        // rather than reading it back from AlliancesMgr.
        Game.AlliancesMgr.AllianceJoinOrCreate(allInfo);
        Singleton<MessageTotalMgr>.Instance.PushMessage(131, false, new object[]
        {
            allInfo.name
        });
    }

    public void S2CAllianceJoinSuccess(MessageStruct message)
    {
        PBAlliance allInfo = base.DeSerializeProtocol<PBAlliance>(message);
        // Same flow as creation, but notice 47 is pushed with the joined alliance's name.
        Game.AlliancesMgr.AllianceJoinOrCreate(allInfo);
        Singleton<MessageTotalMgr>.Instance.PushMessage(47, false, new object[]
        {
            allInfo.name
        });
    }

    public void S2CGetAllianceList(MessageStruct message)
    {
        S2CAllianceList list = base.DeSerializeProtocol<S2CAllianceList>(message);
        // Only the allianceList field of the response is passed to AlliancesMgr.
        Game.AlliancesMgr.GetAllianceList(list.allianceList);
    }

    public void S2CWound(MessageStruct message)
    {
        S2CTroop woundServer = base.DeSerializeProtocol<S2CTroop>(message);
        // The troop data is stored on ays_EnterGame and also fed to HospitalMgr. Alliance repair
        // data is initialised after the hospital state is set.
        Singleton<Game>.Instance.ays_EnterGame.wound = woundServer;
        Game.HospitalMgr.Init(woundServer);
        Game.AlliancesMgr.InitRepair();
    }

    public void VIPLevel(MessageStruct message)
    {
        PBInt vipLevel = base.DeSerializeProtocol<PBInt>(message);
        // The flag is cleared before it is tested below, so the log category depends on its value
        // at that point.
        Singleton<Game>.Instance.IsVipUpdateByLogin = false;
        // The current level is saved as OldVipLevel before it is overwritten, so the log below
        // records the level the player had before this update.
        Singleton<Game>.Instance.OldVipLevel = Singleton<Game>.Instance.ClientRoleInfo.vip_level;
        Singleton<Game>.Instance.ClientRoleInfo.vip_level = vipLevel.value;
        // Defaults to an empty string when AlliancesMgr or AllianceInfo is null, so the SDK call
        // always gets a string and never touches a missing alliance.
        string allianceName = string.Empty;
        if (Game.AlliancesMgr != null && Game.AlliancesMgr.AllianceInfo != null)
        {
            allianceName = Game.AlliancesMgr.AllianceInfo.name;
        }
        // Reports the role's current details to the monitor SDK, including the new vip_level and
        // the alliance name. role_id and serverId are each passed twice as strings.
        MonitorSDKManager.TXSDKUpdateRoleInfo(false, Singleton<Game>.Instance.ClientRoleInfo.role_id.ToString(), Singleton<Game>.Instance.ClientRoleInfo.city_name, Singleton<Game>.Instance.ClientRoleInfo.role_id.ToString(), Singleton<Game>.Instance.ClientRoleInfo.city_name, Singleton<Game>.Instance.ClientRoleInfo.level, Singleton<Game>.Instance.ClientRoleInfo.serverId.ToString(), Singleton<Game>.Instance.ClientRoleInfo.serverId.ToString(), Singleton<Game>.Instance.ClientRoleInfo.gold.ToString(), Singleton<Game>.Instance.ClientRoleInfo.vip_level, allianceName);
        // Category 1 when IsVipUpdateByLogin is set at this point and 2 otherwise. It is passed to
        // the VIP log as the reason for the change.
        int logicCategory;
        if (Singleton<Game>.Instance.IsVipUpdateByLogin)
        {
            logicCategory = 1;
        }
        else
        {
            logicCategory = 2;
        }
        // The points argument is the gain since the last VIPPoint message, which saved
        // OldVipPoint. For example, OldVipPoint 900 and vip_point 1200 log 300 along with the old
        // level.
        LogManager.Instance.PushVIPLvLog(Singleton<Game>.Instance.OldVipLevel, Singleton<Game>.Instance.ClientRoleInfo.vip_point - Singleton<Game>.Instance.OldVipPoint, logicCategory);
        // Game is notified after both the SDK call and the log, then notice 1006 carries the new
        // level. Last, the freshman guide checks its VIP-level trigger.
        Game.S2CVIPLevel();
        Singleton<MessageTotalMgr>.Instance.PushMessage(1006, false, new object[]
        {
            vipLevel.value
        });
        Game.FreshmanGuideMgr.judge(GuideTouchTypeEnum.VIP_Level);
    }

    public void VIPPoint(MessageStruct message)
    {
        PBInt vipPoint = base.DeSerializeProtocol<PBInt>(message);
        // The previous points are saved on the Game singleton before the overwrite. VIPLevel uses
        // them to work out the gain.
        Singleton<Game>.Instance.OldVipPoint = Singleton<Game>.Instance.ClientRoleInfo.vip_point;
        Singleton<Game>.Instance.ClientRoleInfo.vip_point = vipPoint.value;
        Game.S2CVIPPoint();
    }

    public void VIPTime(MessageStruct message)
    {
        PBInt vipTime = base.DeSerializeProtocol<PBInt>(message);
        // The server value is stored as the absolute expiry without change. VIPMgr then recomputes
        // its state, and Game is notified.
        Singleton<Game>.Instance.ClientRoleInfo.vip_expire_time = vipTime.value;
        Game.VIPMgr.VIPTime();
        Game.S2CVIPTime();
    }

    public void VIPTimeEnd(MessageStruct message)
    {
        PBInt vipTime = base.DeSerializeProtocol<PBInt>(message);
        // The server sends time remaining, which is turned into an absolute expiry here. Example:
        // a value of 3600 with a server time of 5,000,000 ms gives 3600 + 5000 = 8600.
        Singleton<Game>.Instance.ClientRoleInfo.vip_expire_time = vipTime.value + (int)(Game.GetServerTimeSeconds() / 1000);
        // From here it follows the same VIPMgr then Game sequence as VIPTime, so both paths leave
        // the VIP state in the same shape.
        Game.VIPMgr.VIPTime();
        Game.S2CVIPTime();
    }

    public void WouldCutDownTime(MessageStruct message)
    {
        PBInt time = base.DeSerializeProtocol<PBInt>(message);
        // The value is stored on ClientRoleInfo first, and HospitalMgr then reads it back from
        // there.
        Singleton<Game>.Instance.ClientRoleInfo.shipcure_outtime = time.value;
        Game.HospitalMgr.SetCutDownTime(Singleton<Game>.Instance.ClientRoleInfo.shipcure_outtime);
    }

    public void GetPVERallyList(MessageStruct message)
    {
        S2CMarches serverMarch = base.DeSerializeProtocol<S2CMarches>(message);
        // Replaces the PVE rally list as a whole from S2CMarches.
        Game.ArmTowerMgr.IntiPVERallyList(serverMarch);
    }

    public void UpdatePveRally(MessageStruct message)
    {
        PBMarchInfo marchInfoData = base.DeSerializeProtocol<PBMarchInfo>(message);
        // A single march update, applied to ArmTowerMgr's existing rally list.
        Game.ArmTowerMgr.UpdatePveRally(marchInfoData);
    }

    public void Pay_total_charge_gold(MessageStruct message)
    {
    }

    public void Pay_Get_Charge_Activity_Resp(MessageStruct message)
    {
    }

    public void PayChestByLevelResp(MessageStruct message)
    {
        S2CGotPayChestList payChests = base.DeSerializeProtocol<S2CGotPayChestList>(message);
        // A reward panel is opened for each chest in the list before Game receives the whole list.
        // An empty list opens no panel but still reaches Game.
        foreach (S2CGotPayChest chest in payChests.chests)
        {
            PayLevelUI.OpenRewardPanelList(chest);
        }
        Game.S2CPayChestByLevelResp(payChests);
    }

    public void PayRewardResp(MessageStruct message)
    {
        S2CGotChargeReward payCharge = base.DeSerializeProtocol<S2CGotChargeReward>(message);
        // goodsid is split on '.' to find the numeric segment that decides whether the reward is
        // shown.
        string[] array = payCharge.goodsid.Split(new char[]
        {
            '.'
        });
        // Takes the second-to-last segment, so goodsid needs at least two segments and that
        // segment must be numeric, or the index or int.Parse throws. For "a.b.300.x" this reads
        // 300.
        int num = int.Parse(array[array.Length - 2]);
        // Only values above 200 open the reward panel and notify Game. With "a.b.150.x" the
        // message is ignored.
        if (num > 200)
        {
            PayRewardUI.OpenRewardPanel(payCharge.rewards, payCharge.gold, payCharge.box_type, payCharge.mailId);
            Game.S2CPayRewardResp(payCharge);
        }
    }

    public void GetPayThroughArg(MessageStruct message)
    {
        PBString throughArg = base.DeSerializeProtocol<PBString>(message);
        // The string value is passed on to Game as a through argument.
        Game.ThroughArgDelete(throughArg.value.ToString());
    }

    public void GetChargeCountUpdate(MessageStruct message)
    {
        // The same PBArg3List handling as GetRoleChargeCountUpdate, with an added debug log line.
        PBArg3List charges = base.DeSerializeProtocol<PBArg3List>(message);
        GameDebug.Log("=-=============GameProcessMsg GetChargeCountUpdate============", "MyDebug=");
        Game.S2CchargeUpdateDelete(charges);
    }

    public void GetRoleChargeCountUpdate(MessageStruct message)
    {
        // Goes to the same Game.S2CchargeUpdateDelete as the handler above, so both messages
        // update charge counts the same way.
        PBArg3List charges = base.DeSerializeProtocol<PBArg3List>(message);
        Game.S2CchargeUpdateDelete(charges);
    }

    public void GetFullScreenArg(MessageStruct message)
    {
        PBInt throughArg = base.DeSerializeProtocol<PBInt>(message);
        // Passes the bare int to Game's full-screen callback.
        Game.OnFullScreenDelete(throughArg.value);
    }

    public void GetRewardCNDTimeInfoSingle(MessageStruct message)
    {
        PBIntKeyValue cndInfo = base.DeSerializeProtocol<PBIntKeyValue>(message);
        // Updates a single reward cooldown entry as a key/value pair.
        Game.S2CsetRewardCNDSingle(cndInfo);
    }

    public void GetRewardCNDTimeInfoALL(MessageStruct message)
    {
        PBIntMap cndMap = base.DeSerializeProtocol<PBIntMap>(message);
        // Passes only the map's entry collection, which updates every reward cooldown at once.
        Game.S2CsetRewardCNDALL(cndMap.entry);
    }

    public void S2CPayRewardList(MessageStruct message)
    {
        S2CPayRewards aPayRewardList = base.DeSerializeProtocol<S2CPayRewards>(message);
        // Payment reward list handed to PayMsg as received.
        Game.PayMsg.S2CPayRewardList(aPayRewardList);
    }

    public void S2CPayCheck(MessageStruct message)
    {
        PBIntKeyValue value = base.DeSerializeProtocol<PBIntKeyValue>(message);
        // The payment check result comes as an int key/value pair and goes to Game.
        Game.S2CPayCheck(value);
    }

    public void S2CMonthReward(MessageStruct message)
    {
        PBInts value = base.DeSerializeProtocol<PBInts>(message);
        // Initialises the monthly reward state in PayMsg from a list of ints.
        Game.PayMsg.InitMonthReward(value);
    }

    public void S2CPromotion(MessageStruct message)
    {
        PBInt activity_id = base.DeSerializeProtocol<PBInt>(message);
        // Only the activity id is sent. Game handles the promotion.
        Game.S2CPromotion(activity_id.value);
    }

    public void S2CShopPromotion(MessageStruct message)
    {
        PBInt activity_id = base.DeSerializeProtocol<PBInt>(message);
        // The same PBInt activity id as S2CPromotion, but routed to StoreMgr for the shop.
        Game.StoreMgr.InitPromotion(activity_id.value);
    }

    public void GetBindInfo(MessageStruct message)
    {
        PBInt bindType = base.DeSerializeProtocol<PBInt>(message);
        // The bind type int is passed to Game's bind-account callback.
        Game.OnBindAccountDelete(bindType.value);
    }

    private void S2CPromotePay(MessageStruct message)
    {
        // The promote-pay list for PayMsg. The promote handlers below all route to PayMsg.
        S2CPromotePay aPromotePay = base.DeSerializeProtocol<S2CPromotePay>(message);
        Game.PayMsg.PromotePayList(aPromotePay);
    }

    private void S2CPromotePayReward(MessageStruct message)
    {
        PBIntKeyValue aReward = base.DeSerializeProtocol<PBIntKeyValue>(message);
        // A reward claim result as a key/value pair.
        Game.PayMsg.PromotePayGetReward(aReward);
    }

    private void S2CPromoteUpdate(MessageStruct message)
    {
        S2CPromotePayCond aPromotePayUpdate = base.DeSerializeProtocol<S2CPromotePayCond>(message);
        // Updates promote-pay conditions in PayMsg.
        Game.PayMsg.PromotePayUpdate(aPromotePayUpdate);
    }

    private void S2CPromoteHaveReward(MessageStruct message)
    {
        PBIntKeyValue aPromotionHaveReward = base.DeSerializeProtocol<PBIntKeyValue>(message);
        // Marks which promotions have a reward available, as a key/value pair.
        Game.PayMsg.PromotePayHaveReward(aPromotionHaveReward);
    }

    private void S2CPromoteSelfCostRank(MessageStruct message)
    {
        PBInt aCostRank = base.DeSerializeProtocol<PBInt>(message);
        // Only the bare rank value reaches PayMsg.
        Game.PayMsg.PromotePaySelfCostRank(aCostRank.value);
    }

    private void S2CPromoteCostRankList(MessageStruct message)
    {
        S2CCommonRanking aCostRankList = base.DeSerializeProtocol<S2CCommonRanking>(message);
        // Uses the shared S2CCommonRanking type, the same one the cross-server ranking handlers
        // use.
        Game.PayMsg.PromotePayCostRankList(aCostRankList);
    }

    private void S2CPromoteOverShowList(MessageStruct message)
    {
        S2COverShowPromotePays aOverShowList = base.DeSerializeProtocol<S2COverShowPromotePays>(message);
        // Passes only the overShowPromotePay field.
        Game.PayMsg.PromotePayOverShowList(aOverShowList.overShowPromotePay);
    }

    private void S2CPromoteOver(MessageStruct message)
    {
        S2CRemovePromotePay aYoujian = base.DeSerializeProtocol<S2CRemovePromotePay>(message);
        // Removes a promote-pay entry from PayMsg.
        Game.PayMsg.PromotePayRemove(aYoujian);
    }

    public void S2CHeroLevelUpdate(MessageStruct message)
    {
        PBInt heroLv = base.DeSerializeProtocol<PBInt>(message);
        // The level is written to ClientRoleInfo first, so the SDK call and Game both read the new
        // value.
        Singleton<Game>.Instance.ClientRoleInfo.level = heroLv.value;
        MonitorSDKManager.SetUserLevel(Singleton<Game>.Instance.ClientRoleInfo.level);
        Game.S2CHeroLevelUpdate();
    }

    public void S2CHeroExpUpdate(MessageStruct message)
    {
        PBLong heroExp = base.DeSerializeProtocol<PBLong>(message);
        // Stores the long experience value on ClientRoleInfo, then notifies Game.
        Singleton<Game>.Instance.ClientRoleInfo.experience = heroExp.value;
        Game.S2CHeroExpUpdate();
    }

    public void S2CHeroSkillPointUpdate(MessageStruct message)
    {
        PBLong skillPoint = base.DeSerializeProtocol<PBLong>(message);
        // Casts the long down to int. A value above 2,147,483,647 keeps only its low 32 bits. No
        // Game callback follows.
        Singleton<Game>.Instance.ClientRoleInfo.skill_point = (int)skillPoint.value;
    }

    public void S2CHeroSkillUpdate(MessageStruct message)
    {
        PBIntKeyValue skillSuccess = base.DeSerializeProtocol<PBIntKeyValue>(message);
        // The skill change is applied first. Notice 104 then carries the key and value, which are
        // passed on as the skill id and level.
        Game.CVMgr.HeroSkillUp(skillSuccess);
        Singleton<MessageTotalMgr>.Instance.PushMessage(104, false, new object[]
        {
            skillSuccess.key,
            skillSuccess.value
        });
    }

    public void S2CHeroSkillReset(MessageStruct message)
    {
        // Has no payload. It resets skills in CVMgr and then pushes notice 110.
        Game.CVMgr.HeroSkillReset();
        Singleton<MessageTotalMgr>.Instance.PushMessage(110, false, new object[0]);
    }

    public void S2CAcademyUnlock(MessageStruct message)
    {
        PBInt idInt = base.DeSerializeProtocol<PBInt>(message);
        // Unlock goes to WarshipAcademyMgr, while the two academy handlers below use AcademyMgr.
        Game.WarshipAcademyMgr.UnlockOne(idInt.value);
    }

    public void S2CAcademySkillUpdate(MessageStruct message)
    {
        PBIntKeyValue id_level = base.DeSerializeProtocol<PBIntKeyValue>(message);
        // Passes an id/level pair to AcademyMgr.
        Game.AcademyMgr.AcadmyUpdate(id_level);
    }

    public void S2CAcademySkillUpdateOk(MessageStruct message)
    {
        // A completion signal with no payload.
        Game.AcademyMgr.AcademyUpdateOk();
    }

    public void S2CChatUpdate(MessageStruct message)
    {
        GameDebug.Log("收到聊天消息了", "MyDebug=");
        // This id is checked with HideOrShowMgr to decide whether chat is delivered at once or
        // held back.
        int iBUILDING_SHOW_TABLE = 10001;
        PBChatMessage chatM = base.DeSerializeProtocol<PBChatMessage>(message);
        bool ifShow = Game.HideOrShowMgr.GetIfShowByID(iBUILDING_SHOW_TABLE);
        // When the id is not shown, every message goes straight to both ChatMgr and FriendMgr.
        if (!ifShow)
        {
            Game.ChatMgr.ChatUpdate(chatM);
            Game.FriendMgr.ChatUpdate(chatM);
        }
        else if (chatM.isfinsh || chatM.role_id == Singleton<Game>.Instance.ClientRoleInfo.role_id)
        {
            // When the id is shown, only messages marked isfinsh or sent by the client's own role
            // are delivered at once.
            Game.ChatMgr.ChatUpdate(chatM);
            Game.FriendMgr.ChatUpdate(chatM);
        }
        else
        {
            // Any other message is cached with the current server time as BeginTime and is not
            // delivered here. ChatMgr owns ChatCacheList.
            ChatCacheStruct cacheStruct = new ChatCacheStruct();
            cacheStruct.BeginTime = Game.GetServerTimeSeconds();
            cacheStruct.Message = chatM;
            Game.ChatMgr.ChatCacheList.Add(cacheStruct);
        }
    }

    public void S2CAllianceChatUpdate(MessageStruct message)
    {
        PBChatRecord allianceList = base.DeSerializeProtocol<PBChatRecord>(message);
        // Alliance chat records go to ChatMgr as one PBChatRecord.
        Game.ChatMgr.AllianceChatUpdate(allianceList);
    }

    public void S2CChatRoomCreat(MessageStruct message)
    {
        S2CChatRoomInfo roomData = base.DeSerializeProtocol<S2CChatRoomInfo>(message);
        // Creation and join both use S2CChatRoomInfo but call separate ChatMgr entries.
        Game.ChatMgr.ChatRoomCreat(roomData);
    }

    public void S2CChatRoomInIt(MessageStruct message)
    {
        S2CChatRoom roomDatalist = base.DeSerializeProtocol<S2CChatRoom>(message);
        // Initialises the list of chat rooms.
        Game.ChatMgr.ChatRoomInIt(roomDatalist);
    }

    public void S2CChatRoomJoin(MessageStruct message)
    {
        S2CChatRoomInfo roomData = base.DeSerializeProtocol<S2CChatRoomInfo>(message);
        Game.ChatMgr.ChatRoomJoin(roomData);
    }

    public void S2CChatRoomQuit(MessageStruct message)
    {
        PBLong id = base.DeSerializeProtocol<PBLong>(message);
        // The quit payload is a PBLong. The drop and be-out notices below use the same
        // ChatRoomQuit.
        Game.ChatMgr.ChatRoomQuit(id);
    }

    public void S2CChatRoomMember(MessageStruct message)
    {
        S2CChatRoomMember memberlist = base.DeSerializeProtocol<S2CChatRoomMember>(message);
        // Room member list.
        Game.ChatMgr.ChatRoomMember(memberlist);
    }

    public void S2CChatRoomRecord(MessageStruct message)
    {
        S2CChatRoomRecord recordlist = base.DeSerializeProtocol<S2CChatRoomRecord>(message);
        // Room chat records.
        Game.ChatMgr.ChatRoomRecord(recordlist);
    }

    public void S2CChatRoomJoinNotice(MessageStruct message)
    {
        PBChatMember playerData = base.DeSerializeProtocol<PBChatMember>(message);
        // One joining member's data.
        Game.ChatMgr.ChatRoomJoinNotice(playerData);
    }

    public void S2CChatRoomDropNotice(MessageStruct message)
    {
        PBLong playerData = base.DeSerializeProtocol<PBLong>(message);
        // Handled the same way as a quit.
        Game.ChatMgr.ChatRoomQuit(playerData);
    }

    public void S2CChatRoomBeOutNotice(MessageStruct message)
    {
        PBLong playerData = base.DeSerializeProtocol<PBLong>(message);
        // Also goes through ChatRoomQuit, so being removed is treated like leaving.
        Game.ChatMgr.ChatRoomQuit(playerData);
    }

    public void S2CChatRoomUpDown(MessageStruct message)
    {
        S2CChatRoomMember isUp = base.DeSerializeProtocol<S2CChatRoomMember>(message);
        // This and the next three handlers all pass an S2CChatRoomMember to ChatRoomUpDown, so
        // that one method handles promote, remove, block and unblock changes.
        Game.ChatMgr.ChatRoomUpDown(isUp);
    }

    public void S2CChatRoomBeOut(MessageStruct message)
    {
        S2CChatRoomMember isBeOut = base.DeSerializeProtocol<S2CChatRoomMember>(message);
        Game.ChatMgr.ChatRoomUpDown(isBeOut);
    }

    public void S2CChatRoomBlockResp(MessageStruct message)
    {
        S2CChatRoomMember isBeOut = base.DeSerializeProtocol<S2CChatRoomMember>(message);
        Game.ChatMgr.ChatRoomUpDown(isBeOut);
    }

    public void S2CChatRoomUnBlockResp(MessageStruct message)
    {
        S2CChatRoomMember isBeOut = base.DeSerializeProtocol<S2CChatRoomMember>(message);
        Game.ChatMgr.ChatRoomUpDown(isBeOut);
    }

    public void S2CChatRoomWelcome(MessageStruct message)
    {
        // No payload is read. ChatMgr runs the welcome step on its own.
        Game.ChatMgr.ChatRoomWelcom();
    }

    public void S2CChatRoomWorldInit(MessageStruct message)
    {
        PBChatRecord recordlist = base.DeSerializeProtocol<PBChatRecord>(message);
        // A PBChatRecord that initialises the welcome or world chat records.
        Game.ChatMgr.ChatRoomWelcomeInit(recordlist);
    }

    public void S2CFriendRecord(MessageStruct message)
    {
        S2CFriendRecord recordlist = base.DeSerializeProtocol<S2CFriendRecord>(message);
        // Friend chat records go to ChatMgr, not FriendMgr.
        Game.ChatMgr.FriendRecord(recordlist);
    }

    public void S2CFriendMessage(MessageStruct message)
    {
        S2CFriendChatLogin aFriend = base.DeSerializeProtocol<S2CFriendChatLogin>(message);
        // Friend chat at login goes to FriendMgr.
        Game.FriendMgr.FriendMessage(aFriend);
    }

    public void S2CChaterResp(MessageStruct message)
    {
        S2CChaterInfo chaterinfo = base.DeSerializeProtocol<S2CChaterInfo>(message);
        // Info about the chat partner goes to ChatMgr.
        Game.ChatMgr.Chaterinfo(chaterinfo);
    }

    public void S2CChatingCount(MessageStruct message)
    {
        S2CChatCountList chatingcount = base.DeSerializeProtocol<S2CChatCountList>(message);
        // Chat counts go to ChatMgr.
        Game.ChatMgr.ChatingCount(chatingcount);
    }

    public void S2CFriendInfos(MessageStruct message)
    {
        S2CFriend friendinfos = base.DeSerializeProtocol<S2CFriend>(message);
        // The full friend data initialises FriendMgr.
        Game.FriendMgr.FriendInit(friendinfos);
    }

    public void S2CFriendOnLine(MessageStruct message)
    {
        PBLong friendId = base.DeSerializeProtocol<PBLong>(message);
        // Online and offline use the same PBLong payload but call separate FriendMgr methods.
        Game.FriendMgr.FriendOnLine(friendId);
    }

    public void S2CFriendOffLine(MessageStruct message)
    {
        PBLong friendId = base.DeSerializeProtocol<PBLong>(message);
        Game.FriendMgr.FriendOffLine(friendId);
    }

    public void S2CFriendInviteResp(MessageStruct message)
    {
        // The reply to the client's own invite. The next handler is the notice of an incoming
        // invite, with the same payload type.
        S2CFriendApply aFriend = base.DeSerializeProtocol<S2CFriendApply>(message);
        Game.FriendMgr.FriendInviteResp(aFriend);
    }

    public void S2CFriendInviteNotice(MessageStruct message)
    {
        S2CFriendApply aFriend = base.DeSerializeProtocol<S2CFriendApply>(message);
        Game.FriendMgr.S2CFriendInviteNotice(aFriend);
    }

    public void S2CFriendAcceptResp(MessageStruct message)
    {
        // Accept, reject and delete each come as a Resp to the client's own action and a Notice of
        // the other side's action, and each goes to its own FriendMgr method.
        S2CFriendInfo aFriend = base.DeSerializeProtocol<S2CFriendInfo>(message);
        Game.FriendMgr.FriendAcceptResp(aFriend);
    }

    public void S2CFriendAcceptNotice(MessageStruct message)
    {
        S2CFriendInfo aFriend = base.DeSerializeProtocol<S2CFriendInfo>(message);
        Game.FriendMgr.FriendAcceptNotice(aFriend);
    }

    public void S2CFriendRejectResp(MessageStruct message)
    {
        PBLong aPBLang = base.DeSerializeProtocol<PBLong>(message);
        Game.FriendMgr.FriendRejectResp(aPBLang);
    }

    public void S2CFriendRejectNotice(MessageStruct message)
    {
        PBLong aPBLang = base.DeSerializeProtocol<PBLong>(message);
        Game.FriendMgr.FriendRejectNotice(aPBLang);
    }

    public void S2CFriendDeleteResp(MessageStruct message)
    {
        PBLong aFriend = base.DeSerializeProtocol<PBLong>(message);
        Game.FriendMgr.FriendDeleteResp(aFriend);
    }

    public void S2CFriendDeleteNotice(MessageStruct message)
    {
        PBLong aFriend = base.DeSerializeProtocol<PBLong>(message);
        Game.FriendMgr.FriendDeleteNotice(aFriend);
    }

    public void S2CFriendBlockResp(MessageStruct message)
    {
        // Closes the loading indicator first. The block is then applied, and notice 91 carries the
        // blocked player's name from the payload.
        LittleLoading.Close();
        S2CFriendBlock aFriend = base.DeSerializeProtocol<S2CFriendBlock>(message);
        Game.FriendMgr.FriendBlockResp(aFriend);
        Singleton<MessageTotalMgr>.Instance.PushMessage(91, false, new object[]
        {
            aFriend.name
        });
    }

    public void S2CFriendBlockNotice(MessageStruct message)
    {
        PBLong aFriendBlockNotice = base.DeSerializeProtocol<PBLong>(message);
        // A block by another player arrives as a bare PBLong.
        Game.FriendMgr.FriendBlockNotice(aFriendBlockNotice);
    }

    public void S2CFriendUnBlockResp(MessageStruct message)
    {
        PBLong aFriendUnBlockResp = base.DeSerializeProtocol<PBLong>(message);
        // The name starts empty, so notice 94 still goes out with an empty string if the role is
        // not in BlockList.
        string name = string.Empty;
        // A linear search of BlockList by roleId that stops at the first match.
        for (int i = 0; i < Game.FriendMgr.BlockList.Count; i++)
        {
            if (Game.FriendMgr.BlockList[i].roleId == aFriendUnBlockResp.value)
            {
                name = Game.FriendMgr.BlockList[i].name;
                break;
            }
        }
        Singleton<MessageTotalMgr>.Instance.PushMessage(94, false, new object[]
        {
            name
        });
        // Runs after the name lookup, so the entry is still in BlockList when its name is read.
        Game.FriendMgr.FriendUnBlockResp(aFriendUnBlockResp);
    }

    public void S2CFriendChangeNameNotice(MessageStruct message)
    {
        PBLongStringKeyValue aFriendChangeNameNotice = base.DeSerializeProtocol<PBLongStringKeyValue>(message);
        // A long/string pair, passed on as the friend's id and new name.
        Game.FriendMgr.FriendChangeNameNotice(aFriendChangeNameNotice);
    }

    public void S2CFriendChangePowerNotice(MessageStruct message)
    {
        PBLongIntKeyValue aPowerInfo = base.DeSerializeProtocol<PBLongIntKeyValue>(message);
        // A long/int pair, passed on as the friend's id and new power.
        Game.FriendMgr.FriendChangePowerNotice(aPowerInfo);
    }

    public void S2CFriendApplyDeleteResp(MessageStruct message)
    {
        PBLongKeyValue aPBLangKeyValue = base.DeSerializeProtocol<PBLongKeyValue>(message);
        // Passes a long key/value pair to FriendMgr.
        Game.FriendMgr.FriendApplyDeleteResp(aPBLangKeyValue);
    }

    public void S2CEventInfo(MessageStruct message)
    {
        S2CEventInfo aEventInfo = base.DeSerializeProtocol<S2CEventInfo>(message);
        // Event info goes to ActivityMgr. The event handlers below also use ActivityMgr.
        Game.ActivityMgr.EventInfo(aEventInfo);
    }

    public void S2CEventMemberPoint(MessageStruct message)
    {
        PBLongIntMap aEventMemberPoint = base.DeSerializeProtocol<PBLongIntMap>(message);
        // A long-to-int map of member points.
        Game.ActivityMgr.EventMemberPoint(aEventMemberPoint);
    }

    public void S2CEventrecord(MessageStruct message)
    {
        S2CEventRecords eventRecordsL = base.DeSerializeProtocol<S2CEventRecords>(message);
        // Event records.
        Game.ActivityMgr.EventRecord(eventRecordsL);
    }

    public void S2CEventRank(MessageStruct message)
    {
        S2CEventRanking aEventRecord = base.DeSerializeProtocol<S2CEventRanking>(message);
        // Event ranking.
        Game.ActivityMgr.S2CEventRank(aEventRecord);
    }

    public void S2CEventRewards(MessageStruct message)
    {
        S2CEventRewards aS2CEventRewards = base.DeSerializeProtocol<S2CEventRewards>(message);
        // Event rewards.
        Game.ActivityMgr.S2CEventRewards(aS2CEventRewards);
    }

    public void S2CJoinUniverseWar(MessageStruct message)
    {
        S2CWorldPoint worldPointData = base.DeSerializeProtocol<S2CWorldPoint>(message);
        // Joining and leaving the cross-server war both pass an S2CWorldPoint to
        // ChangWorldPosition, so only the position in the payload differs.
        Game.CrossServerMgr.ChangWorldPosition(worldPointData);
    }

    public void S2CLeaveUniverseWar(MessageStruct message)
    {
        S2CWorldPoint worldPointData = base.DeSerializeProtocol<S2CWorldPoint>(message);
        Game.CrossServerMgr.ChangWorldPosition(worldPointData);
    }

    public void S2CUniverseWarRanking(MessageStruct message)
    {
        S2CCommonRanking aCrossServerRank = base.DeSerializeProtocol<S2CCommonRanking>(message);
        // Cross-server ranking uses the shared S2CCommonRanking type and goes to Game.
        Game.S2CCrossServerRank(aCrossServerRank);
    }

    public void S2CUniverseWarRankingRecord(MessageStruct message)
    {
        S2CUniverseWarRankingRecords aCrossServerRankRecord = base.DeSerializeProtocol<S2CUniverseWarRankingRecords>(message);
        // Ranking history records.
        Game.S2CCrossServerRankRecord(aCrossServerRankRecord);
    }

    public void S2CUniverseWarRankingTop(MessageStruct message)
    {
        S2CUniverseWarRankingTop aCrossServerRankTop = base.DeSerializeProtocol<S2CUniverseWarRankingTop>(message);
        // The top-ranking detail goes to Game's rank detail handler.
        Game.S2CCrossServerRankDetail(aCrossServerRankTop);
    }

    public void S2CUniverseWarRankingShow(MessageStruct message)
    {
        S2CCommonRanking aCrossServerShow = base.DeSerializeProtocol<S2CCommonRanking>(message);
        // Uses the same S2CCommonRanking type as the ranking handler above but calls Game's show
        // entry.
        Game.S2CCrossServerRankShow(aCrossServerShow);
    }
}

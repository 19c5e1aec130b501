/*
 * Handles server-to-client messages for titles, equipment, aircraft items, bookmarks, mail,
 * alliances, reinforcements and a few counters. Each public handler takes a raw MessageStruct and
 * decodes its payload with DeSerializeProtocol<T> into the protocol type that message carries. It
 * then forwards the decoded object, or one of its fields, to the matching manager reached through
 * Game, or to a notification method on Game. Many handlers also queue a numbered on-screen message
 * through MessageTotalMgr, and a few first close the loading indicator or the top UI panel. The
 * handlers in this part keep no fields of their own; the state they change lives in the managers
 * and in ClientRoleInfo.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using net_pb;

public partial class GameProcessMsg : IGameProcess_bw
{
    /// <summary>
    /// Applies a title change for the local role and, when the title is cleared, announces the
    /// title being lost. Nothing happens when the incoming value equals the stored title, so a
    /// repeated message changes nothing.
    /// </summary>
    public void S2CTitleUpdate(MessageStruct message)
    {
        PBInt tempMsg = DeSerializeProtocol<PBInt>(message);
        if (Singleton<Game>.Instance.ClientRoleInfo.title != tempMsg.value)
        {
            // A value of zero or below is treated as losing the title. The lookup below reads the
            // title still stored, so it must run before the assignment at the end. Example: stored
            // title 5 and message value 0 put row 5's name and resource text in the message, and
            // only then does the title become 0.
            if (tempMsg.value <= 0)
            {
                // Both start empty, so the message still goes out, with blank text, when the
                // stored title has no table row.
                string name = string.Empty;
                string desc = string.Empty;
                var tableRow = ExlDataMgr.Title.GetRowById(Singleton<Game>.Instance.ClientRoleInfo.title);
                if (tableRow != null)
                {
                    // Only the name goes through translation; the resource field is passed on as
                    // stored.
                    name = ExlDataMgr.GetTranslation(tableRow.GetRowField(ExlField_Title.TitleName).ToString());
                    desc = tableRow.GetRowField(ExlField_Title.Res).ToString();
                }
                Singleton<MessageTotalMgr>.Instance.PushMessage(144, false, name, desc);
            }
            // Runs in both the cleared and the changed case, and only after the lookup above has
            // read the old title.
            Singleton<Game>.Instance.ClientRoleInfo.title = tempMsg.value;
        }
    }

    /// <summary>
    /// The loading indicator is closed before the switch is applied, so it is already gone even if
    /// the switch call fails.
    /// </summary>
    public void S2CEquipSwitch(MessageStruct message)
    {
        LittleLoading.Close();
        PBInt temp = DeSerializeProtocol<PBInt>(message);
        Game.EquipmentMgr.EquipmentSwitch(temp.value);
    }
    /// <summary>
    /// This handler and the next hand the decoded message straight to Game, with no manager step in
    /// between.
    /// </summary>
    public void S2C_WONDER_SEE_SCORE(MessageStruct message)
    {
        PBIntKeyValue temp = DeSerializeProtocol<PBIntKeyValue>(message);
        Game.S2CWONDER_SEE_SCORE(temp);
    }
    public void S2C_PIRATE_CITY_REWARDS(MessageStruct message)
    {
        PBRewardList tempMsg = DeSerializeProtocol<PBRewardList>(message);
        Game.S2C_PIRATE_CITY_REWARDS(tempMsg);
    }

    /// <summary>
    /// Passes only the id list from the message to the equipment manager.
    /// </summary>
    public void S2COpenLockEquip(MessageStruct message)
    {
        PBInts temp = DeSerializeProtocol<PBInts>(message);
        Game.EquipmentMgr.OpenLockEquip(temp.ids);
    }
    /// <summary>
    /// Closes the top panel without its close effect and then applies the change. The put-on
    /// handler passes 1 as the first argument and the put-off handler below passes 0; key and value
    /// are passed the same way in both.
    /// </summary>
    public void S2CEquipPutOn(MessageStruct message)
    {
        PBIntKeyValue temp = DeSerializeProtocol<PBIntKeyValue>(message);
        WorldUIMain.Instance.CloseLastUIPanel(ClosePanelEnum.NO_CLOSE_EFFECT);
        Game.EquipmentMgr.EquipmentChange(1, temp.key, temp.value);
    }
    public void S2CEquipPutOff(MessageStruct message)
    {
        PBIntKeyValue temp = DeSerializeProtocol<PBIntKeyValue>(message);
        WorldUIMain.Instance.CloseLastUIPanel(ClosePanelEnum.NO_CLOSE_EFFECT);
        Game.EquipmentMgr.EquipmentChange(0, temp.key, temp.value);
    }
    /// <summary>
    /// Sends each item in the full bag through the same update path as a single-item update, one at
    /// a time; an empty item list changes nothing.
    /// </summary>
    public void S2CEquipRoleInfo(MessageStruct message)
    {
        PBAllBags temp = DeSerializeProtocol<PBAllBags>(message);
        foreach (PBItem equip in temp.items)
        {
            Game.EquipmentMgr.EquipmentUpdate(equip);
        }
    }
    public void S2CEquipAdd(MessageStruct message)
    {
        PBItem temp = DeSerializeProtocol<PBItem>(message);
        Game.EquipmentMgr.EquipmentAdd(temp);
    }

    /// <summary>
    /// The item is recorded first, so the animation refresh works with the new state. Intance is
    /// null when no animation is active, and then only the data is updated.
    /// </summary>
    public void S2CAirItemAdd(MessageStruct message)
    {
        PBItem temp = DeSerializeProtocol<PBItem>(message);
        Game.AirPlaneMgr.AirItemAdd(temp);
        if (AirPlaneAnim.Intance != null)
        {
            AirPlaneAnim.Intance.PutAirPlane();
        }
    }

    public void S2CEquipUpdate(MessageStruct message)
    {
        PBItem temp = DeSerializeProtocol<PBItem>(message);
        Game.EquipmentMgr.EquipmentUpdate(temp);
    }

    /// <summary>
    /// Deletion goes by id alone and does not refresh the airplane animation, unlike the add and
    /// change handlers.
    /// </summary>
    public void S2CAirItemDelete(MessageStruct message)
    {
        PBInt temp = DeSerializeProtocol<PBInt>(message);
        Game.AirPlaneMgr.AirItemDelete(temp.value);
    }
    public void S2CAirItemChanged(MessageStruct message)
    {
        PBItem temp = DeSerializeProtocol<PBItem>(message);
        Game.AirPlaneMgr.AirItemChanged(temp);
        if (AirPlaneAnim.Intance != null)
        {
            AirPlaneAnim.Intance.PutAirPlane();
        }

    }

    /// <summary>
    /// DeEquipID is assigned before EquipmentDelete runs, so it already holds the deleted id for
    /// anything that reads it during or after the delete.
    /// </summary>
    public void S2CEquipDelete(MessageStruct message)
    {
        PBInt temp = DeSerializeProtocol<PBInt>(message);
        Game.EquipmentMgr.DeEquipID = temp.value;
        Game.EquipmentMgr.EquipmentDelete(temp.value);
    }
    /// <summary>
    /// Notice text is pushed with id 0 and true as the second argument, while every other push in
    /// these handlers passes false.
    /// </summary>
    public void S2CNoTiceMessage(MessageStruct message)
    {
        PBString temp = DeSerializeProtocol<PBString>(message);
        Singleton<MessageTotalMgr>.Instance.PushMessage(0, true, temp.value);
    }
    /// <summary>
    /// Chooses how to react by message id. Id 25 sends a reinforcement request for the role's own
    /// map position instead of showing anything. 39 shows the first parameter as a string with an
    /// extra argument of 1. 204 shows the message with no parameters. 81 and 211 pass only the
    /// first parameter unchanged. Every other id passes all parameters as an array.
    /// </summary>
    public void S2CTipMessage(MessageStruct message)
    {
        S2CMessage temp = DeSerializeProtocol<S2CMessage>(message);
        if (temp.msg_id == 25)
        {
            GameSendMsg.EmbassyPlayerReinforces(Singleton<Game>.Instance.ClientRoleInfo.point.x, Singleton<Game>.Instance.ClientRoleInfo.point.y);
        }
        else if (temp.msg_id == 39)
        {
            // Indexing the first parameter means messages with ids 39, 81 and 211 must carry at
            // least one parameter.
            Singleton<MessageTotalMgr>.Instance.PushMessage(temp.msg_id, false, temp.msg_params[0].ToString(), 1);
        }
        else if (temp.msg_id == 204)
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(temp.msg_id, false);
        }
        else if (temp.msg_id == 81)
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(temp.msg_id, false, temp.msg_params[0]);
        }
        else if (temp.msg_id == 211)
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(temp.msg_id, false, temp.msg_params[0]);
        }
        else
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(temp.msg_id, false, temp.msg_params.ToArray());
        }
    }
    public void S2CMarketHelpTime(MessageStruct message)
    {
        PBInt temp = DeSerializeProtocol<PBInt>(message);
        Game.S2CMarketHelpTime(temp.value);
    }
    /// <summary>
    /// The whole key/value pair goes to Game, which applies the power update itself.
    /// </summary>
    public void S2CRolePowerUpdate(MessageStruct message)
    {
        PBIntKeyValue temp = DeSerializeProtocol<PBIntKeyValue>(message);
        Singleton<Game>.Instance.RolePowerUpdate(temp);
    }

    /// <summary>
    /// Adding and editing a bookmark take the same path. The manager adds or replaces the entry,
    /// then message 36 is shown with the bookmark's type.
    /// </summary>
    public void S2CBookMarkAdd(MessageStruct message)
    {
        S2CBookMarkInfo temp = DeSerializeProtocol<S2CBookMarkInfo>(message);
        Game.BookMarkMgr.AddAndUpdate(temp);
        Singleton<MessageTotalMgr>.Instance.PushMessage(36, false, temp.type);
    }

    /// <summary>
    /// Removal is by id only; message 37 is shown whether or not the manager held that bookmark.
    /// </summary>
    public void S2CBookMarkDelete(MessageStruct message)
    {
        PBInt temp = DeSerializeProtocol<PBInt>(message);
        Game.BookMarkMgr.Remove(temp.value);
        Singleton<MessageTotalMgr>.Instance.PushMessage(37, false);
    }
    public void S2CBookMarkEdit(MessageStruct message)
    {
        S2CBookMarkInfo temp = DeSerializeProtocol<S2CBookMarkInfo>(message);
        Game.BookMarkMgr.AddAndUpdate(temp);
        Singleton<MessageTotalMgr>.Instance.PushMessage(36, false, temp.type);
    }
    /// <summary>
    /// Replaces the bookmark set from the full list carried in the info field.
    /// </summary>
    public void S2CBookMarkInfo(MessageStruct message)
    {
        S2CBookmark temp = DeSerializeProtocol<S2CBookmark>(message);
        Game.BookMarkMgr.Init(temp.info);
    }
    public void S2CMailGroupNew(MessageStruct message)
    {
        S2CMaillInfo temp = DeSerializeProtocol<S2CMaillInfo>(message);
        Game.MailMgr.MailGroupNew(temp);
    }
    public void S2CMailSendSuccess(MessageStruct message)
    {
        S2CMaillInfo temp = DeSerializeProtocol<S2CMaillInfo>(message);
        Game.MailMgr.S2CNewMailList(temp);
    }
    public void S2CMailOpenSuccess(MessageStruct message)
    {
        S2CMaillInfo temp = DeSerializeProtocol<S2CMaillInfo>(message);
       
        Game.MailMgr.S2CMailOpenStateUpdate(temp);
    }
    /// <summary>
    /// Removes the listed mail ids through the manager and then confirms with message 76. The
    /// delete-all handler below shows the same message but changes no mail state itself.
    /// </summary>
    public void S2CMailDeleteOnce(MessageStruct message)
    {
        PBLongs temp = DeSerializeProtocol<PBLongs>(message);
        Game.MailMgr.MailDeleteUpdate(temp);
        Singleton<MessageTotalMgr>.Instance.PushMessage(76, false);
    }
    public void S2CMailDeleteAll(MessageStruct message)
    {
        Singleton<MessageTotalMgr>.Instance.PushMessage(76, false);
    }

    /// <summary>
    /// The mail manager applies the group deletion before Game's notification runs.
    /// </summary>
    public void S2CGroupsDelelteResp(MessageStruct message)
    {

        C2SMailGroupsDelete temp = DeSerializeProtocol<C2SMailGroupsDelete>(message);
        Game.MailMgr.S2CMailGroupDeleteUpdate(temp);

        Game.S2CGroupDeleteResp();
    }
    public void S2CDeliverRewardReturn(MessageStruct message)
    {
        Game.S2CGetReward();
    }

    public void S2CShareSuccessResp(MessageStruct message)
    {
        Singleton<MessageTotalMgr>.Instance.PushMessage(230, false);
    }

    public void S2CMailOpenAll(MessageStruct message)
    {
    }


    /// <summary>
    /// Only a value of 1 shows message 77; any other value is decoded and ignored.
    /// </summary>
    public void S2CMailSaveOpt(MessageStruct message)
    {
        PBLongIntKeyValue temp = DeSerializeProtocol<PBLongIntKeyValue>(message);

        //已保存 已经收藏
        if (temp.value == 1)
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(77, false);
        }
    }

    /// <summary>
    /// Decodes the same message type as the group-number handler further down, but passes it to
    /// MailGroupNotCountInit rather than MailGroupCountInit.
    /// </summary>
    public void S2CMailInitCount(MessageStruct message)
    {
        S2CMailNoReadNum temp = DeSerializeProtocol<S2CMailNoReadNum>(message);
        Game.MailMgr.MailGroupNotCountInit(temp);
    }
    /// <summary>
    /// Replaces the contact list by pointing it at the decoded values instead of merging them into
    /// the existing list.
    /// </summary>
    public void S2CMailLinkMan(MessageStruct message)
    {
        PBStrings temp = DeSerializeProtocol<PBStrings>(message);
        Game.MailMgr.MailLinkMan = temp.values;

    }
    /// <summary>
    /// The load-more handlers pass whole pages to the manager, which adds them to what it already
    /// holds; the plain list handlers below start from scratch.
    /// </summary>
    public void S2CMailGroupLoadMore(MessageStruct message)
    {
        S2CTypeMail temp = DeSerializeProtocol<S2CTypeMail>(message);
        Game.MailMgr.MailGroupLoadMore(temp);

    }
    public void S2CMailListLoadMore(MessageStruct message)
    {
        S2CGroupMail temp = DeSerializeProtocol<S2CGroupMail>(message);
        Game.MailMgr.S2CMailListLoadMore(temp);
    }

    /// <summary>
    /// The manager stores the list first, and Game is then notified with no arguments.
    /// </summary>
    public void S2CMailList(MessageStruct message)
    {
        S2CGroupMail temp = DeSerializeProtocol<S2CGroupMail>(message);
        Game.MailMgr.S2CMailList(temp);
        Game.S2CMailList();
    }

    public void S2CMailGroupList(MessageStruct message)
    {
        S2CTypeMail temp = DeSerializeProtocol<S2CTypeMail>(message);
        Game.MailMgr.S2CMailGroupListInit(temp);
    }

    public void S2CShareMailOpenSuccess(MessageStruct message)
    {
        S2CMaillInfo temp = DeSerializeProtocol<S2CMaillInfo>(message);
        Game.MailMgr.OpenShareMail(temp);
    }

    
    public void S2CGroupNum(MessageStruct message)
    {
        S2CMailNoReadNum temp = DeSerializeProtocol<S2CMailNoReadNum>(message);
        Game.MailMgr.MailGroupCountInit(temp);
    }


    /// <summary>
    /// Only the id field of the read-info message reaches the manager.
    /// </summary>
    public void S2CSelectOpenAll(MessageStruct message)
    {
        S2CReadMailInfos temp = DeSerializeProtocol<S2CReadMailInfos>(message);
        Game.MailMgr.MailSelectOpenAll(temp.id);
    }

    public void S2CSelectGetAll(MessageStruct message)
    {
        S2CRewardMailInfos temp = DeSerializeProtocol<S2CRewardMailInfos>(message);
        Game.MailMgr.MailSelectGetAll(temp);
    }

    public void S2CAllianceMemberChangeName(MessageStruct message)
    {
        PBLongStringKeyValue temp = DeSerializeProtocol<PBLongStringKeyValue>(message);
        Game.AlliancesMgr.AllianceMemberChangeName(temp);
    }
    public void S2CAllianceStatInfo(MessageStruct message)
    {
        S2CAllianceStat temp = DeSerializeProtocol<S2CAllianceStat>(message);
        Game.AlliancesMgr.AllianceStatInfo(temp);
    }

    public void S2CAllianceStatisticsUpdate(MessageStruct message)
    {
        S2CAllianceStatistics temp = DeSerializeProtocol<S2CAllianceStatistics>(message);
        Game.AlliancesMgr.AllianceStatisticsUpdate(temp);
    }
    /// <summary>
    /// Appends the gift straight onto the alliance's gift list before notifying, so the list
    /// already holds it when Game's handler runs and message 1001 is shown.
    /// </summary>
    public void S2CAllianceNewGift(MessageStruct message)
    {
        PBAllianceGift temp = DeSerializeProtocol<PBAllianceGift>(message);
        Game.AlliancesMgr.AllianceInfo.gifts.Add(temp);
        Game.S2CAllianceNoticeNewGift();
        Singleton<MessageTotalMgr>.Instance.PushMessage(1001, false);
    }
    /// <summary>
    /// Level and experience arrive in separate messages. Each handler stores its own field and
    /// calls the same change notification, so one message leaves the other field as it was.
    /// </summary>
    public void S2CAllianceGiftChangeLevel(MessageStruct message)
    {
        PBInt temp = DeSerializeProtocol<PBInt>(message);
        Game.AlliancesMgr.AllianceInfo.gift_level = temp.value;
        Game.S2CAllianceGiftExpLevelChange();
    }

    public void S2CJudgeKickOutFromTower(MessageStruct message)
    {
        S2COtherForceTowerAttr temp = DeSerializeProtocol<S2COtherForceTowerAttr>(message);
        Game.S2COnJudgeKickOutFromTower(temp);
    }
    public void S2CAllianceGiftChangeExp(MessageStruct message)
    {
        PBLong temp = DeSerializeProtocol<PBLong>(message);
        Game.AlliancesMgr.AllianceInfo.gift_exp = temp.value;
        Game.S2CAllianceGiftExpLevelChange();
    }
    public void S2CAllianceChangeColor(MessageStruct message)
    {
        PBString temp = DeSerializeProtocol<PBString>(message);
        Game.AlliancesMgr.AllianceChangeColor(temp.value);
    }
    /// <summary>
    /// Overwrites the local role's kill count with the server's value, with no notification.
    /// </summary>
    public void S2CRoleKillsUpdate(MessageStruct message)
    {
        PBInt temp = DeSerializeProtocol<PBInt>(message);
        Singleton<Game>.Instance.ClientRoleInfo.kills = temp.value;
    }
    public void S2CDailyCountUpdate(MessageStruct message)
    {
        PBCount temp = DeSerializeProtocol<PBCount>(message);
        Game.DayCountMgr.DayCountUpdate(temp);
    }

    public void S2CAllianceWarCount(MessageStruct message)
    {
        PBIntKeyValue temp = DeSerializeProtocol<PBIntKeyValue>(message);
        Game.AlliancesMgr.AllianceWarCountUpdate(temp);
    }

    public void S2CAllianceEvent(MessageStruct message)
    {
        S2CAllianceEvent temp = DeSerializeProtocol<S2CAllianceEvent>(message);
        Game.S2CGetAllianceEvent(temp.allianceEvent);
    }

    /// <summary>
    /// The online message carries only a long id, while the offline handler below gets a long/int
    /// pair.
    /// </summary>
    public void S2CAllianceMemberOnLine(MessageStruct message)
    {
        PBLong temp = DeSerializeProtocol<PBLong>(message);
        Game.AlliancesMgr.MemberOnline(temp);
    }
    public void S2CAllianceMemberOutLine(MessageStruct message)
    {
        PBLongIntKeyValue temp = DeSerializeProtocol<PBLongIntKeyValue>(message);
        Game.AlliancesMgr.MemberOutline(temp);
    }
    public void S2CAllianceChangeHeadIcon(MessageStruct message)
    {
        PBLongStringKeyValue temp = DeSerializeProtocol<PBLongStringKeyValue>(message);
        Game.AlliancesMgr.AllianceMemberChangeHeadIcon(temp);
    }
    public void S2CAllianceMemberChangePoint(MessageStruct message)
    {
        S2CAllianceMemberPoint temp = DeSerializeProtocol<S2CAllianceMemberPoint>(message);
        Game.AlliancesMgr.ChangeMemberPosition(temp);
    }
    public void S2CAllianceTowerChangePoint(MessageStruct message)
    {
        PBPoint temp = DeSerializeProtocol<PBPoint>(message);
        Game.AlliancesMgr.TowerChangePoint(temp);
    }

    public void S2CAllianceEventNoreadCount(MessageStruct message)
    {
        PBIntKeyValue temp = DeSerializeProtocol<PBIntKeyValue>(message);
        Game.AlliancesMgr.AllianceEventNoReadCountUpdate(temp);
    }

    public void S2CAllianceTowerResInfo(MessageStruct message)
    {
        PBTowerStore temp = DeSerializeProtocol<PBTowerStore>(message);
        Game.AlliancesMgr.AllianceTowerResUpdate(temp);
    }

    public void S2CAllianceTowerResInfoRemove(MessageStruct message)
    {
        PBInt temp = DeSerializeProtocol<PBInt>(message);
        Game.AlliancesMgr.AllianceTowerResDel(temp.value);
    }
    /// <summary>
    /// The payload decodes directly to a list of key/value pairs rather than to a wrapper message.
    /// </summary>
    public void S2CAllianceTowerResHelp(MessageStruct message)
    {
        List<PBIntLongKeyValue> temp = DeSerializeProtocol<List<PBIntLongKeyValue>>(message);
        Game.AlliancesMgr.AllianceTowerResHelpUpdate(temp);
    }

    /// <summary>
    /// Each of these list handlers passes only the inner list field to its manager initialiser.
    /// </summary>
    public void S2CGetMemebersList(MessageStruct message)
    {
        S2CAllianceMemberList temp = DeSerializeProtocol<S2CAllianceMemberList>(message);
        Game.AlliancesMgr.MemberListInit(temp.allianceMemberList);
    }

    public void S2CGetTimeHelpsList(MessageStruct message)
    {
        PBAllianceHelpInfos temp = DeSerializeProtocol<PBAllianceHelpInfos>(message);
        Game.AlliancesMgr.HelpsListInit(temp.helps);
    }
    public void S2CGetGiftsList(MessageStruct message)
    {
        PBAllianceGifts temp = DeSerializeProtocol<PBAllianceGifts>(message);
        Game.AlliancesMgr.InitGiftsList(temp.gifts);
    }

    public void S2CGetTowerRessList(MessageStruct message)
    {
        PBTowerStores temp = DeSerializeProtocol<PBTowerStores>(message);
        Game.AlliancesMgr.GetTowerResOptInit(temp.stores);
    }
    /// <summary>
    /// The count is stored for every value, zero included; message 46 appears only when it is above
    /// zero.
    /// </summary>
    public void S2CAllianceApplianceNoticeCount(MessageStruct message)
    {
        PBInt temp = DeSerializeProtocol<PBInt>(message);
        Game.AlliancesMgr.ApplianceCountUpdate(temp.value);

        if (temp.value > 0)
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(46, false);
        }
    }
    /// <summary>
    /// Every helper's entry is recorded, but message 147 with the helper's name appears only when
    /// the help went to the local role.
    /// </summary>
    public void S2CAllianceHelpTimeOtherAdd(MessageStruct message)
    {
        S2CAllianceHelpTime temp = DeSerializeProtocol<S2CAllianceHelpTime>(message);
        Game.AlliancesMgr.AllianceHelpTimeOtherAdd(temp);
        if (temp.role_id == Singleton<Game>.Instance.ClientRoleInfo.role_id)
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(147, false, temp.helperName);
        }

    }
    public void S2CAllianceHelpTimeDeleteInfo(MessageStruct message)
    {
        S2CAllianceHelpTime temp = DeSerializeProtocol<S2CAllianceHelpTime>(message);
        Game.AlliancesMgr.AllianceDeleteHelpInfo(temp);
    }
    /// <summary>
    /// opt_type 0 removes just the one help entry described by the message; any other value clears
    /// help for all entries. Message 70 is shown in both cases.
    /// </summary>
    public void S2CAllianceHelpTimeSuccess(MessageStruct message)
    {
        S2CAllianceHelpTime temp = DeSerializeProtocol<S2CAllianceHelpTime>(message);
        //单个帮助可视
        if (temp.opt_type == 0)
        {
            Game.AlliancesMgr.AllianceDeleteHelpInfo(temp);
        }
        else
        {
            Game.AlliancesMgr.AllianceTimeHelpAll();
        }
        Singleton<MessageTotalMgr>.Instance.PushMessage(70, false);
    }

    public void S2CAllianceAddNewHelp(MessageStruct message)
    {
        PBAllianceHelpInfo temp = DeSerializeProtocol<PBAllianceHelpInfo>(message);
        Game.AlliancesMgr.AllianceAddNewHelpList(temp);
    }

    public void S2CHallOfWarAllianceMarches(MessageStruct message)
    {
        S2CAllianceMarches tempMsg = DeSerializeProtocol<S2CAllianceMarches>(message);
        Game.S2CHallWarAllianceMarches(tempMsg);
    }
    public void S2CDefendWarshipInformation(MessageStruct message)
    {
        S2CDefendWarshipFormation tempMsg = DeSerializeProtocol<S2CDefendWarshipFormation>(message);
        Game.S2CDefendWarshipFormation(tempMsg);
    }

    public void S2CAllianceNoPlayerOpt(MessageStruct message)
    {
        S2CAllianceOperate tempMsg = DeSerializeProtocol<S2CAllianceOperate>(message);
        Game.S2CAllianceNoInPlayerOpt(tempMsg);
    }

    /// <summary>
    /// The whole key/value pair goes to the manager. Only the key decides whether message 49 is
    /// shown, and only when it is above zero.
    /// </summary>
    public void S2CAllianceInviteSendCount(MessageStruct message)
    {
        PBIntKeyValue tempMsg = DeSerializeProtocol<PBIntKeyValue>(message);
        Game.AlliancesMgr.AllianceMYSentInviteCount(tempMsg);
        if (tempMsg.key > 0)
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(49, false);
        }
    }

    /// <summary>
    /// These list handlers pass the list field straight to a Game response method and store nothing
    /// here.
    /// </summary>
    public void S2CAllianceBlockList(MessageStruct message)
    {
        S2CAllianceList tempMsg = DeSerializeProtocol<S2CAllianceList>(message);
        Game.S2CAllianceBlockListResp(tempMsg.allianceList);
    }

    public void S2CAllianceBlockPlayerList(MessageStruct message)
    {
        S2CPlayerInfoList tempMsg = DeSerializeProtocol<S2CPlayerInfoList>(message);
        Game.S2CAllianceBlockPlayerResp(tempMsg.players);
    }

    public void S2CAllianceInvitedMyApplyList(MessageStruct message)
    {
        S2CAllianceList tempMsg = DeSerializeProtocol<S2CAllianceList>(message);
        Game.S2CAllianceGetInvitedMyApplyResp(tempMsg.allianceList);
    }

    public void S2CAllianceMyApplyList(MessageStruct message)
    {
        S2CAllianceList tempMsg = DeSerializeProtocol<S2CAllianceList>(message);
        Game.S2CAllianceGetMyApplyResp(tempMsg.allianceList);
    }
    public void S2CAllianceTech(MessageStruct message)
    {
        PBAllianceSciencePanleInfo temp = DeSerializeProtocol<PBAllianceSciencePanleInfo>(message);
        Game.AlliancesMgr.S2CAllianceTechInit(temp);
    }
    /// <summary>
    /// Donations arrive in two forms: the local role's own donation and a notice of donations by
    /// anyone in the alliance, each with its own manager update.
    /// </summary>
    public void S2CAllianceSelfDonate(MessageStruct message)
    {
        PBAllianceScienceDonate temp = DeSerializeProtocol<PBAllianceScienceDonate>(message);
        Game.AlliancesMgr.SelfDonateUpdate(temp);
    }
    public void S2CAllianceOtherDonate(MessageStruct message)
    {
        S2CAllianceScienceNoticDonate temp = DeSerializeProtocol<S2CAllianceScienceNoticDonate>(message);
        Game.AlliancesMgr.AllDonateUpdate(temp);
    }
    public void S2CAllianceTechUpdate(MessageStruct message)
    {
        PBAllianceScienceInfo temp = DeSerializeProtocol<PBAllianceScienceInfo>(message);
        Game.AlliancesMgr.S2CAllianceTechUpdate(temp);
    }
    public void S2CAllianceDonateRank(MessageStruct message)
    {
        S2CAllianceScienceRank temp = DeSerializeProtocol<S2CAllianceScienceRank>(message);
        Game.AlliancesMgr.DonateRankInit(temp.rank);
    }
    /// <summary>
    /// Only the science id whose cooldown finished is passed on.
    /// </summary>
    public void S2CAllianceDonateCDFinish(MessageStruct message)
    {
        PBInt temp = DeSerializeProtocol<PBInt>(message);
        Game.AlliancesMgr.DonateCDFinish(temp.value);
    }
    /// <summary>
    /// Passes the attribute map entries on exactly as decoded.
    /// </summary>
    public void S2CAllianceCVPAttrs(MessageStruct message) {
        PBIntMap temp = DeSerializeProtocol<PBIntMap>(message);
        Game.AlliancesMgr.AllianceCVPAttrsUpdate(temp.entry);
    }


    public void S2CMinMiracleMarkInit(MessageStruct message)
    {
        S2CAllianceMinWonderState tempMsg = DeSerializeProtocol<S2CAllianceMinWonderState>(message);
        Game.AlliancesMgr.MarkMinMiraclState(tempMsg);
    }
    /// <summary>
    /// Select and attack each pass a single int to their own manager method, while the init handler
    /// above passes the full state message.
    /// </summary>
    public void S2CMinMiracleMarkSelect(MessageStruct message)
    {
        PBInt tempMsg = DeSerializeProtocol<PBInt>(message);
        Game.AlliancesMgr.MarkMinMiraclStateSelect(tempMsg.value);
    }
    public void S2CMinMiracleMarkAttack(MessageStruct message)
    {
        PBInt tempMsg = DeSerializeProtocol<PBInt>(message);
        Game.AlliancesMgr.MarkMinMiraclStateAttack(tempMsg.value);
    }

    #region Army Dock
    /// <summary>
    /// Sends the type of all success.
    /// </summary>
    /// <param name="message">Message.</param>
    public void S2CEmbassySendAllReinforces(MessageStruct message)
    {
        Game.S2CEmbassySendAllSuccess();
    }
    /// <summary>
    /// Sends the type of one success.
    /// </summary>
    /// <param name="message">Message.</param>
    public void S2CEmbassySendOneReinforces(MessageStruct message)
    {
        // Game is notified before the dock manager sends the same id home.
        PBInt temp = DeSerializeProtocol<PBInt>(message);
        Game.S2CEmbassySendOneSuccess(temp.value);
        Game.DockMgr.SendOneHome(temp.value);
    }
    /// <summary>
    /// Embassies the reinforces success.
    /// </summary>
    /// <param name="message">Message.</param>
    public void S2CEmbassyPlayerReinforces(MessageStruct message)
    {
        // The dock manager records the marches before Game is notified, and the loading indicator
        // is closed last. The variant below does the same but skips the dock manager.
        S2CMarches temp = DeSerializeProtocol<S2CMarches>(message);
        Game.DockMgr.EmbassyReinforcesSuccess(temp.marches);
        Game.S2CEmbassyReinforcesSuccess(temp.marches);
		LittleLoading.Close();
    }

    public void S2CEmbassyPlayerReinforces2(MessageStruct message)
    {
        S2CMarches temp = DeSerializeProtocol<S2CMarches>(message);
        Game.S2CEmbassyReinforcesSuccess(temp.marches);
        LittleLoading.Close();
    }
    #endregion

    /// <summary>
    /// 海盗挑战次数刷新
    /// </summary>
    public void ChangePirateAttackEnergy(MessageStruct message) {
        S2CPhysicqueInfo temp = DeSerializeProtocol<S2CPhysicqueInfo>(message);
        Game.PirateMgr.InitAttackPirateEnergy(temp);
    }

    public void S2CRefreshTowerEnergy(MessageStruct message)
    {
        S2CRefreshPveTower temp = DeSerializeProtocol<S2CRefreshPveTower>(message);
        Game.ArmTowerMgr.RefreshTowerEnergy(temp);
    }

    public void S2CAllianceApplySuccess(MessageStruct message)
    {
        PBLong temp = DeSerializeProtocol<PBLong>(message);
        Game.S2CAllianceApplySuccess(temp.value);
    }

    /// <summary>
    /// The list is stored on the alliance manager before the parameterless notification runs, so
    /// the new list is already in place when it does. The sent-invites handler below follows the
    /// same order.
    /// </summary>
    public void S2CAllianceApplyListResp(MessageStruct message)
    {
        S2CPlayerInfoList temp = DeSerializeProtocol<S2CPlayerInfoList>(message);
        Game.AlliancesMgr.ApplicantsInvites = temp.players;
        Game.S2CAllianceApplyListResp();
    }
    public void S2CAllianceSentInvitedResp(MessageStruct message)
    {
        S2CPlayerInfoList temp = DeSerializeProtocol<S2CPlayerInfoList>(message);
        Game.AlliancesMgr.SentInvites = temp.players;
        Game.S2CAllianceSentListResp();
    }

    /// <summary>
    /// Game always receives the operation first. An ApplyJoin with extend "0" and extend1 "1" also
    /// shows message 48 with the name, and an ApplyThreeSucess with extend "1" shows message 42.
    /// The extend fields are compared as exact strings, so "01" or " 1" would not match.
    /// </summary>
    public void S2CAllianceOptResp(MessageStruct message)
    {
        S2CAllianceOperate temp = DeSerializeProtocol<S2CAllianceOperate>(message);
        Game.S2CAllianceOptResp(temp);
        if (temp.opt_type == (int)ENetAllianceOpt.ApplyJoin)
        {
            if (temp.extend == "0" && temp.extend1 == "1")
            {
                Singleton<MessageTotalMgr>.Instance.PushMessage(48, false, temp.name);
            }
        }
        else if (temp.opt_type == (int)ENetAllianceOpt.ApplyThreeSucess && temp.extend == "1")
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(42, false, temp.name);
        }
    }
    public void S2CReinforceMax(MessageStruct message)
    {
        S2CPlayerMaxReinforces temp = DeSerializeProtocol<S2CPlayerMaxReinforces>(message);
        Game.S2CAllianceReinforceMax(temp);
    }
    /// <summary>
    /// After the rank changes are applied, the applicant count is reset to zero through the same
    /// update the notice-count handler uses with a server value.
    /// </summary>
    public void S2CChangeRank(MessageStruct message)
    {
        S2CAllianceRankChangeList temp = DeSerializeProtocol<S2CAllianceRankChangeList>(message);
        Game.AlliancesMgr.AllianceChangeRank(temp.rank_change_list);
        Game.AlliancesMgr.ApplianceCountUpdate(0);
    }
    public void S2CApplyResp(MessageStruct message)
    {
        PBPlayerInfo temp = DeSerializeProtocol<PBPlayerInfo>(message);
        Game.AlliancesMgr.AllianceApplyResp(temp);
    }
    
    public void S2CAllianceCommentAddResp(MessageStruct message)
    {
        PBAllianceComment temp = DeSerializeProtocol<PBAllianceComment>(message);
        Game.S2CACommentAddResp(temp);

    }
    public void S2CAllianceCommentListResp(MessageStruct message)
    {
        S2CAllianceCommentList temp = DeSerializeProtocol<S2CAllianceCommentList>(message);
        Game.S2CAllianceCommentResp(temp.comments);

    }
    /// <summary>
    /// The description is stored before message 73 confirms the change.
    /// </summary>
    public void S2CAllianceChangeDesc(MessageStruct message)
    {
        PBString temp = DeSerializeProtocol<PBString>(message);
        Game.AlliancesMgr.AllianceChangeDesc(temp.value);
        Singleton<MessageTotalMgr>.Instance.PushMessage(73, false); 
    }
    public void S2CAlliancePostCommentSuccess(MessageStruct message)
    {
        PBAllianceComment temp = DeSerializeProtocol<PBAllianceComment>(message);
        Game.S2CAlliancePostCommentSuccess(temp);
    }
    /// <summary>
    /// The same decoded player list feeds two consumers: the alliance invite search and the friend
    /// search.
    /// </summary>
    public void S2CGetPlayerInfo(MessageStruct message)
    {
        S2CPlayerInfoList temp = DeSerializeProtocol<S2CPlayerInfoList>(message);
        // Clears the previous collection in place before the field is pointed at the new list, so
        // any other holder of that old collection sees it emptied.
        if (Game.AlliancesMgr.SendInvites.Count>0)
        {
            Game.AlliancesMgr.SendInvites.Clear();
        }
        // After this assignment SendInvites and temp.players are the same list object, so the
        // friend search below receives a message whose list is shared with the alliance manager.
        Game.AlliancesMgr.SendInvites = temp.players;
        Game.S2CGetPlayerInfo();

        Game.FriendMgr.SearchFriend(temp);
    }
    /// <summary>
    /// The whole member list message goes to Game unchanged; the alliance manager's own member
    /// list, set by the member-list handler above, is left alone.
    /// </summary>
    public void S2COtherAllianceMemberInfo(MessageStruct message)
    {
        S2CAllianceMemberList temp = DeSerializeProtocol<S2CAllianceMemberList>(message);
        Game.S2COtherAllianceMemberInfo(temp);
    }
}

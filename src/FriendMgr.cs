/*
 * Keeps the friend screens' data in step with server messages: the friend list (which also holds a
 * row for the local player), two lists of pending S2CFriendApply entries, the block list, and
 * per-friend chat histories in FriendChatList. FriendInit fills every collection from one
 * snapshot, and the later handlers each apply one event to these collections; many of them then
 * call a Game hook so the UI can refresh. Unread counts live in Game.ChatMgr.Count, and their
 * total in Game.ChatMgr.ContactChatCount; the delete, block and chat handlers keep that total in
 * step. ScoutByPower re-sorts the friend list after rows are added or powers change.
 */
using System.Collections.Generic;
using net_pb;
using System;
using UnityEngine;

public class FriendMgr {

    public FriendMgr()
    {
    }

    #region 字段
    /// <summary>
    /// After FriendInit this list also contains the local player's row, so code walking it matches
    /// or skips that role id as the methods below do; it is re-sorted with ScoutByPower whenever a
    /// row is added or a power changes.
    /// </summary>
    List<S2CFriendInfo> _FriendList = new List<S2CFriendInfo>();
    List<S2CFriendApply> _YaoqingList = new List<S2CFriendApply>();
    List<S2CFriendApply> _BeiyaoqingList = new List<S2CFriendApply>();
    List<S2CFriendBlock> _BlockList = new List<S2CFriendBlock>();
    /// <summary>
    /// Chat history per friend role id; ChatUpdate appends only to ids already present here.
    /// </summary>
    public Dictionary<long, List<PBChatMessage>> FriendChatList = new Dictionary<long, List<PBChatMessage>>();
    /// <summary>
    /// The chat records from the last FriendInit snapshot; only FriendInit reads it.
    /// </summary>
    List<S2CFriendChat> friendchat = new List<S2CFriendChat>();
    #endregion

    #region 属性
    public List<S2CFriendInfo> FriendList
    {
        get { return _FriendList; }
        set { _FriendList = value; }
    }

    public List<S2CFriendApply> YaoqingList
    {
        get { return _YaoqingList; }
        set { _YaoqingList = value; }
    }

    public List<S2CFriendApply> BeiyaoqingList
    {
        get { return _BeiyaoqingList; }
        set { _BeiyaoqingList = value; }
    }

    public List<S2CFriendBlock> BlockList
    {
        get { return _BlockList; }
        set { _BlockList = value; }
    }
    #endregion

    public void FriendInit(S2CFriend info)
    {
        // The local player gets a row built from the client's own role data, so the player is
        // ranked among friends by power; vip_level is set to 0 and online to true.
        S2CFriendInfo friend = new S2CFriendInfo();
        friend.role_id = Singleton<Game>.Instance.ClientRoleInfo.role_id;
        friend.name = Singleton<Game>.Instance.ClientRoleInfo.city_name;
        friend.alliance_Tag = Game.AlliancesMgr.AllianceInfo.tag;
        friend.vip_level = 0;
        friend.power = (int)Singleton<Game>.Instance.GetTotalPower();
        friend.avatar = Singleton<Game>.Instance.ClientRoleInfo.avatar;
        friend.online = true;
        // Clearing before adding makes a repeated FriendInit replace the list rather than append
        // duplicate rows.
        _FriendList.Clear();
        _FriendList.Add(friend);
        _FriendList.AddRange(info.friendInfo);
        _FriendList.Sort(ScoutByPower);
        Game.C2CChangeOnlineNum();
        // receive fills _BeiyaoqingList and send fills _YaoqingList; the accept, reject and
        // apply-delete handlers below remove entries from the matching one.
        _BeiyaoqingList = info.receive;
        _YaoqingList = info.send;
        _BlockList = info.block;
        friendchat = info.chat;
        // Every friend except the local player starts with an empty history, replacing any held
        // one; ids held from before that are no longer friends keep their entries, since the
        // dictionary is not cleared.
        foreach (S2CFriendInfo friendin in _FriendList)
        {
            if (friendin.role_id != Singleton<Game>.Instance.ClientRoleInfo.role_id)
            {
                List<PBChatMessage> chat = new List<PBChatMessage>();
                if (FriendChatList.ContainsKey(friendin.role_id))
                {
                    FriendChatList[friendin.role_id] = chat;
                }
                else
                {
                    FriendChatList.Add(friendin.role_id,chat);
                }
            }
        }
        // Stored records then replace the empty lists, but only for ids in the friend list;
        // records for any other id are dropped.
        foreach (S2CFriendChat fchat in friendchat)
        {
            if (FriendChatList.ContainsKey(fchat.friend_id))
            {
                FriendChatList[fchat.friend_id] = fchat.record.message;
            }
        }
    }

    /// <summary>
    /// Only the local player's row is touched, and the loop stops at the first match.
    /// </summary>
    public void changAnllianceName ()
    {
        for (int i = 0; i < _FriendList.Count; i++)
        {
            if (_FriendList[i].role_id == Singleton<Game>.Instance.ClientRoleInfo.role_id)
            {
                _FriendList[i].alliance_Tag = Game.AlliancesMgr.AllianceInfo.tag;
                return;
            }
        }
    }


    /// <summary>
    /// Replaces or creates the history for each friend_id in the message, so unlike FriendInit it
    /// also adds ids that are not in the friend list.
    /// </summary>
    public void FriendMessage (S2CFriendChatLogin info)
    {
        foreach (S2CFriendChat chat in info.record)
        {
            if (FriendChatList.ContainsKey(chat.friend_id))
            {
                FriendChatList[chat.friend_id] = chat.record.message;
            }
            else
            {
                FriendChatList.Add(chat.friend_id,chat.record.message);
            }
        }
    }

    /// <summary>
    /// Sets the flag on every row with the id rather than stopping at the first, and calls
    /// Game.S2COnlineUpdate even when no row matches.
    /// </summary>
    public void FriendOnLine(PBLong info)
    {
        for (int i = 0; i < _FriendList.Count; i++)
        {
            if (_FriendList[i].role_id == info.value)
            {
                _FriendList[i].online = true;
            }
        }
        Game.S2COnlineUpdate(info.value);
    }
    /// <summary>
    /// Same as FriendOnLine with online set to false.
    /// </summary>
    public void FriendOffLine (PBLong info)
    {
        for (int i = 0; i < _FriendList.Count; i++)
        {
            if (_FriendList[i].role_id == info.value)
            {
                _FriendList[i].online = false;
            }
        }
        Game.S2COnlineUpdate(info.value);
    }
        /// <summary>
        /// 好友邀请协议初始化
        /// </summary>
    public void FriendInviteResp (S2CFriendApply info)
    {
        // Appended without a duplicate check, so a repeated response adds a second entry.
        _YaoqingList.Add(info);
        Game.S2CFriendYaoqingUpdate();
    }
    /// <summary>
    /// Appends to _BeiyaoqingList the same way, also without a duplicate check.
    /// </summary>
    public void S2CFriendInviteNotice (S2CFriendApply info)
    {
        _BeiyaoqingList.Add(info);
        Game.S2CFriendBeiyaoaoqingUpdate();
    }

    /// <summary>
    /// Accepting an incoming invite. An unread count or chat history already held for the role id
    /// is kept as it is.
    /// </summary>
    public void FriendAcceptResp(S2CFriendInfo info)
    {
        _FriendList.Add(info);
        _FriendList.Sort(ScoutByPower);
        if (!Game.ChatMgr.Count.ContainsKey(info.role_id))
            Game.ChatMgr.Count.Add(info.role_id, 0);
        List<PBChatMessage> chat = new List<PBChatMessage>();
        if (!FriendChatList.ContainsKey(info.role_id))
            FriendChatList.Add(info.role_id, chat);
        Game.S2CFriendUpdate(info);
        // Only the first entry whose invite_id matches is removed, and the refresh hook fires only
        // when one is found.
        for (int i = 0; i < _BeiyaoqingList.Count ; i++)
        {
            if (_BeiyaoqingList[i].invite_id == info.role_id)
            {
                _BeiyaoqingList.RemoveAt(i);
                Game.S2CFriendBeiyaoaoqingUpdate();
                return;
            }
        }
    }

    /// <summary>
    /// Same steps as FriendAcceptResp, except the matching entry is removed from _YaoqingList
    /// instead.
    /// </summary>
    public void FriendAcceptNotice(S2CFriendInfo info)
    {
        _FriendList.Add(info);
        _FriendList.Sort(ScoutByPower);
        if (!Game.ChatMgr.Count.ContainsKey(info.role_id))
            Game.ChatMgr.Count.Add(info.role_id, 0);
        List<PBChatMessage> chat = new List<PBChatMessage>();
        if (!FriendChatList.ContainsKey(info.role_id))
            FriendChatList.Add(info.role_id, chat);
        Game.S2CFriendUpdate(info);
        for (int i = 0; i < _YaoqingList.Count; i++)
        {
            if (_YaoqingList[i].invite_id == info.role_id)
            {
                _YaoqingList.RemoveAt(i);
                Game.S2CFriendYaoqingUpdate();
                return;
            }
        }
    }

    /// <summary>
    /// Removes the first _BeiyaoqingList entry whose invite_id equals info.value; with no match
    /// nothing changes and no hook fires.
    /// </summary>
    public void FriendRejectResp(PBLong info)
    {
        for (int i = 0; i < _BeiyaoqingList.Count; i++)
        {
            if (_BeiyaoqingList[i].invite_id == info.value)
            {
                _BeiyaoqingList.RemoveAt(i);
                Game.S2CFriendBeiyaoaoqingUpdate();
                return;
            }
        }
    }
        /// <summary>
        /// 好友拒绝邀请信息
        /// </summary>
        /// <param name="info"></param>
    public void FriendRejectNotice(PBLong info)
    {

        // Only the first match is removed; with no match the method returns without calling the
        // refresh hook.
        for (int i = 0; i < _YaoqingList.Count; i++)
        {
            if (_YaoqingList[i].invite_id == info.value)
            {
                _YaoqingList.RemoveAt(i);
                Game.S2CFriendYaoqingUpdate();
                return;
            }
        }
    }

    /// <summary>
    /// Also reached from FriendBlockResp and FriendBlockNotice.
    /// </summary>
    public void FriendDeleteResp(PBLong info)
    {
        // The unread count leaves ContactChatCount first and the new total goes to the UI, whether
        // or not the id is in the friend list.
        if (Game.ChatMgr.Count.ContainsKey(info.value))
        {
            Game.ChatMgr.ContactChatCount -= Game.ChatMgr.Count[info.value];
            Game.ChatMgr.Count.Remove(info.value);
            Game.C2CChangeMessageNum(Game.ChatMgr.ContactChatCount);
        }
        for (int i = 0; i < _FriendList.Count; ++i)
        {
            if (_FriendList[i].role_id == info.value)
            {
                // The row is removed only when FriendChatList also holds an entry for the id; a
                // row without one stays and Game.S2CFriendDelete is not called.
                if (FriendChatList.ContainsKey(info.value))
                {
                    FriendChatList.Remove(info.value);
                    _FriendList.RemoveAt(i);
                    if (Game.ChatMgr.Count.ContainsKey(info.value))
                    {
                        Game.ChatMgr.ContactChatCount -= Game.ChatMgr.Count[info.value];
                        Game.ChatMgr.Count.Remove(info.value);
                    }
                    Game.S2CFriendDelete(info.value);
                    return;
                }
            }
        }
    }
        /// <summary>
        /// 删除好友通知
        /// </summary>
    public void FriendDeleteNotice(PBLong info)
    {
        // Same steps as FriendDeleteResp: unread count first, then the row together with its chat
        // history.
        if (Game.ChatMgr.Count.ContainsKey(info.value))
        {
            Game.ChatMgr.ContactChatCount -= Game.ChatMgr.Count[info.value];
            Game.ChatMgr.Count.Remove(info.value);
            Game.C2CChangeMessageNum(Game.ChatMgr.ContactChatCount);
        }
        for (int i = 0; i < _FriendList.Count; ++i)
        {
            if (_FriendList[i].role_id == info.value)
            {
                if (FriendChatList.ContainsKey(info.value))
                {
                    FriendChatList.Remove(info.value);
                    _FriendList.RemoveAt(i);
                    if (Game.ChatMgr.Count.ContainsKey(info.value))
                    {
                        Game.ChatMgr.ContactChatCount -= Game.ChatMgr.Count[info.value];
                        Game.ChatMgr.Count.Remove(info.value);
                    }
                    Game.S2CFriendDelete(info.value);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Passes the search result straight to the UI hook; the manager stores none of it.
    /// </summary>
    public void SearchFriend(S2CPlayerInfoList info)
		{
        Game.S2CSearchFriend(info);
		}

    public void FriendBlockResp(S2CFriendBlock info)
    {
        // Removing the count here, before FriendDeleteResp runs, means that method's own check
        // finds no key, so the new total is pushed once.
        if (Game.ChatMgr.Count.ContainsKey(info.roleId))
        {
            Game.ChatMgr.ContactChatCount -= Game.ChatMgr.Count[info.roleId];
            Game.ChatMgr.Count.Remove(info.roleId);
            Game.C2CChangeMessageNum(Game.ChatMgr.ContactChatCount);
        }
        // The block entry is added before the removal calls, so it is listed even if the role was
        // never a friend.
        _BlockList.Add(info);
        Game.S2CFriendBlockAdd(info);
        // Reuses three handlers with a PBLong carrying the blocked role id, so the friend row and
        // any pending entry in either invite list go as well.
        PBLong inf = new PBLong();
        inf.value = info.roleId;
        FriendDeleteResp(inf);
        FriendRejectResp(inf);
        FriendRejectNotice(inf);
        string name = string.Empty;
        if (info.allianceTag != string.Empty)
        {
            name = "(" + info.allianceTag + ")" + info.name;
        }
        else
        {
            name = info.name;
        }
    }

    /// <summary>
    /// Same removals as FriendBlockResp, without adding to _BlockList.
    /// </summary>
    public void FriendBlockNotice(PBLong info)
    {
        if (Game.ChatMgr.Count.ContainsKey(info.value))
        {
            Game.ChatMgr.ContactChatCount -= Game.ChatMgr.Count[info.value];
            Game.ChatMgr.Count.Remove(info.value);
            Game.C2CChangeMessageNum(Game.ChatMgr.ContactChatCount);
        }
        FriendDeleteResp(info);
        FriendRejectResp(info);
        FriendRejectNotice(info);
    }
    /// <summary>
    /// Removes only the first block entry for the role; Game.S2CFriendBlockDelete fires only when
    /// one is found.
    /// </summary>
    public void FriendUnBlockResp(PBLong info)
    {
        for (int i = 0; i < _BlockList.Count; i++)
        {
            if (_BlockList[i].roleId == info.value)
            {
                _BlockList.RemoveAt(i);
                Game.S2CFriendBlockDelete(info.value);
                return;
            }
        }
    }

    /// <summary>
    /// Renames only the local player's row, stopping at the first match, and calls no UI hook.
    /// </summary>
    public void ChangeNameResp(string name)
    {
        for (int i = 0; i < _FriendList.Count; ++i)
        {
            if (_FriendList[i].role_id == Singleton<Game>.Instance.ClientRoleInfo.role_id)
            {
                _FriendList[i].name = name;
                return;
            }
        }
    }

    /// <summary>
    /// Every row with info.key is renamed; the hook receives the message even when no row matched.
    /// </summary>
    public void FriendChangeNameNotice(PBLongStringKeyValue info)
    {
        for (int i = 0; i < _FriendList.Count; ++i)
        {
            if (_FriendList[i].role_id == info.key)
            {
                _FriendList[i].name = info.value;
            }
        }
        Game.S2CFriendChangeNameNotice(info);
    }

    public void FriendChangePowerNotice(PBLongIntKeyValue info)
    {
        for (int i = 0; i < _FriendList.Count; ++i)
        {
            if (_FriendList[i].role_id == info.key)
            {
                _FriendList[i].power = info.value;
            }
            // Each pass also refreshes the local player's row from GetTotalPower, so any power
            // notice brings the player's own power up to date before the re-sort.
            if (_FriendList[i].role_id == Singleton<Game>.Instance.ClientRoleInfo.role_id)
            {
                _FriendList[i].power = (int)Singleton<Game>.Instance.GetTotalPower();
            }
        }
        _FriendList.Sort(ScoutByPower);
        Game.S2CFriendChangePowerNotice(info);
    }

    /// <summary>
    /// Comparer for List.Sort: higher power first. On equal power the local player is placed before
    /// the other entry. Any other pair with equal power returns 0.
    /// </summary>
    public static int ScoutByPower(S2CFriendInfo a, S2CFriendInfo b)
    {
        if (a.power < b.power)
        {
            return 1;
        }
        else if (a.power == b.power)
        {
            // The a.role_id != b.role_id test makes comparing the local row with itself return 0;
            // with both powers 500 and b local, 1 is returned so b sorts first.
            if (b.role_id == Singleton<Game>.Instance.ClientRoleInfo.role_id && a.role_id != b.role_id)
            {
                return 1;
            }
            else if (a.role_id == Singleton<Game>.Instance.ClientRoleInfo.role_id && a.role_id != b.role_id)
            {
                return -1;
            }
            else
            {
                // List.Sort is not stable, so friends with equal power may change places between
                // sorts.
                return 0;
            }
        }
        else
        {
            return -1;
        }
    }


    /// <summary>
    /// key 1 selects _BeiyaoqingList and any other key selects _YaoqingList; only the first entry
    /// whose invite_id equals info.value is removed.
    /// </summary>
    public void FriendApplyDeleteResp(PBLongKeyValue info)
    {
        if (info.key == 1L)
        {
            for (int i = 0; i < _BeiyaoqingList.Count; i++)
            {
                if (_BeiyaoqingList[i].invite_id == info.value)
                {
                    _BeiyaoqingList.RemoveAt(i);
                    Game.S2CFriendBeiyaoaoqingUpdate();
                    return;
                }
            }
        }
        else
        {
            for (int i = 0; i < _YaoqingList.Count; i++)
            {
                if (_YaoqingList[i].invite_id == info.value)
                {
                    _YaoqingList.RemoveAt(i);
                    Game.S2CFriendYaoqingUpdate();
                    return;
                }
            }
        }
    }

    public void ChatUpdate(PBChatMessage chatmessage)
    {
        if (chatmessage.type == 4)
        {
            // Filed under the sender role_id if that id has a history, else under chatToRole; with
            // neither held the message is not stored but still reaches Game.S2CChatUpdate.
            if (FriendChatList.ContainsKey(chatmessage.role_id))
            {
                // Trimming runs before the add and only above 50: a list at 51 drops its oldest to
                // 50 and grows back to 51.
                if (FriendChatList[chatmessage.role_id].Count > 50)
                {
                    FriendChatList[chatmessage.role_id].RemoveAt(0);
                }
                FriendChatList[chatmessage.role_id].Add(chatmessage);
            }
            else if (FriendChatList.ContainsKey(chatmessage.chatToRole))
            {
                if (FriendChatList[chatmessage.chatToRole].Count > 50)
                {
                    FriendChatList[chatmessage.chatToRole].RemoveAt(0);
                }
                FriendChatList[chatmessage.chatToRole].Add(chatmessage);
            }
            // The unread count rises only when the chat view is not open on type 4 with either
            // party's id, and only if the sender already has a count entry.
            if (!((Game.ChatMgr.type == 4) && (Game.ChatMgr.ID == chatmessage.role_id || Game.ChatMgr.ID == chatmessage.chatToRole)))
            {
                if (Game.ChatMgr.Count.ContainsKey(chatmessage.role_id))
                {
                    Game.ChatMgr.Count[chatmessage.role_id]++;
                    // The total is rebuilt as the sum of counts for ids in the friend list: with
                    // counts A 2 and B 3, a message from A gives A 3 and a total of 6.
                    Game.ChatMgr.ContactChatCount = 0;
                    foreach (S2CFriendInfo info in _FriendList)
                    {
                        if (Game.ChatMgr.Count.ContainsKey(info.role_id))
                        {
                            Game.ChatMgr.ContactChatCount += Game.ChatMgr.Count[info.role_id];
                        }
                    }
                    Game.C2CChangeMessageNum(Game.ChatMgr.ContactChatCount);
                }
            }
            Game.S2CChatUpdate(chatmessage);
        }
    }
}

using System.Collections.Generic;
using net_pb;

/// <summary>
/// The mailbox as the server reports it: the groups with their counts and the mails received of
/// each, the mail being read, the contacts, and the draft of the compose panel. Each server reply
/// is stored here first; then the screens are told through Game's raisers.
/// </summary>
public class MailMgr
{
    #region 字段

    Dictionary<MailGroupKey, MailGroupInfo> _MailGroupList = new Dictionary<MailGroupKey, MailGroupInfo>();

    /// <summary>
    /// Names mailed before; the compose panel offers them as recipients.
    /// </summary>
    public List<string> MailLinkMan = new List<string>();

    /// <summary>True when the mail was opened from the group list, false from a group's mail list.</summary>
    public bool IsOpenByGroupList;

    /// <summary>Row number (from 1) of the mail opened from a mail list.</summary>
    public int MailIndex;

    // 写邮件的草稿
    public string MailSendName = string.Empty;
    public string MailSendSub = string.Empty;
    public string MailSendDesc = string.Empty;

    /// <summary>The mail being read (the last one opened), whose reward a delivery answers.</summary>
    public S2CMaillInfo CurOpenMail;

    /// <summary>The last mail another player shared and this player opened.</summary>
    public S2CMaillInfo ShareMail;

    #endregion

    #region 属性

    public Dictionary<MailGroupKey, MailGroupInfo> MailGroupList
    {
        get { return _MailGroupList; }
    }

    public MailGroupKey GetGroupKey(int groupId, long argId)
    {
        return new MailGroupKey(groupId, argId);
    }

    public bool CheckGroupListContainKey(int groupId, long argId)
    {
        return _MailGroupList.ContainsKey(GetGroupKey(groupId, argId));
    }

    /// <summary>
    /// 1 once the group's mails were received, 0 while they must still be asked for.
    /// </summary>
    public int GetGroupIsOpenedByType(int groupId, long argId)
    {
        MailGroupInfo group = GetGroup(groupId, argId);
        if (group == null)
        {
            return 0;
        }
        return group.IsOpened;
    }

    /// <summary>
    /// Mails the server holds in the group (0 for an unknown group).
    /// </summary>
    public int GetGroupCountByType(int groupId, long argId)
    {
        MailGroupInfo group = GetGroup(groupId, argId);
        if (group == null)
        {
            return 0;
        }
        return group.Count;
    }

    public int GetGroupNotCountByType(int groupId, long argId)
    {
        MailGroupInfo group = GetGroup(groupId, argId);
        if (group == null)
        {
            return 0;
        }
        return group.NotCount;
    }

    MailGroupInfo GetGroup(int groupId, long argId)
    {
        MailGroupInfo group = null;
        _MailGroupList.TryGetValue(GetGroupKey(groupId, argId), out group);
        return group;
    }

    MailGroupInfo GetOrAddGroup(int groupId, long argId)
    {
        MailGroupInfo group = GetGroup(groupId, argId);
        if (group == null)
        {
            group = new MailGroupInfo(groupId, argId);
            _MailGroupList.Add(GetGroupKey(groupId, argId), group);
        }
        return group;
    }

    /// <summary>
    /// The group holding the mail and the mail's place in its list; null when no group has it.
    /// </summary>
    MailGroupInfo FindMail(long mailId, out int index)
    {
        foreach (MailGroupInfo group in _MailGroupList.Values)
        {
            List<S2CMaillInfo> mails = group.GroupMail.mails;
            for (int i = 0; i < mails.Count; i++)
            {
                if (mails[i].id == mailId)
                {
                    index = i;
                    return group;
                }
            }
        }
        index = -1;
        return null;
    }

    #endregion

    #region 邮件组

    /// <summary>
    /// The mailbox's groups: the list is replaced by the one received.
    /// </summary>
    public void S2CMailGroupListInit(S2CTypeMail info)
    {
        _MailGroupList.Clear();
        AddGroups(info);
        Game.MailInGroupCount();
    }

    /// <summary>
    /// More groups of the mailbox: added to the ones held.
    /// </summary>
    public void MailGroupLoadMore(S2CTypeMail info)
    {
        AddGroups(info);
        Game.MailInGroupCount();
    }

    void AddGroups(S2CTypeMail info)
    {
        foreach (PBMailGroupNum num in info.groups)
        {
            MailGroupInfo group = GetOrAddGroup(num.group, num.arg);
            group.Count = num.num;
            group.NotCount = num.noReadNum;
        }
        foreach (S2CMaillInfo mail in info.mails)
        {
            GetOrAddGroup(mail.group, mail.arg).LastMail = mail;
        }
    }

    /// <summary>
    /// The mail and unread counts of the groups listed.
    /// </summary>
    public void MailGroupCountInit(S2CMailNoReadNum info)
    {
        foreach (PBMailGroupNum num in info.groups)
        {
            MailGroupInfo group = GetOrAddGroup(num.group, num.arg);
            group.Count = num.num;
            group.NotCount = num.noReadNum;
        }
        Game.MailInGroupCount();
    }

    /// <summary>
    /// The unread counts sent on entering the game; a group's mail count is kept when the message
    /// leaves it at 0.
    /// </summary>
    public void MailGroupNotCountInit(S2CMailNoReadNum info)
    {
        foreach (PBMailGroupNum num in info.groups)
        {
            MailGroupInfo group = GetOrAddGroup(num.group, num.arg);
            group.NotCount = num.noReadNum;
            if (num.num > 0)
            {
                group.Count = num.num;
            }
        }
        Game.MailInGroupCount();
    }

    /// <summary>
    /// Whole groups deleted on the server.
    /// </summary>
    public void S2CMailGroupDeleteUpdate(C2SMailGroupsDelete info)
    {
        foreach (PBIntLongKeyValue key in info.groups)
        {
            RemoveGroup(key.key, key.value);
        }
        Game.MailInGroupCount();
    }

    public void RemoveGroup(int groupId, long argId)
    {
        _MailGroupList.Remove(GetGroupKey(groupId, argId));
    }

    #endregion

    #region 邮件列表

    /// <summary>
    /// The first mails of a group (answer to MailGroupOpen); they replace what the group held. An
    /// empty answer names no group and changes nothing.
    /// </summary>
    public void S2CMailList(S2CGroupMail info)
    {
        if (info.mails.Count == 0)
        {
            return;
        }
        MailGroupInfo group = GetOrAddGroup(info.mails[0].group, info.mails[0].arg);
        group.GroupMail = new S2CGroupMail();
        group.GroupMail.mails.AddRange(info.mails);
        group.IsOpened = 1;
        if (group.Count < info.mails.Count)
        {
            group.Count = info.mails.Count;
        }
    }

    /// <summary>
    /// The next mails of a group: added after the ones held, each mail once.
    /// </summary>
    public void S2CMailListLoadMore(S2CGroupMail info)
    {
        foreach (S2CMaillInfo mail in info.mails)
        {
            MailGroupInfo group = GetOrAddGroup(mail.group, mail.arg);
            int index;
            if (FindMail(mail.id, out index) == null)
            {
                group.GroupMail.mails.Add(mail);
            }
            if (group.Count < group.GroupMail.mails.Count)
            {
                group.Count = group.GroupMail.mails.Count;
            }
        }
        Game.S2CMailListLoadMore(info);
    }

    /// <summary>
    /// A mail arrived: it goes first in its group, which counts it (and counts it unread when it
    /// is).
    /// </summary>
    public void MailGroupNew(S2CMaillInfo mail)
    {
        AddNewMail(mail);
        Game.S2CMailNew(mail);
        Game.MailInGroupCount();
    }

    /// <summary>
    /// The mail this player sent (answer to the compose panel): kept in its group like a new one.
    /// </summary>
    public void S2CNewMailList(S2CMaillInfo mail)
    {
        AddNewMail(mail);
        Game.S2CMailSend(mail);
        Game.MailInGroupCount();
    }

    void AddNewMail(S2CMaillInfo mail)
    {
        MailGroupInfo group = GetOrAddGroup(mail.group, mail.arg);
        int index;
        if (FindMail(mail.id, out index) != null)
        {
            return;
        }
        group.GroupMail.mails.Insert(0, mail);
        group.LastMail = mail;
        group.Count++;
        if (mail.state == 0)
        {
            group.NotCount++;
        }
    }

    #endregion

    #region 读邮件

    /// <summary>
    /// A mail was opened: the held copy is replaced by the full one received, and an unread mail
    /// now read leaves the group's unread count.
    /// </summary>
    public void S2CMailOpenStateUpdate(S2CMaillInfo mail)
    {
        int index;
        MailGroupInfo group = FindMail(mail.id, out index);
        if (group != null)
        {
            if (group.GroupMail.mails[index].state == 0 && mail.state != 0 && group.NotCount > 0)
            {
                group.NotCount--;
            }
            group.GroupMail.mails[index] = mail;
        }
        Game.S2CMailOpen(mail);
        Game.MailInGroupCount();
    }

    /// <summary>
    /// The mail list shows an opened mail: it becomes the mail being read.
    /// </summary>
    public void ClickOpenMail(S2CMaillInfo mail)
    {
        CurOpenMail = mail;
    }

    public void OpenShareMail(S2CMaillInfo mail)
    {
        ShareMail = mail;
        ClickOpenMail(mail);
    }

    /// <summary>
    /// Mails opened together (MailAllOpen): each unread one becomes read. The groups they are in
    /// are reported to the screens.
    /// </summary>
    public void MailSelectOpenAll(List<long> ids)
    {
        List<MailGroupInfo> changed = new List<MailGroupInfo>();
        foreach (long id in ids)
        {
            int index;
            MailGroupInfo group = FindMail(id, out index);
            if (group == null)
            {
                continue;
            }
            SetRead(group, group.GroupMail.mails[index]);
            if (!changed.Contains(group))
            {
                changed.Add(group);
            }
        }
        foreach (MailGroupInfo group in changed)
        {
            Game.S2CMailSelectOpen(group.GroupId, group.ArgId);
        }
        Game.MailInGroupCount();
    }

    void SetRead(MailGroupInfo group, S2CMaillInfo mail)
    {
        if (mail.state == 0)
        {
            mail.state = 1;
            if (group.NotCount > 0)
            {
                group.NotCount--;
            }
        }
    }

    #endregion

    #region 领取奖励

    /// <summary>
    /// The rewards of several mails were delivered (MailAllGetReward): those mails are read and
    /// hold no reward any more.
    /// </summary>
    public void MailSelectGetAll(S2CRewardMailInfos info)
    {
        foreach (long id in info.id)
        {
            int index;
            MailGroupInfo group = FindMail(id, out index);
            if (group == null)
            {
                continue;
            }
            S2CMaillInfo mail = group.GroupMail.mails[index];
            SetRead(group, mail);
            mail.have_reward = false;
        }
        Game.S2CGetRewardAll(info.rewards);
        Game.MailGetReward();
        Game.MailInGroupCount();
    }

    /// <summary>
    /// The reward of the mail being read was delivered.
    /// </summary>
    public void DeliverRewardSuccess()
    {
        if (CurOpenMail == null)
        {
            return;
        }
        CurOpenMail.have_reward = false;
        int index;
        MailGroupInfo group = FindMail(CurOpenMail.id, out index);
        if (group != null)
        {
            S2CMaillInfo mail = group.GroupMail.mails[index];
            SetRead(group, mail);
            mail.have_reward = false;
        }
    }

    #endregion

    #region 删除

    /// <summary>
    /// Mails deleted on the server: each leaves its group and the group's counts.
    /// </summary>
    public void MailDeleteUpdate(PBLongs info)
    {
        foreach (long id in info.ids)
        {
            int index;
            MailGroupInfo group = FindMail(id, out index);
            if (group == null)
            {
                continue;
            }
            if (group.GroupMail.mails[index].state == 0 && group.NotCount > 0)
            {
                group.NotCount--;
            }
            group.GroupMail.mails.RemoveAt(index);
            if (group.Count > 0)
            {
                group.Count--;
            }
            if (CurOpenMail != null && CurOpenMail.id == id)
            {
                CurOpenMail = null;
            }
        }
        Game.S2CMailDeleteOnce(info);
        Game.MailInGroupCount();
    }

    #endregion
}

using UnityEngine;

/// <summary>
/// The mailbox's group screen (Prefabs/Mail/MailGroupUI), below the mail list of one group
/// (MailUI). The mail list asks it to drop a group that its deletes emptied.
/// </summary>
public class MailGroupUI : ComponentBase
{
    private static MailGroupUI _instance;

    public static MailGroupUI Instance
    {
        get { return _instance; }
    }

    /// <summary>
    /// The group whose mails the player is deleting, -1 for none.
    /// </summary>
    private int _deleteGroupId = -1;
    private long _deleteArgId;

    void Awake()
    {
        _instance = this;
        Singleton<Game>.Instance.MailInGroupCountEvent += GroupCountUpdate;
    }

    void OnDestroy()
    {
        Singleton<Game>.Instance.MailInGroupCountEvent -= GroupCountUpdate;
        if (_instance == this)
        {
            _instance = null;
        }
    }

    /// <summary>
    /// Drops the group from the mailbox.
    /// </summary>
    public void DeleteMailInfo(int groupId, long argId)
    {
        Game.MailMgr.RemoveGroup(groupId, argId);
        if (_deleteGroupId == groupId && _deleteArgId == argId)
        {
            _deleteGroupId = -1;
        }
    }

    /// <summary>
    /// The mail list is deleting mails of this group: once the counts come back, an emptied group
    /// is dropped.
    /// </summary>
    public void DeleteClickAfter(int groupId, long argId)
    {
        _deleteGroupId = groupId;
        _deleteArgId = argId;
    }

    private void GroupCountUpdate()
    {
        if (_deleteGroupId == -1)
        {
            return;
        }
        if (Game.MailMgr.CheckGroupListContainKey(_deleteGroupId, _deleteArgId)
            && Game.MailMgr.GetGroupCountByType(_deleteGroupId, _deleteArgId) <= 0)
        {
            DeleteMailInfo(_deleteGroupId, _deleteArgId);
        }
    }
}

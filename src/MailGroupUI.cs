using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The mailbox's group screen (Prefabs/Mail/MailGroupUI): one row a group of MailMgr, with its
/// unread count; a tap on a row opens the mail list of that group (MailUI) above it. The mail list
/// asks it to drop a group that its deletes emptied.
/// </summary>
public class MailGroupUI : ComponentBase
{
    private static MailGroupUI _instance;

    public static MailGroupUI Instance
    {
        get { return _instance; }
    }

    public UIGrid GroupGrid;

    private GameObject _groupListPrefab;

    private List<MailGroupList> _groupLists = new List<MailGroupList>();

    /// <summary>
    /// The group whose mails the player is deleting, -1 for none.
    /// </summary>
    private int _deleteGroupId = -1;
    private long _deleteArgId;

    void Awake()
    {
        _instance = this;
        Singleton<Game>.Instance.MailInGroupCountEvent += GroupCountUpdate;
        _groupListPrefab = (GameObject)GameAssetCache.LoadPrefab(GameAssetCache.MailGroupListStr);
    }

    void OnEnable()
    {
        InitGroupList();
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

    /// <summary>
    /// The write button: the compose panel, for a new mail.
    /// </summary>
    public void ClickWriteMail()
    {
        MailSend send = (MailSend)WorldUIMain.Instance.OpenCommonUIPanelBase(GameAssetCache.MailSendStr);
        send.InitMailSend(MailSendType.Write);
    }

    /// <summary>
    /// The close button: the mailbox closes.
    /// </summary>
    public void ClickClose()
    {
        WorldUIMain.Instance.CloseLastUIPanel();
    }

    private void GroupCountUpdate()
    {
        if (_deleteGroupId != -1 && Game.MailMgr.CheckGroupListContainKey(_deleteGroupId, _deleteArgId)
            && Game.MailMgr.GetGroupCountByType(_deleteGroupId, _deleteArgId) <= 0)
        {
            DeleteMailInfo(_deleteGroupId, _deleteArgId);
        }
        InitGroupList();
    }

    /// <summary>
    /// One row a group held, rows reused; the rows left over are hidden.
    /// </summary>
    private void InitGroupList()
    {
        int index = 0;
        foreach (MailGroupInfo group in Game.MailMgr.MailGroupList.Values)
        {
            if (index == _groupLists.Count)
            {
                _groupLists.Add(NGUITools.AddChild(GroupGrid.gameObject, _groupListPrefab).GetComponent<MailGroupList>());
            }
            _groupLists[index].gameObject.SetActive(true);
            _groupLists[index].InitMailGroupList(group);
            index++;
        }
        for (; index < _groupLists.Count; index++)
        {
            _groupLists[index].gameObject.SetActive(false);
        }
        GroupGrid.Reposition();
    }
}

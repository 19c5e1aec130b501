using UnityEngine;

/// <summary>
/// One row of the mailbox's group screen (Prefabs/Mail/MailGroupList): the group's name and its
/// unread count; a tap opens the group's mail list.
/// </summary>
public class MailGroupList : MonoBehaviour
{
    public UILabel GroupNameLab;

    public UILabel NotCountLab;

    private int _groupId;

    private long _argId;

    public void InitMailGroupList(MailGroupInfo group)
    {
        _groupId = group.GroupId;
        _argId = group.ArgId;
        GroupNameLab.text = ExlField_Mail.GetMailGroupName(group.GroupId);
        NotCountLab.text = group.NotCount.ToString();
    }

    /// <summary>
    /// The mails of a group are asked and deleted as the group's type.
    /// </summary>
    void OnClick()
    {
        MailUI mail = (MailUI)WorldUIMain.Instance.OpenCommonUIPanelBase(GameAssetCache.MailUIStr);
        mail.Init(_groupId, _groupId, _argId);
    }
}

using net_pb;

/// <summary>
/// What the client knows of one mail group: the mails the server holds in it and how many are
/// unread, its newest mail, and the mails received so far (GroupMail, newest first as sent).
/// </summary>
public class MailGroupInfo
{
    public int GroupId;
    public long ArgId;

    /// <summary>Mails the server holds in the group; more than GroupMail while not all are loaded.</summary>
    public int Count;

    /// <summary>Unread mails in the group.</summary>
    public int NotCount;

    /// <summary>1 once the group's mails were received (MailGroupOpen answered), else 0.</summary>
    public int IsOpened;

    public S2CMaillInfo LastMail;

    public S2CGroupMail GroupMail = new S2CGroupMail();

    public MailGroupInfo(int groupId, long argId)
    {
        GroupId = groupId;
        ArgId = argId;
    }
}

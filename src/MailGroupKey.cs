/// <summary>
/// The key of a mail group: its group id and its search arg (the id that splits one group into
/// several, such as a sender). Two keys with the same pair are equal.
/// </summary>
public class MailGroupKey
{
    public int GroupId;
    public long ArgId;

    public MailGroupKey(int groupId, long argId)
    {
        GroupId = groupId;
        ArgId = argId;
    }

    public override bool Equals(object obj)
    {
        MailGroupKey other = obj as MailGroupKey;
        if (other == null)
        {
            return false;
        }
        return GroupId == other.GroupId && ArgId == other.ArgId;
    }

    public override int GetHashCode()
    {
        return GroupId.GetHashCode() ^ (ArgId.GetHashCode() * 397);
    }
}

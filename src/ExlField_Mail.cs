public class ExlField_Mail
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.Mail is null they all stay
    /// 0.
    /// </summary>
    public static readonly int Group;
    public static readonly int GroupName;
    public static readonly int Icon;
    public static readonly int Title;
    public static readonly int TypeName;

    static ExlField_Mail()
    {
        ExlData exlData = ExlDataMgr.Mail;
        if(exlData != null)
        {
            exlData.GetFieldByName("Group", out Group);
            exlData.GetFieldByName("GroupName", out GroupName);
            exlData.GetFieldByName("Icon", out Icon);
            exlData.GetFieldByName("Title", out Title);
            exlData.GetFieldByName("TypeName", out TypeName);
        }
    }

    /// <summary>
    /// The translated group name of the first mail type in this group.
    /// </summary>
    public static string GetMailGroupName(int groupId)
    {
        ExlData data = ExlDataMgr.Mail;
        for (int i = 0; i < data.GetRowCount(); i++)
        {
            ExlRow row = data.GetRowByIndex(i);
            if ((int)row.GetRowField(Group) == groupId)
                return ExlDataMgr.GetTranslation(row.GetRowField(GroupName).ToString());
        }
        return string.Empty;
    }

    public static string GetMailIcon(long type)
    {
        ExlRow row = ExlDataMgr.Mail.GetRowById((int)type);
        if (row == null)
            return string.Empty;
        return row.GetRowField(Icon).ToString();
    }

    /// <summary>
    /// The translated title format of a mail type.
    /// </summary>
    public static string GetMailTitle(long type)
    {
        ExlRow row = ExlDataMgr.Mail.GetRowById((int)type);
        if (row == null)
            return string.Empty;
        return ExlDataMgr.GetTranslation(row.GetRowField(Title).ToString());
    }

    public static string GetMailTypeName(long type)
    {
        ExlRow row = ExlDataMgr.Mail.GetRowById((int)type);
        if (row == null)
            return string.Empty;
        return ExlDataMgr.GetTranslation(row.GetRowField(TypeName).ToString());
    }
}

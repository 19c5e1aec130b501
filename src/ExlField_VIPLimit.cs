public class ExlField_VIPLimit
{
    /// <summary>
    /// A VIP level's limit of one kind: rows are keyed by VIP level, with one column per VIPEnum
    /// name. 0 when the level or the column is missing.
    /// </summary>
    public static int GetVIPLimit(long vipLevel, VIPEnum type)
    {
        ExlData data = ExlDataMgr.VIPLimit;
        ExlRow row = data.GetRowById((int)vipLevel);
        int field;
        if (row == null || !data.GetFieldByName(type.ToString(), out field))
            return 0;
        return (int)row.GetRowField(field);
    }
}

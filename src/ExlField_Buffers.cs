/// <summary>
/// Looks up a Buffers row by id for its icon, lock text and name, returning an empty string when
/// there is no row. The icon is returned as the raw cell text. LockInfo and Name are keys that go
/// through ExlDataMgr.GetTranslation. The column indexes these getters use are resolved once, in
/// the static constructor, before any getter first runs.
/// </summary>
public class ExlField_Buffers
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.Buffers is null they all
    /// stay 0.
    /// </summary>
    public static readonly int Icon;
    public static readonly int LockInfo;
    public static readonly int Name;

    static ExlField_Buffers()
    {
        ExlData exlData = ExlDataMgr.Buffers;
        if(exlData != null)
        {
            exlData.GetFieldByName("Icon", out Icon);
            exlData.GetFieldByName("LockInfo", out LockInfo);
            exlData.GetFieldByName("Name", out Name);
        }
    }

    public static string GetBuffIcon(int id)
    {
        ExlRow row = ExlDataMgr.Buffers.GetRowById(id);
        if (row == null)
            return string.Empty;
        return row.GetRowField(Icon).ToString();
    }

    public static string GetBuffLockInfo(int id)
    {
        ExlRow row = ExlDataMgr.Buffers.GetRowById(id);
        if (row == null)
            return string.Empty;
        return ExlDataMgr.GetTranslation(row.GetRowField(LockInfo).ToString());
    }

    public static string GetBuffName(int id)
    {
        ExlRow row = ExlDataMgr.Buffers.GetRowById(id);
        if (row == null)
            return string.Empty;
        return ExlDataMgr.GetTranslation(row.GetRowField(Name).ToString());
    }
}

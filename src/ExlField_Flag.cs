public class ExlField_Flag
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.Flag is null they all stay
    /// 0.
    /// </summary>
    public static readonly int ABB;
    public static readonly int Name;
    public static readonly int Res;

    static ExlField_Flag()
    {
        ExlData exlData = ExlDataMgr.Flag;
        if(exlData != null)
        {
            exlData.GetFieldByName("ABB", out ABB);
            exlData.GetFieldByName("Name", out Name);
            exlData.GetFieldByName("Res", out Res);
        }
    }

    /// <summary>
    /// The row whose ABB is this country code, or null.
    /// </summary>
    static ExlRow GetFlagRow(string code)
    {
        ExlData data = ExlDataMgr.Flag;
        for (int i = 0; i < data.GetRowCount(); i++)
        {
            ExlRow row = data.GetRowByIndex(i);
            if (row.GetRowField(ABB).ToString() == code)
                return row;
        }
        return null;
    }

    public static string GetName(string code)
    {
        ExlRow row = GetFlagRow(code);
        if (row == null)
            return string.Empty;
        return ExlDataMgr.GetTranslation(row.GetRowField(Name).ToString());
    }

    public static string GetRes(string code)
    {
        ExlRow row = GetFlagRow(code);
        if (row == null)
            return string.Empty;
        return row.GetRowField(Res).ToString();
    }
}

public class ExlField_AllianceBuff
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.AllianceBuff is null
    /// they all stay 0.
    /// </summary>
    public static readonly int BuffName;
    public static readonly int BuffDes;
    public static readonly int Icon;
    public static readonly int NeedLevel;

    static ExlField_AllianceBuff()
    {
        ExlData exlData = ExlDataMgr.AllianceBuff;
        if(exlData != null)
        {
            exlData.GetFieldByName("BuffName", out BuffName);
            exlData.GetFieldByName("BuffDes", out BuffDes);
            exlData.GetFieldByName("Icon", out Icon);
            exlData.GetFieldByName("NeedLevel", out NeedLevel);
        }
    }
}

public class ExlField_More
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.More is null they all stay
    /// 0.
    /// </summary>
    public static readonly int Icon;
    public static readonly int ID;
    public static readonly int Name;
    public static readonly int ShowType;
    public static readonly int Sort;

    static ExlField_More()
    {
        ExlData exlData = ExlDataMgr.More;
        if(exlData != null)
        {
            exlData.GetFieldByName("Icon", out Icon);
            exlData.GetFieldByName("ID", out ID);
            exlData.GetFieldByName("Name", out Name);
            exlData.GetFieldByName("ShowType", out ShowType);
            exlData.GetFieldByName("Sort", out Sort);
        }
    }
}

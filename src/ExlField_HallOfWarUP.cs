public class ExlField_HallOfWarUP
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.HallofWarUP is null they
    /// all stay 0.
    /// </summary>
    public static readonly int Extra;
    public static readonly int ID;
    public static readonly int RallyCapacity;

    static ExlField_HallOfWarUP()
    {
        ExlData exlData = ExlDataMgr.HallofWarUP;
        if(exlData != null)
        {
            exlData.GetFieldByName("Extra", out Extra);
            exlData.GetFieldByName("ID", out ID);
            exlData.GetFieldByName("RallyCapacity", out RallyCapacity);
        }
    }
}

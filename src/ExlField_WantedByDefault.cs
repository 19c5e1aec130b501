public class ExlField_WantedByDefault
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.WantedByDefault is null
    /// they all stay 0.
    /// </summary>
    public static readonly int PirateID;

    static ExlField_WantedByDefault()
    {
        ExlData exlData = ExlDataMgr.WantedByDefault;
        if(exlData != null)
        {
            exlData.GetFieldByName("PirateID", out PirateID);
        }
    }

    public static int GetPirateID(int id)
    {
        ExlRow row = ExlDataMgr.WantedByDefault.GetRowById(id);
        if (row == null)
            return 0;
        return (int)row.GetRowField(PirateID);
    }
}

public class ExlField_WantedPirate
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.WantedPirate is null they
    /// all stay 0.
    /// </summary>
    public static readonly int PirateID;

    static ExlField_WantedPirate()
    {
        ExlData exlData = ExlDataMgr.WantedPirate;
        if(exlData != null)
        {
            exlData.GetFieldByName("PirateID", out PirateID);
        }
    }

    /// <summary>
    /// The pirate of the lowest wanted level, read from the row of that level.
    /// </summary>
    public static int GetPirateMiniLv(int level)
    {
        ExlRow row = ExlDataMgr.WantedPirate.GetRowById(level);
        if (row == null)
            return 0;
        return (int)row.GetRowField(PirateID);
    }
}

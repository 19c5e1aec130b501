public class ExlField_Stats
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.Stats is null they all
    /// stay 0.
    /// </summary>
    public static readonly int StatsID;

    static ExlField_Stats()
    {
        ExlData exlData = ExlDataMgr.Stats;
        if(exlData != null)
        {
            exlData.GetFieldByName("StatsID", out StatsID);
        }
    }
}

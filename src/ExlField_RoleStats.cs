public class ExlField_RoleStats
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.RoleStats is null they all
    /// stay 0.
    /// </summary>
    public static readonly int ID;
    public static readonly int If_Rank;
    public static readonly int If_Show_1;
    public static readonly int StatsID;
    public static readonly int StatsName;

    static ExlField_RoleStats()
    {
        ExlData exlData = ExlDataMgr.RoleStats;
        if(exlData != null)
        {
            exlData.GetFieldByName("ID", out ID);
            exlData.GetFieldByName("If_Rank", out If_Rank);
            exlData.GetFieldByName("If_Show_1", out If_Show_1);
            exlData.GetFieldByName("StatsID", out StatsID);
            exlData.GetFieldByName("StatsName", out StatsName);
        }
    }
}

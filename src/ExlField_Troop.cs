public class ExlField_Troop
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.Troop is null they all
    /// stay 0.
    /// </summary>
    public static readonly int TroopID;
    public static readonly int TroopName;
    public static readonly int TroopRank;

    static ExlField_Troop()
    {
        ExlData exlData = ExlDataMgr.Troop;
        if(exlData != null)
        {
            exlData.GetFieldByName("TroopID", out TroopID);
            exlData.GetFieldByName("TroopName", out TroopName);
            exlData.GetFieldByName("TroopRank", out TroopRank);
        }
    }
}

public class ExlField_UpgradeCommon
{
    /// <summary>
    /// Cost columns shared by every building upgrade table, resolved once in the static constructor
    /// on the stronghold's table (StrongholdUP); if it is null they all stay 0.
    /// </summary>
    public static readonly int NeedStone;
    public static readonly int NeedWood;

    static ExlField_UpgradeCommon()
    {
        ExlData exlData = ExlDataMgr.StrongholdUP;
        if(exlData != null)
        {
            exlData.GetFieldByName("NeedStone", out NeedStone);
            exlData.GetFieldByName("NeedWood", out NeedWood);
        }
    }
}

public class ExlField_UpgradeCommon
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.StrongholdUP is null they
    /// all stay 0.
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

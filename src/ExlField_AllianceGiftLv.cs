public class ExlField_AllianceGiftLv
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.AllianceGiftLv is null
    /// they all stay 0.
    /// </summary>
    public static readonly int TowerRange;
    public static readonly int TowerRepair;

    static ExlField_AllianceGiftLv()
    {
        ExlData exlData = ExlDataMgr.AllianceGiftLv;
        if(exlData != null)
        {
            exlData.GetFieldByName("TowerRange", out TowerRange);
            exlData.GetFieldByName("TowerRepair", out TowerRepair);
        }
    }

    /// <summary>
    /// Alliance tower range at a gift level (rows are keyed by level); 0 when the level has no row.
    /// </summary>
    public static int GetAllianceTowerRange(long giftLevel)
    {
        ExlRow row = ExlDataMgr.AllianceGiftLv.GetRowById((int)giftLevel);
        if (row == null)
            return 0;
        return (int)row.GetRowField(TowerRange);
    }

    public static int GetAllianceTowerRepair(long giftLevel)
    {
        ExlRow row = ExlDataMgr.AllianceGiftLv.GetRowById((int)giftLevel);
        if (row == null)
            return 0;
        return (int)row.GetRowField(TowerRepair);
    }
}

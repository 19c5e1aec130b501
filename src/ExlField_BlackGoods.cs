/// <summary>
/// Holds the BlackGoods column indexes, looked up by name when the class is first touched. Callers
/// pass them to GetRowField to read cost, item, quality and visibility cells. They are readonly and
/// set only in the static constructor, so a table loaded later is never picked up.
/// </summary>
public class ExlField_BlackGoods
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.BlackGoods is null they
    /// all stay 0.
    /// </summary>
    public static readonly int CostNUM;
    public static readonly int CostType;
    public static readonly int IFShow;
    public static readonly int ItemID;
    public static readonly int ItemNUM;
    public static readonly int Original;
    public static readonly int Quality;

    static ExlField_BlackGoods()
    {
        ExlData exlData = ExlDataMgr.BlackGoods;
        if(exlData != null)
        {
            exlData.GetFieldByName("CostNUM", out CostNUM);
            exlData.GetFieldByName("CostType", out CostType);
            exlData.GetFieldByName("IFShow", out IFShow);
            exlData.GetFieldByName("ItemID", out ItemID);
            exlData.GetFieldByName("ItemNUM", out ItemNUM);
            exlData.GetFieldByName("Original", out Original);
            exlData.GetFieldByName("Quality", out Quality);
        }
    }
}

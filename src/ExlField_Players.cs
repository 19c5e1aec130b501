public class ExlField_Players
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.Players is null they all
    /// stay 0.
    /// </summary>
    public static readonly int ResourceLeftBottom;
    public static readonly int ResourceRightTop;

    static ExlField_Players()
    {
        ExlData exlData = ExlDataMgr.Players;
        if(exlData != null)
        {
            exlData.GetFieldByName("ResourceLeftBottom", out ResourceLeftBottom);
            exlData.GetFieldByName("ResourceRightTop", out ResourceRightTop);
        }
    }
}

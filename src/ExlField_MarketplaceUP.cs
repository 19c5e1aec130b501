public class ExlField_MarketplaceUP
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.MarketPlaceUP is null they
    /// all stay 0.
    /// </summary>
    public static readonly int ID;
    public static readonly int MarketTax;
    public static readonly int ResourcesHelpCapacity;

    static ExlField_MarketplaceUP()
    {
        ExlData exlData = ExlDataMgr.MarketPlaceUP;
        if(exlData != null)
        {
            exlData.GetFieldByName("ID", out ID);
            exlData.GetFieldByName("MarketTax", out MarketTax);
            exlData.GetFieldByName("ResourcesHelpCapacity", out ResourcesHelpCapacity);
        }
    }
}

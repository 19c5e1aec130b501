/// <summary>
/// Looks up one row of the ExlDataMgr.SaleRandom table by id and returns a single cell of it. It
/// reads the cell through column indexes that the static constructor resolves by column name. That
/// constructor runs once, on first use of any member, so the table has to be in ExlDataMgr before
/// then. If the table is null at that moment, the indexes stay 0 for the rest of the run, because
/// readonly statics can be set only there.
/// </summary>
public class ExlField_SaleRandom
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.SaleRandom is null they
    /// all stay 0.
    /// </summary>
    public static readonly int Cost;
    public static readonly int currency;
    public static readonly int Goods_Icon;
    public static readonly int Goods_ID;
    public static readonly int Goods_ShopGroup;
    public static readonly int ID;
    public static readonly int Item_Count;
    public static readonly int Item_ID;
    public static readonly int Qrginal_Cost;

    static ExlField_SaleRandom()
    {
        ExlData exlData = ExlDataMgr.SaleRandom;
        if(exlData != null)
        {
            exlData.GetFieldByName("Cost", out Cost);
            exlData.GetFieldByName("currency", out currency);
            exlData.GetFieldByName("Goods_Icon", out Goods_Icon);
            exlData.GetFieldByName("Goods_ID", out Goods_ID);
            exlData.GetFieldByName("Goods_ShopGroup", out Goods_ShopGroup);
            exlData.GetFieldByName("ID", out ID);
            exlData.GetFieldByName("Item_Count", out Item_Count);
            exlData.GetFieldByName("Item_ID", out Item_ID);
            exlData.GetFieldByName("Qrginal_Cost", out Qrginal_Cost);
        }
    }

    public static int GetSPAmount(int id)
    {
        // A missing row returns 0, the same value as a row whose cell holds 0. Only the static
        // constructor tests the table itself for null.
        ExlRow row = ExlDataMgr.SaleRandom.GetRowById(id);
        if (row == null)
            return 0;
        return (int)row.GetRowField(Cost);
    }

    public static int GetSPCurrency(int id)
    {
        ExlRow row = ExlDataMgr.SaleRandom.GetRowById(id);
        if (row == null)
            return 0;
        return (int)row.GetRowField(currency);
    }

    public static int GetSPItemId(int id)
    {
        ExlRow row = ExlDataMgr.SaleRandom.GetRowById(id);
        if (row == null)
            return 0;
        return (int)row.GetRowField(Item_ID);
    }

    public static float GetSPOrginalAmount(int id)
    {
        ExlRow row = ExlDataMgr.SaleRandom.GetRowById(id);
        if (row == null)
            return 0f;
        return (float)row.GetRowField(Qrginal_Cost);
    }
}

public class ExlField_PayReward
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.PayReward is null they all
    /// stay 0.
    /// </summary>
    public static readonly int DealType;
    public static readonly int Getgold;
    public static readonly int Goods_ID;
    public static readonly int Pay;

    static ExlField_PayReward()
    {
        ExlData exlData = ExlDataMgr.PayReward;
        if(exlData != null)
        {
            exlData.GetFieldByName("DealType", out DealType);
            exlData.GetFieldByName("Getgold", out Getgold);
            exlData.GetFieldByName("Goods_ID", out Goods_ID);
            exlData.GetFieldByName("Pay", out Pay);
        }
    }

    /// <summary>
    /// The first row selling this store product, or null.
    /// </summary>
    static ExlRow GetRowByGoodId(string goodsId)
    {
        return ExlDataMgr.PayReward.Find(row => row.GetRowField(Goods_ID).ToString() == goodsId);
    }

    /// <summary>
    /// The row selling this store product on this platform (DealType), or null.
    /// </summary>
    public static ExlRow GetRowByGoodId(string goodsId, int platform)
    {
        return ExlDataMgr.PayReward.Find(row => row.GetRowField(Goods_ID).ToString() == goodsId && (int)row.GetRowField(DealType) == platform);
    }

    /// <summary>
    /// The price text of a store product; empty when no row sells it.
    /// </summary>
    public static string GetPay(string goodsId)
    {
        ExlRow row = GetRowByGoodId(goodsId);
        if (row == null)
            return string.Empty;
        return row.GetRowField(Pay).ToString();
    }

    /// <summary>
    /// The gold a store product gives; 0 when no row sells it.
    /// </summary>
    public static int GetPay_GetGold(string goodsId)
    {
        ExlRow row = GetRowByGoodId(goodsId);
        if (row == null)
            return 0;
        return (int)row.GetRowField(Getgold);
    }
}

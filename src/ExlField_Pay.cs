public class ExlField_Pay
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.Pay is null they all stay
    /// 0.
    /// </summary>
    public static readonly int bouns_d;
    public static readonly int bouns_d_ts;
    public static readonly int Bouns_f;
    public static readonly int DealType;
    public static readonly int Getgold;
    public static readonly int Goods_ID;
    public static readonly int Hot;
    public static readonly int Limit;
    public static readonly int Pay;
    public static readonly int PayID;
    public static readonly int Res;

    static ExlField_Pay()
    {
        ExlData exlData = ExlDataMgr.Pay;
        if(exlData != null)
        {
            exlData.GetFieldByName("bouns_d", out bouns_d);
            exlData.GetFieldByName("bouns_d_ts", out bouns_d_ts);
            exlData.GetFieldByName("Bouns_f", out Bouns_f);
            exlData.GetFieldByName("DealType", out DealType);
            exlData.GetFieldByName("Getgold", out Getgold);
            exlData.GetFieldByName("Goods_ID", out Goods_ID);
            exlData.GetFieldByName("Hot", out Hot);
            exlData.GetFieldByName("Limit", out Limit);
            exlData.GetFieldByName("Pay", out Pay);
            exlData.GetFieldByName("PayID", out PayID);
            exlData.GetFieldByName("Res", out Res);
        }
    }

    /// <summary>
    /// The first row selling this store product, or null.
    /// </summary>
    static ExlRow GetRowByGoodId(string goodsId)
    {
        return ExlDataMgr.Pay.Find(row => row.GetRowField(Goods_ID).ToString() == goodsId);
    }

    /// <summary>
    /// The row selling this store product on this platform (DealType), or null.
    /// </summary>
    public static ExlRow GetRowByGoodId(string goodsId, int platform)
    {
        return ExlDataMgr.Pay.Find(row => row.GetRowField(Goods_ID).ToString() == goodsId && (int)row.GetRowField(DealType) == platform);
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

    /// <summary>
    /// Limit of a pay row (1 is limited).
    /// </summary>
    public static int GetLimit(int payId)
    {
        ExlRow row = ExlDataMgr.Pay.GetRowById(payId);
        if (row == null)
            return 0;
        return (int)row.GetRowField(Limit);
    }

    public static string Get_Res(int payId)
    {
        ExlRow row = ExlDataMgr.Pay.GetRowById(payId);
        if (row == null)
            return string.Empty;
        return row.GetRowField(Res).ToString();
    }
}

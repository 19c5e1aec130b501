/// <summary>
/// Reads carrier rows from CVData by id; the long ids are cast to int before GetRowById. Plain
/// getters return a cell as text (translated for the name) or as an unboxed int, and give an empty
/// string or 0 when there is no row. The six attribute getters all call GetRealValue, each passing
/// its base column and its matching _Add column. Example: base 100, add 20 at level 5 gives 100 +
/// 20 * 4 = 180; level 1 gives 100, and level 0 gives 80. GetReceiveCVPrice chains GetPayIDbyCVID
/// into ExlField_Pay.GetPay, so a missing carrier passes an empty string to GetPay.
/// </summary>
public class ExlField_CVData
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.CVData is null they all
    /// stay 0.
    /// </summary>
    public static readonly int BaseLevel;
    public static readonly int BodyRes;
    public static readonly int BodyRes_2;
    public static readonly int Button;
    public static readonly int BuyWay;
    public static readonly int Cargo;
    public static readonly int Cargo_Add;
    public static readonly int Cargo_Z;
    public static readonly int Command;
    public static readonly int Command_Add;
    public static readonly int Command_Z;
    public static readonly int CV_HP;
    public static readonly int CV_HP_Add;
    public static readonly int CV_HP_Z;
    public static readonly int CVCountry;
    public static readonly int CVDef;
    public static readonly int CVDef_Add;
    public static readonly int CVDef_Z;
    public static readonly int CVDescription;
    public static readonly int CVImageID;
    public static readonly int CVName;
    public static readonly int CVPieceID;
    public static readonly int CVPieceNum;
    public static readonly int CVQuality;
    public static readonly int CVSale;
    public static readonly int CVSpecial;
    public static readonly int CVSpecial_2;
    public static readonly int Gather;
    public static readonly int Gather_Add;
    public static readonly int Gather_Z;
    public static readonly int GetNum;
    public static readonly int GoldPrice;
    public static readonly int Goods_ID;
    public static readonly int HeadRes;
    public static readonly int Icon_1;
    public static readonly int Icon_2;
    public static readonly int Icon_3;
    public static readonly int IconQuality_1;
    public static readonly int IconQuality_2;
    public static readonly int IconQuality_3;
    public static readonly int NextCVID;
    public static readonly int NextCVItemID;
    public static readonly int NextCVItemNum;
    public static readonly int sort;
    public static readonly int Special;
    public static readonly int Special_2;
    public static readonly int Special_3;
    public static readonly int Special_Icon_1;
    public static readonly int Special_Icon_2;
    public static readonly int Speed;
    public static readonly int Speed_Add;
    public static readonly int Speed_Z;
    public static readonly int SquareResId;
    public static readonly int text_1;

    static ExlField_CVData()
    {
        ExlData exlData = ExlDataMgr.CVData;
        if(exlData != null)
        {
            exlData.GetFieldByName("BaseLevel", out BaseLevel);
            exlData.GetFieldByName("BodyRes", out BodyRes);
            exlData.GetFieldByName("BodyRes_2", out BodyRes_2);
            exlData.GetFieldByName("Button", out Button);
            exlData.GetFieldByName("BuyWay", out BuyWay);
            exlData.GetFieldByName("Cargo", out Cargo);
            exlData.GetFieldByName("Cargo_Add", out Cargo_Add);
            exlData.GetFieldByName("Cargo_Z", out Cargo_Z);
            exlData.GetFieldByName("Command", out Command);
            exlData.GetFieldByName("Command_Add", out Command_Add);
            exlData.GetFieldByName("Command_Z", out Command_Z);
            exlData.GetFieldByName("CV_HP", out CV_HP);
            exlData.GetFieldByName("CV_HP_Add", out CV_HP_Add);
            exlData.GetFieldByName("CV_HP_Z", out CV_HP_Z);
            exlData.GetFieldByName("CVCountry", out CVCountry);
            exlData.GetFieldByName("CVDef", out CVDef);
            exlData.GetFieldByName("CVDef_Add", out CVDef_Add);
            exlData.GetFieldByName("CVDef_Z", out CVDef_Z);
            exlData.GetFieldByName("CVDescription", out CVDescription);
            exlData.GetFieldByName("CVImageID", out CVImageID);
            exlData.GetFieldByName("CVName", out CVName);
            exlData.GetFieldByName("CVPieceID", out CVPieceID);
            exlData.GetFieldByName("CVPieceNum", out CVPieceNum);
            exlData.GetFieldByName("CVQuality", out CVQuality);
            exlData.GetFieldByName("CVSale", out CVSale);
            exlData.GetFieldByName("CVSpecial", out CVSpecial);
            exlData.GetFieldByName("CVSpecial_2", out CVSpecial_2);
            exlData.GetFieldByName("Gather", out Gather);
            exlData.GetFieldByName("Gather_Add", out Gather_Add);
            exlData.GetFieldByName("Gather_Z", out Gather_Z);
            exlData.GetFieldByName("GetNum", out GetNum);
            exlData.GetFieldByName("GoldPrice", out GoldPrice);
            exlData.GetFieldByName("Goods_ID", out Goods_ID);
            exlData.GetFieldByName("HeadRes", out HeadRes);
            exlData.GetFieldByName("Icon_1", out Icon_1);
            exlData.GetFieldByName("Icon_2", out Icon_2);
            exlData.GetFieldByName("Icon_3", out Icon_3);
            exlData.GetFieldByName("IconQuality_1", out IconQuality_1);
            exlData.GetFieldByName("IconQuality_2", out IconQuality_2);
            exlData.GetFieldByName("IconQuality_3", out IconQuality_3);
            exlData.GetFieldByName("NextCVID", out NextCVID);
            exlData.GetFieldByName("NextCVItemID", out NextCVItemID);
            exlData.GetFieldByName("NextCVItemNum", out NextCVItemNum);
            exlData.GetFieldByName("sort", out sort);
            exlData.GetFieldByName("Special", out Special);
            exlData.GetFieldByName("Special_2", out Special_2);
            exlData.GetFieldByName("Special_3", out Special_3);
            exlData.GetFieldByName("Special_Icon_1", out Special_Icon_1);
            exlData.GetFieldByName("Special_Icon_2", out Special_Icon_2);
            exlData.GetFieldByName("Speed", out Speed);
            exlData.GetFieldByName("Speed_Add", out Speed_Add);
            exlData.GetFieldByName("Speed_Z", out Speed_Z);
            exlData.GetFieldByName("SquareResId", out SquareResId);
            exlData.GetFieldByName("text_1", out text_1);
        }
    }

    public static string GetBodyRes(long infoId)
    {
        ExlRow row = ExlDataMgr.CVData.GetRowById((int)infoId);
        if (row == null)
            return string.Empty;
        return row.GetRowField(BodyRes).ToString();
    }

    /// <summary>
    /// A carrier attribute at a level: the level 1 value plus the per-level gain for each level
    /// above 1. The *_Z columns hold the bar maximums, not these values. 0 when there is no row.
    /// </summary>
    static int GetRealValue(long infoId, long level, int field, int addField)
    {
        ExlRow row = ExlDataMgr.CVData.GetRowById((int)infoId);
        if (row == null)
            return 0;
        return (int)row.GetRowField(field) + (int)row.GetRowField(addField) * ((int)level - 1);
    }

    public static int GetDefRealValue(long infoId, long level)
    {
        return GetRealValue(infoId, level, CVDef, CVDef_Add);
    }

    public static int GetSpeedRealValue(long infoId, long level)
    {
        return GetRealValue(infoId, level, Speed, Speed_Add);
    }

    public static int GetCommandRealValue(long infoId, long level)
    {
        return GetRealValue(infoId, level, Command, Command_Add);
    }

    public static int GetLoadRealValue(long infoId, long level)
    {
        return GetRealValue(infoId, level, Cargo, Cargo_Add);
    }

    public static int GetGatherRealValue(long infoId, long level)
    {
        return GetRealValue(infoId, level, Gather, Gather_Add);
    }

    public static int GetHpRealValue(long infoId, long level)
    {
        return GetRealValue(infoId, level, CV_HP, CV_HP_Add);
    }

    public static int GetCvBuyWay(long infoId)
    {
        ExlRow row = ExlDataMgr.CVData.GetRowById((int)infoId);
        if (row == null)
            return 0;
        return (int)row.GetRowField(BuyWay);
    }

    public static string GetName(long infoId)
    {
        ExlRow row = ExlDataMgr.CVData.GetRowById((int)infoId);
        if (row == null)
            return string.Empty;
        return ExlDataMgr.GetTranslation(row.GetRowField(CVName).ToString());
    }

    /// <summary>
    /// The store product id (Goods_ID) the carrier is sold as.
    /// </summary>
    public static string GetPayIDbyCVID(long infoId)
    {
        ExlRow row = ExlDataMgr.CVData.GetRowById((int)infoId);
        if (row == null)
            return string.Empty;
        return row.GetRowField(Goods_ID).ToString();
    }

    public static int GetQuality(long infoId)
    {
        ExlRow row = ExlDataMgr.CVData.GetRowById((int)infoId);
        if (row == null)
            return 0;
        return (int)row.GetRowField(CVQuality);
    }

    /// <summary>
    /// The price text of the carrier's product from the Pay table, for when the store has not
    /// given one.
    /// </summary>
    public static string GetReceiveCVPrice(long infoId)
    {
        return ExlField_Pay.GetPay(GetPayIDbyCVID(infoId));
    }

    public static int GetReceiveCVPriceGold(long infoId)
    {
        ExlRow row = ExlDataMgr.CVData.GetRowById((int)infoId);
        if (row == null)
            return 0;
        return (int)row.GetRowField(GoldPrice);
    }

    public static int GetSquareResId(int infoId)
    {
        ExlRow row = ExlDataMgr.CVData.GetRowById(infoId);
        if (row == null)
            return 0;
        return (int)row.GetRowField(SquareResId);
    }
}

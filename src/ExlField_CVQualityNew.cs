/// <summary>
/// Maps the carrier grade table. The static constructor looks up each named column of
/// ExlDataMgr.CVQualityNew once and stores its index, and the lookups then read row cells through
/// those indexes. GetQualityRow scans the rows in table order for a matching carrier id and colour
/// quality. GetNextQualityRow reuses that scan with the quality raised by one.
/// </summary>
public class ExlField_CVQualityNew
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.CVQualityNew is null they
    /// all stay 0.
    /// </summary>
    public static readonly int Cargo_Z;
    public static readonly int Command_Z;
    public static readonly int CV_HP_Z;
    public static readonly int CVDef_Z;
    public static readonly int CVID;
    public static readonly int Gather_Z;
    public static readonly int ItemBoxID;
    public static readonly int NeedItemID_1;
    public static readonly int NeedItemID_2;
    public static readonly int NeedItemID_3;
    public static readonly int NeedItemNUM_1;
    public static readonly int NeedItemNUM_2;
    public static readonly int NeedItemNUM_3;
    public static readonly int NeedU;
    public static readonly int Num_1;
    public static readonly int Num_2;
    public static readonly int Num_3;
    public static readonly int Quality;
    public static readonly int SpecialBoostID_1;
    public static readonly int SpecialBoostID_2;
    public static readonly int SpecialBoostID_3;
    public static readonly int Speed_Z;

    static ExlField_CVQualityNew()
    {
        ExlData exlData = ExlDataMgr.CVQualityNew;
        if(exlData != null)
        {
            // Each call writes straight into its readonly field through out, which C# allows only
            // inside this static constructor.
            exlData.GetFieldByName("Cargo_Z", out Cargo_Z);
            exlData.GetFieldByName("Command_Z", out Command_Z);
            exlData.GetFieldByName("CV_HP_Z", out CV_HP_Z);
            exlData.GetFieldByName("CVDef_Z", out CVDef_Z);
            exlData.GetFieldByName("CVID", out CVID);
            exlData.GetFieldByName("Gather_Z", out Gather_Z);
            exlData.GetFieldByName("ItemBoxID", out ItemBoxID);
            exlData.GetFieldByName("NeedItemID_1", out NeedItemID_1);
            exlData.GetFieldByName("NeedItemID_2", out NeedItemID_2);
            exlData.GetFieldByName("NeedItemID_3", out NeedItemID_3);
            exlData.GetFieldByName("NeedItemNUM_1", out NeedItemNUM_1);
            exlData.GetFieldByName("NeedItemNUM_2", out NeedItemNUM_2);
            exlData.GetFieldByName("NeedItemNUM_3", out NeedItemNUM_3);
            exlData.GetFieldByName("NeedU", out NeedU);
            exlData.GetFieldByName("Num_1", out Num_1);
            exlData.GetFieldByName("Num_2", out Num_2);
            exlData.GetFieldByName("Num_3", out Num_3);
            exlData.GetFieldByName("Quality", out Quality);
            exlData.GetFieldByName("SpecialBoostID_1", out SpecialBoostID_1);
            exlData.GetFieldByName("SpecialBoostID_2", out SpecialBoostID_2);
            exlData.GetFieldByName("SpecialBoostID_3", out SpecialBoostID_3);
            exlData.GetFieldByName("Speed_Z", out Speed_Z);
        }
    }

    /// <summary>
    /// The grade row of a carrier at a colour quality, or null.
    /// </summary>
    public static ExlRow GetQualityRow(long infoId, long colorQuality)
    {
        ExlData data = ExlDataMgr.CVQualityNew;
        // Linear scan of every row on each call with nothing cached, so callers that loop over
        // grades repeat the full scan each time.
        for (int i = 0; i < data.GetRowCount(); i++)
        {
            ExlRow row = data.GetRowByIndex(i);
            // The int cells widen to long for the comparison. The first row in table order that
            // matches both wins, so a duplicate CVID and Quality pair hides later rows; for
            // example, infoId 5 with colorQuality 2 returns the first row holding CVID 5 and
            // Quality 2.
            if ((int)row.GetRowField(CVID) == infoId && (int)row.GetRowField(Quality) == colorQuality)
                return row;
        }
        // Reached when no row matches, including when the table has no rows.
        return null;
    }

    /// <summary>
    /// The row of the next grade up, or null at the top grade.
    /// </summary>
    public static ExlRow GetNextQualityRow(long infoId, long colorQuality)
    {
        // Grades are treated as consecutive integers: from quality 3 this looks up 4, and null
        // comes back at the top grade or at any gap in the numbering.
        return GetQualityRow(infoId, colorQuality + 1);
    }
}

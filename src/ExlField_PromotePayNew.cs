/// <summary>
/// Gives named access to the PromotePayNew table's columns and reads single cells of one promotion
/// row. The static constructor resolves each column name to its index once, and the getters then
/// use those indexes on the row found by id. Each getter returns 0, or an empty string for text,
/// when the id has no row, so callers cannot tell a missing promotion from a stored 0.
/// </summary>
public class ExlField_PromotePayNew
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.PromotePayNew is null they
    /// all stay 0.
    /// </summary>
    public static readonly int GrowthCost;
    public static readonly int Header;
    public static readonly int Heading;
    public static readonly int IconRes;
    public static readonly int IconRes_People;
    public static readonly int Info;
    public static readonly int OverTime;
    public static readonly int PromoteID;
    public static readonly int Rank;
    public static readonly int ServerId;
    public static readonly int Size;
    public static readonly int Text;

    /// <summary>
    /// Runs once, before the first use of any member, so every getter below reads indexes that are
    /// already set.
    /// </summary>
    static ExlField_PromotePayNew()
    {
        ExlData exlData = ExlDataMgr.PromotePayNew;
        if(exlData != null)
        {
            exlData.GetFieldByName("GrowthCost", out GrowthCost);
            exlData.GetFieldByName("Header", out Header);
            exlData.GetFieldByName("Heading", out Heading);
            exlData.GetFieldByName("IconRes", out IconRes);
            exlData.GetFieldByName("IconRes_People", out IconRes_People);
            exlData.GetFieldByName("Info", out Info);
            exlData.GetFieldByName("OverTime", out OverTime);
            exlData.GetFieldByName("PromoteID", out PromoteID);
            exlData.GetFieldByName("Rank", out Rank);
            exlData.GetFieldByName("ServerId", out ServerId);
            exlData.GetFieldByName("Size", out Size);
            exlData.GetFieldByName("Text", out Text);
        }
    }

    public static int GetOverTime(long id)
    {
        // The table is keyed by int, so the long id is narrowed before the lookup; the same lookup
        // is repeated in each getter.
        ExlRow row = ExlDataMgr.PromotePayNew.GetRowById((int)id);
        if (row == null)
            return 0;
        return (int)row.GetRowField(OverTime);
    }

    /// <summary>
    /// The kind of promotion (PromoteID: 1 daily recharge, 2 total cost, 3 growth fund...); 0 when
    /// there is no row.
    /// </summary>
    public static int GetPromoteId(long id)
    {
        ExlRow row = ExlDataMgr.PromotePayNew.GetRowById((int)id);
        if (row == null)
            return 0;
        return (int)row.GetRowField(PromoteID);
    }

    /// <summary>
    /// Returns the Rank cell of the promotion row, or 0 when the id has no row.
    /// </summary>
    public static int GetRank(long id)
    {
        ExlRow row = ExlDataMgr.PromotePayNew.GetRowById((int)id);
        if (row == null)
            return 0;
        return (int)row.GetRowField(Rank);
    }

    /// <summary>
    /// The servers the promotion runs on, as the table writes them.
    /// </summary>
    public static string GetSeverId(long id)
    {
        ExlRow row = ExlDataMgr.PromotePayNew.GetRowById((int)id);
        if (row == null)
            return string.Empty;
        // Returns the raw cell text with no translation, unlike text columns that are passed
        // through ExlDataMgr.GetTranslation elsewhere.
        return row.GetRowField(ServerId).ToString();
    }
}

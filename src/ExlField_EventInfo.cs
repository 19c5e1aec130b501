/// <summary>
/// Looks up rows of the EventInfo table by activity type and event type, and gives their translated
/// names. The static constructor resolves each column index by name once, and both lookups read
/// those shared indexes. GetEventTypeName relies on GetEventInfoLine, which scans every row in
/// order.
/// </summary>
public class ExlField_EventInfo
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.EventInfo is null they all
    /// stay 0.
    /// </summary>
    public static readonly int ActivityType;
    public static readonly int Description;
    public static readonly int EventType;
    public static readonly int Information;
    public static readonly int Name;
    public static readonly int RankText;

    static ExlField_EventInfo()
    {
        ExlData exlData = ExlDataMgr.EventInfo;
        if(exlData != null)
        {
            exlData.GetFieldByName("ActivityType", out ActivityType);
            exlData.GetFieldByName("Description", out Description);
            exlData.GetFieldByName("EventType", out EventType);
            exlData.GetFieldByName("Information", out Information);
            exlData.GetFieldByName("Name", out Name);
            exlData.GetFieldByName("RankText", out RankText);
        }
    }

    /// <summary>
    /// The info row of an activity type and event type, or null.
    /// </summary>
    public static ExlRow GetEventInfoLine(long activityType, long eventType)
    {
        // The EventInfo table must be loaded before this is called, since this method, unlike the
        // static constructor, does not check it for null.
        ExlData data = ExlDataMgr.EventInfo;
        for (int i = 0; i < data.GetRowCount(); i++)
        {
            ExlRow row = data.GetRowByIndex(i);
            // The first match in table order wins, so for activityType 3 and eventType 5 any later
            // row with the same pair is never returned.
            if ((int)row.GetRowField(ActivityType) == activityType && (int)row.GetRowField(EventType) == eventType)
                return row;
        }
        return null;
    }

    public static string GetEventTypeName(long activityType, long eventType)
    {
        ExlRow row = GetEventInfoLine(activityType, eventType);
        // A missing row gives an empty string rather than null.
        if (row == null)
            return string.Empty;
        return ExlDataMgr.GetTranslation(row.GetRowField(Name).ToString());
    }
}

public class ExlField_Event
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.Event is null they all
    /// stay 0.
    /// </summary>
    public static readonly int EventType;
    public static readonly int Icon;
    public static readonly int ID;
    public static readonly int Object;
    public static readonly int OverHour;
    public static readonly int Res;
    public static readonly int StartHour;

    static ExlField_Event()
    {
        ExlData exlData = ExlDataMgr.Event;
        if(exlData != null)
        {
            exlData.GetFieldByName("EventType", out EventType);
            exlData.GetFieldByName("Icon", out Icon);
            exlData.GetFieldByName("ID", out ID);
            exlData.GetFieldByName("Object", out Object);
            exlData.GetFieldByName("OverHour", out OverHour);
            exlData.GetFieldByName("Res", out Res);
            exlData.GetFieldByName("StartHour", out StartHour);
        }
    }

    /// <summary>
    /// The Icon of the first event of this object and event type; empty when there is none.
    /// </summary>
    public static string GetActivityIconPath(int objType, int eventType)
    {
        ExlData data = ExlDataMgr.Event;
        for (int i = 0; i < data.GetRowCount(); i++)
        {
            ExlRow row = data.GetRowByIndex(i);
            if ((int)row.GetRowField(Object) == objType && (int)row.GetRowField(EventType) == eventType)
                return row.GetRowField(Icon).ToString();
        }
        return string.Empty;
    }
}

public class ExlField_EventData
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.EventData is null they all
    /// stay 0.
    /// </summary>
    public static readonly int AreaStart;
    public static readonly int EventType;
    public static readonly int Object;
    public static readonly int PowerRange;

    static ExlField_EventData()
    {
        ExlData exlData = ExlDataMgr.EventData;
        if(exlData != null)
        {
            exlData.GetFieldByName("AreaStart", out AreaStart);
            exlData.GetFieldByName("EventType", out EventType);
            exlData.GetFieldByName("Object", out Object);
            exlData.GetFieldByName("PowerRange", out PowerRange);
        }
    }
}

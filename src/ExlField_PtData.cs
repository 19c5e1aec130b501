using System.Collections.Generic;

public class ExlField_PtData
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.PtData is null they all
    /// stay 0.
    /// </summary>
    public static readonly int EventType;
    public static readonly int GetPt;
    public static readonly int GetWay;

    static ExlField_PtData()
    {
        ExlData exlData = ExlDataMgr.PtData;
        if(exlData != null)
        {
            exlData.GetFieldByName("EventType", out EventType);
            exlData.GetFieldByName("GetPt", out GetPt);
            exlData.GetFieldByName("GetWay", out GetWay);
        }
    }

    /// <summary>
    /// The ways to earn points in one event type, in table order.
    /// </summary>
    public static List<ExlRow> GetPtDataLines(int eventType)
    {
        List<ExlRow> list = new List<ExlRow>();
        ExlData data = ExlDataMgr.PtData;
        for (int i = 0; i < data.GetRowCount(); i++)
        {
            ExlRow row = data.GetRowByIndex(i);
            if ((int)row.GetRowField(EventType) == eventType)
                list.Add(row);
        }
        return list;
    }
}

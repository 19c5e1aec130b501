using System.Collections.Generic;

public class ExlField_GrowthFund
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.GrowthFund is null they
    /// all stay 0.
    /// </summary>
    public static readonly int Fund;
    public static readonly int ID;
    public static readonly int Level;
    public static readonly int Type;

    static ExlField_GrowthFund()
    {
        ExlData exlData = ExlDataMgr.GrowthFund;
        if(exlData != null)
        {
            exlData.GetFieldByName("Fund", out Fund);
            exlData.GetFieldByName("ID", out ID);
            exlData.GetFieldByName("Level", out Level);
            exlData.GetFieldByName("Type", out Type);
        }
    }

    /// <summary>
    /// Every row of one promotion (Type), in table order.
    /// </summary>
    public static List<ExlRow> GetEntryListsByType(long type)
    {
        List<ExlRow> list = new List<ExlRow>();
        ExlData data = ExlDataMgr.GrowthFund;
        for (int i = 0; i < data.GetRowCount(); i++)
        {
            ExlRow row = data.GetRowByIndex(i);
            if ((int)row.GetRowField(Type) == type)
                list.Add(row);
        }
        return list;
    }

    /// <summary>
    /// The row of one reward (ID) of one promotion (Type), or null.
    /// </summary>
    public static ExlRow GetRowByTypeAndId(long type, long id)
    {
        ExlData data = ExlDataMgr.GrowthFund;
        for (int i = 0; i < data.GetRowCount(); i++)
        {
            ExlRow row = data.GetRowByIndex(i);
            if ((int)row.GetRowField(Type) == type && (int)row.GetRowField(ID) == id)
                return row;
        }
        return null;
    }
}

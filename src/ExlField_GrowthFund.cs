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
        return ExlDataMgr.GrowthFund.GetRowsByField(Type, type);
    }

    /// <summary>
    /// The row of one reward (ID) of one promotion (Type), or null.
    /// </summary>
    public static ExlRow GetRowByTypeAndId(long type, long id)
    {
        return ExlDataMgr.GrowthFund.GetRowByFields(Type, type, ID, id);
    }
}

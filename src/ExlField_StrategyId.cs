public class ExlField_StrategyId
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.StrategyID is null they
    /// all stay 0.
    /// </summary>
    public static readonly int ID;
    public static readonly int UIName;

    static ExlField_StrategyId()
    {
        ExlData exlData = ExlDataMgr.StrategyID;
        if(exlData != null)
        {
            exlData.GetFieldByName("ID", out ID);
            exlData.GetFieldByName("UIName", out UIName);
        }
    }

    /// <summary>
    /// The strategy id shown on a screen's title, found by the screen's name; 0 when none.
    /// </summary>
    public static int GetUIToStrategyId(string uiName)
    {
        ExlData data = ExlDataMgr.StrategyID;
        for (int i = 0; i < data.GetRowCount(); i++)
        {
            ExlRow row = data.GetRowByIndex(i);
            if (row.GetRowField(UIName).ToString() == uiName)
                return (int)row.GetRowField(ID);
        }
        return 0;
    }
}

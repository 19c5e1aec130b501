public class ExlField_IntegralData
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.IntegralData is null they
    /// all stay 0.
    /// </summary>
    public static readonly int GetPt;
    public static readonly int GetWay;
    public static readonly int ID;

    static ExlField_IntegralData()
    {
        ExlData exlData = ExlDataMgr.IntegralData;
        if(exlData != null)
        {
            exlData.GetFieldByName("GetPt", out GetPt);
            exlData.GetFieldByName("GetWay", out GetWay);
            exlData.GetFieldByName("ID", out ID);
        }
    }
}

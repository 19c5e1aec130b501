public class ExlField_WeakGuide
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.WeakGuide is null they all
    /// stay 0.
    /// </summary>
    public static readonly int BuildingID;
    public static readonly int Target;

    static ExlField_WeakGuide()
    {
        ExlData exlData = ExlDataMgr.WeakGuide;
        if(exlData != null)
        {
            exlData.GetFieldByName("BuildingID", out BuildingID);
            exlData.GetFieldByName("Target", out Target);
        }
    }
}

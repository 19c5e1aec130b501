public class ExlField_Resources
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.ResourcesData is null they
    /// all stay 0.
    /// </summary>
    public static readonly int Depth;
    public static readonly int Function;
    public static readonly int ID;

    static ExlField_Resources()
    {
        ExlData exlData = ExlDataMgr.ResourcesData;
        if(exlData != null)
        {
            exlData.GetFieldByName("Depth", out Depth);
            exlData.GetFieldByName("Function", out Function);
            exlData.GetFieldByName("ID", out ID);
        }
    }
}

public class ExlField_MarchIcon
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.MarchIcon is null they all
    /// stay 0.
    /// </summary>
    public static readonly int IfResource;
    public static readonly int Res;

    static ExlField_MarchIcon()
    {
        ExlData exlData = ExlDataMgr.MarchIcon;
        if(exlData != null)
        {
            exlData.GetFieldByName("IfResource", out IfResource);
            exlData.GetFieldByName("Res", out Res);
        }
    }
}

/// <summary>
/// Resolves the ResourcesDetail table's column indexes once. GetAtlasName then finds a row by id
/// and returns its AtlasName cell as text, or an empty string when no row has that id.
/// </summary>
public class ExlField_ResourcesDetail
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.ResourcesDetail is null
    /// they all stay 0.
    /// </summary>
    public static readonly int AtlasName;
    public static readonly int ID;
    public static readonly int ResourcesId;
    public static readonly int ResourcesType;

    static ExlField_ResourcesDetail()
    {
        ExlData exlData = ExlDataMgr.ResourcesDetail;
        if(exlData != null)
        {
            exlData.GetFieldByName("AtlasName", out AtlasName);
            exlData.GetFieldByName("ID", out ID);
            exlData.GetFieldByName("ResourcesId", out ResourcesId);
            exlData.GetFieldByName("ResourcesType", out ResourcesType);
        }
    }

    public static string GetAtlasName(int id)
    {
        ExlRow row = ExlDataMgr.ResourcesDetail.GetRowById(id);
        if (row == null)
            return string.Empty;
        // ToString accepts any cell type, so an AtlasName cell that is not a string still yields
        // text.
        return row.GetRowField(AtlasName).ToString();
    }
}

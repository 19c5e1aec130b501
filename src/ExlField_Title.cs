/// <summary>
/// Reads single cells of the ExlDataMgr.Title table by a long id narrowed to int, and returns an
/// empty string when the row is missing. Res comes back as raw cell text, while TitleInfo and
/// TitleName go through ExlDataMgr.GetTranslation. Column indexes are resolved by name in the
/// static constructor on first use of the class.
/// </summary>
public class ExlField_Title
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.Title is null they all
    /// stay 0.
    /// </summary>
    public static readonly int Array;
    public static readonly int Res;
    public static readonly int TitleID;
    public static readonly int TitleInfo;
    public static readonly int TitleName;

    static ExlField_Title()
    {
        ExlData exlData = ExlDataMgr.Title;
        if(exlData != null)
        {
            exlData.GetFieldByName("Array", out Array);
            exlData.GetFieldByName("Res", out Res);
            exlData.GetFieldByName("TitleID", out TitleID);
            exlData.GetFieldByName("TitleInfo", out TitleInfo);
            exlData.GetFieldByName("TitleName", out TitleName);
        }
    }

    public static string GetRes(long id)
    {
        // The id is narrowed from long to int before the lookup, and the two getters below do the
        // same.
        ExlRow row = ExlDataMgr.Title.GetRowById((int)id);
        if (row == null)
            return string.Empty;
        return row.GetRowField(Res).ToString();
    }

    public static string GetTitleInfo(long id)
    {
        ExlRow row = ExlDataMgr.Title.GetRowById((int)id);
        if (row == null)
            return string.Empty;
        return ExlDataMgr.GetTranslation(row.GetRowField(TitleInfo).ToString());
    }

    public static string GetTitleName(long id)
    {
        ExlRow row = ExlDataMgr.Title.GetRowById((int)id);
        if (row == null)
            return string.Empty;
        return ExlDataMgr.GetTranslation(row.GetRowField(TitleName).ToString());
    }
}

public class ExlField_Translation
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.Translation is null they
    /// all stay 0.
    /// </summary>
    public static readonly int Text;

    static ExlField_Translation()
    {
        ExlData exlData = ExlDataMgr.Translation;
        if(exlData != null)
        {
            exlData.GetFieldByName("Text", out Text);
        }
    }

    /// <summary>
    /// The text of a translation id; null when the id has no row.
    /// </summary>
    public static string GetText(int id)
    {
        ExlRow row = ExlDataMgr.Translation.GetRowById(id);
        if (row == null)
            return null;
        return row.GetRowField(Text).ToString();
    }
}

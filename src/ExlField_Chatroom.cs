public class ExlField_Chatroom
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.Chatroom is null they all
    /// stay 0.
    /// </summary>
    public static readonly int Text;

    static ExlField_Chatroom()
    {
        ExlData exlData = ExlDataMgr.Chatroom;
        if(exlData != null)
        {
            exlData.GetFieldByName("Text", out Text);
        }
    }

    /// <summary>
    /// The translated message template of a system chat message; empty when there is no row.
    /// </summary>
    public static string GetText(long id)
    {
        ExlRow row = ExlDataMgr.Chatroom.GetRowById((int)id);
        if (row == null)
            return string.Empty;
        return ExlDataMgr.GetTranslation(row.GetRowField(Text).ToString());
    }
}

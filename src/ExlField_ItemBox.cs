public class ExlField_ItemBox
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.ItemBox is null they all
    /// stay 0.
    /// </summary>
    public static readonly int BoxRule;
    public static readonly int Name;
    public static readonly int TypeOrID;

    static ExlField_ItemBox()
    {
        ExlData exlData = ExlDataMgr.ItemBox;
        if(exlData != null)
        {
            exlData.GetFieldByName("BoxRule", out BoxRule);
            exlData.GetFieldByName("Name", out Name);
            exlData.GetFieldByName("TypeOrID", out TypeOrID);
        }
    }

    public static string GetItemBoxName(int id)
    {
        ExlRow row = ExlDataMgr.ItemBox.GetRowById(id);
        if (row == null)
            return string.Empty;
        return ExlDataMgr.GetTranslation(row.GetRowField(Name).ToString());
    }
}

public class ExlField_EquipMent
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.Equipment is null they all
    /// stay 0.
    /// </summary>
    public static readonly int Name;
    public static readonly int Res;

    static ExlField_EquipMent()
    {
        ExlData exlData = ExlDataMgr.Equipment;
        if(exlData != null)
        {
            exlData.GetFieldByName("Name", out Name);
            exlData.GetFieldByName("Res", out Res);
        }
    }

    public static string GetRes(int id)
    {
        ExlRow row = ExlDataMgr.Equipment.GetRowById(id);
        if (row == null)
            return string.Empty;
        return row.GetRowField(Res).ToString();
    }

    /// <summary>
    /// The equipment's name, translated; empty when it has no row.
    /// </summary>
    public static string GetName(int id)
    {
        ExlRow row = ExlDataMgr.Equipment.GetRowById(id);
        if (row == null)
            return string.Empty;
        return ExlDataMgr.GetTranslation(row.GetRowField(Name).ToString());
    }
}

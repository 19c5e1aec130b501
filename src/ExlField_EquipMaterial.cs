public class ExlField_EquipMaterial
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.Material is null they all
    /// stay 0.
    /// </summary>
    public static readonly int Describe;
    public static readonly int MaterialID;
    public static readonly int MaterialLevel;
    public static readonly int Name;
    public static readonly int Res;

    static ExlField_EquipMaterial()
    {
        ExlData exlData = ExlDataMgr.Material;
        if(exlData != null)
        {
            exlData.GetFieldByName("Describe", out Describe);
            exlData.GetFieldByName("MaterialID", out MaterialID);
            exlData.GetFieldByName("MaterialLevel", out MaterialLevel);
            exlData.GetFieldByName("Name", out Name);
            exlData.GetFieldByName("Res", out Res);
        }
    }
}

public class ExlField_EquipGem
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.Gem is null they all stay
    /// 0.
    /// </summary>
    public static readonly int Name;
    public static readonly int Res;

    static ExlField_EquipGem()
    {
        ExlData exlData = ExlDataMgr.Gem;
        if(exlData != null)
        {
            exlData.GetFieldByName("Name", out Name);
            exlData.GetFieldByName("Res", out Res);
        }
    }
}

public class ExlField_StorehouseUP
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.StoreHouseUP is null they
    /// all stay 0.
    /// </summary>
    public static readonly int Info_1;
    public static readonly int Level;

    static ExlField_StorehouseUP()
    {
        ExlData exlData = ExlDataMgr.StoreHouseUP;
        if(exlData != null)
        {
            exlData.GetFieldByName("Info_1", out Info_1);
            exlData.GetFieldByName("Level", out Level);
        }
    }
}

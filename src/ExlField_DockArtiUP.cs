public class ExlField_DockArtiUP
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.DockArtiUP is null they
    /// all stay 0.
    /// </summary>
    public static readonly int Info_1;
    public static readonly int Info_2;
    public static readonly int Info_3;
    public static readonly int Level;

    static ExlField_DockArtiUP()
    {
        ExlData exlData = ExlDataMgr.DockArtiUP;
        if(exlData != null)
        {
            exlData.GetFieldByName("Info_1", out Info_1);
            exlData.GetFieldByName("Info_2", out Info_2);
            exlData.GetFieldByName("Info_3", out Info_3);
            exlData.GetFieldByName("Level", out Level);
        }
    }
}

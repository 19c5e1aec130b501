public class ExlField_LabImprovedUP
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.LabImprovedUP is null they
    /// all stay 0.
    /// </summary>
    public static readonly int ID;
    public static readonly int Info_1;

    static ExlField_LabImprovedUP()
    {
        ExlData exlData = ExlDataMgr.LabImprovedUP;
        if(exlData != null)
        {
            exlData.GetFieldByName("ID", out ID);
            exlData.GetFieldByName("Info_1", out Info_1);
        }
    }
}

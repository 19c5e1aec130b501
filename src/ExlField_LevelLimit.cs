public class ExlField_LevelLimit
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.LevelLimit is null they
    /// all stay 0.
    /// </summary>
    public static readonly int PromoteLevel;

    static ExlField_LevelLimit()
    {
        ExlData exlData = ExlDataMgr.LevelLimit;
        if(exlData != null)
        {
            exlData.GetFieldByName("PromoteLevel", out PromoteLevel);
        }
    }
}

public class ExlField_Cue
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.Cue is null they all stay
    /// 0.
    /// </summary>
    public static readonly int Push;

    static ExlField_Cue()
    {
        ExlData exlData = ExlDataMgr.Cue;
        if(exlData != null)
        {
            exlData.GetFieldByName("Push", out Push);
        }
    }
}

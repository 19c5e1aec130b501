public class ExlField_MeleeWorldNum
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.MeleeWorldNum is null they
    /// all stay 0.
    /// </summary>

    static ExlField_MeleeWorldNum()
    {
        ExlData exlData = ExlDataMgr.MeleeWorldNum;
        if(exlData != null)
        {
        }
    }

    /// <summary>
    /// True when the server has a row, that is when it takes part in the cross-server event.
    /// </summary>
    public static bool StartCrossServer(long serverId)
    {
        return ExlDataMgr.MeleeWorldNum.GetRowById((int)serverId) != null;
    }
}

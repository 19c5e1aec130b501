public class ExlField_MeleeWorldNum
{
    /// <summary>
    /// True when the server has a row, that is when it takes part in the cross-server event.
    /// </summary>
    public static bool StartCrossServer(long serverId)
    {
        return ExlDataMgr.MeleeWorldNum.GetRowById((int)serverId) != null;
    }
}

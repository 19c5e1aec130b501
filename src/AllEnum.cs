/// <summary>
/// Named ids shared by the screens.
/// </summary>
public static class AllEnum
{
    /// <summary>
    /// Ids of the MessageTotalMgr notices (rows of the Text table).
    /// </summary>
    public static class MessageType
    {
        public const int GET_NEW_COMMONADER = 222;
    }
}

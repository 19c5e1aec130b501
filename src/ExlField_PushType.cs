public class ExlField_PushType
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.PushType is null they all
    /// stay 0.
    /// </summary>
    public static readonly int GroupName;
    public static readonly int GroupTip;
    public static readonly int PushGroup;

    static ExlField_PushType()
    {
        ExlData exlData = ExlDataMgr.PushType;
        if(exlData != null)
        {
            exlData.GetFieldByName("GroupName", out GroupName);
            exlData.GetFieldByName("GroupTip", out GroupTip);
            exlData.GetFieldByName("PushGroup", out PushGroup);
        }
    }
}

public class ExlField_EpicGroup
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.EpicGroup is null they all
    /// stay 0.
    /// </summary>
    public static readonly int Reward_ID;
    public static readonly int Reward_NUM;

    static ExlField_EpicGroup()
    {
        ExlData exlData = ExlDataMgr.EpicGroup;
        if(exlData != null)
        {
            exlData.GetFieldByName("Reward_ID", out Reward_ID);
            exlData.GetFieldByName("Reward_NUM", out Reward_NUM);
        }
    }
}

public class ExlField_LevelupReward
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.LevelupReward is null they
    /// all stay 0.
    /// </summary>
    public static readonly int Show_1;
    public static readonly int Show_2;

    static ExlField_LevelupReward()
    {
        ExlData exlData = ExlDataMgr.LevelupReward;
        if(exlData != null)
        {
            exlData.GetFieldByName("Show_1", out Show_1);
            exlData.GetFieldByName("Show_2", out Show_2);
        }
    }
}

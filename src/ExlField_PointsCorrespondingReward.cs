public class ExlField_PointsCorrespondingReward
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.PointsCorrespondingReward
    /// is null they all stay 0.
    /// </summary>
    public static readonly int Arg1_1;
    public static readonly int Arg1_2;
    public static readonly int ID;
    public static readonly int Target_1;

    static ExlField_PointsCorrespondingReward()
    {
        ExlData exlData = ExlDataMgr.PointsCorrespondingReward;
        if(exlData != null)
        {
            exlData.GetFieldByName("Arg1_1", out Arg1_1);
            exlData.GetFieldByName("Arg1_2", out Arg1_2);
            exlData.GetFieldByName("ID", out ID);
            exlData.GetFieldByName("Target_1", out Target_1);
        }
    }
}

/// <summary>
/// Column indexes only. Callers read BehaviorAndScore rows themselves using these indexes.
/// </summary>
public class ExlField_BehaviorAndScore
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.BehaviorAndScore is null
    /// they all stay 0.
    /// </summary>
    public static readonly int Arg1;
    public static readonly int Arg2;
    public static readonly int Arg3;
    /// <summary>
    /// Each index is looked up by the exact header string passed below, including the lower-case
    /// "atlas". Renaming a column means changing that string too.
    /// </summary>
    public static readonly int atlas;
    public static readonly int BigPicture;
    public static readonly int GetPoints;
    public static readonly int ModuleTitle;
    public static readonly int ProbablyDescribe;
    public static readonly int QuestIcon;
    public static readonly int Referralguide;
    public static readonly int SpecificDescription;
    public static readonly int TaskType;

    /// <summary>
    /// Runs once, on the first access to any of these fields. Indexes left at 0 point at the first
    /// column of every row.
    /// </summary>
    static ExlField_BehaviorAndScore()
    {
        ExlData exlData = ExlDataMgr.BehaviorAndScore;
        if(exlData != null)
        {
            exlData.GetFieldByName("Arg1", out Arg1);
            exlData.GetFieldByName("Arg2", out Arg2);
            exlData.GetFieldByName("Arg3", out Arg3);
            exlData.GetFieldByName("atlas", out atlas);
            exlData.GetFieldByName("BigPicture", out BigPicture);
            exlData.GetFieldByName("GetPoints", out GetPoints);
            exlData.GetFieldByName("ModuleTitle", out ModuleTitle);
            exlData.GetFieldByName("ProbablyDescribe", out ProbablyDescribe);
            exlData.GetFieldByName("QuestIcon", out QuestIcon);
            exlData.GetFieldByName("Referralguide", out Referralguide);
            exlData.GetFieldByName("SpecificDescription", out SpecificDescription);
            exlData.GetFieldByName("TaskType", out TaskType);
        }
    }
}

public class ExlField_MeleeWorldOpen
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.MeleeWorldOpen is null
    /// they all stay 0.
    /// </summary>
    public static readonly int End;
    public static readonly int EndShow;
    public static readonly int ID;
    public static readonly int Show;
    public static readonly int Start;

    static ExlField_MeleeWorldOpen()
    {
        ExlData exlData = ExlDataMgr.MeleeWorldOpen;
        if(exlData != null)
        {
            exlData.GetFieldByName("End", out End);
            exlData.GetFieldByName("EndShow", out EndShow);
            exlData.GetFieldByName("ID", out ID);
            exlData.GetFieldByName("Show", out Show);
            exlData.GetFieldByName("Start", out Start);
        }
    }

    /// <summary>
    /// The schedule of one week of the four-week cycle (0 to 3): rows are in week order.
    /// </summary>
    public static ExlRow GetMeleeActivityLine(int week)
    {
        return ExlDataMgr.MeleeWorldOpen.GetRowByIndex(week);
    }
}

public class ExlField_PirateRnd
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.PirateRnd is null they all
    /// stay 0.
    /// </summary>
    public static readonly int AttackLevel;
    public static readonly int MaxLevel;
    public static readonly int MinLevel;
    public static readonly int Pro;

    static ExlField_PirateRnd()
    {
        ExlData exlData = ExlDataMgr.PirateRnd;
        if(exlData != null)
        {
            exlData.GetFieldByName("AttackLevel", out AttackLevel);
            exlData.GetFieldByName("MaxLevel", out MaxLevel);
            exlData.GetFieldByName("MinLevel", out MinLevel);
            exlData.GetFieldByName("Pro", out Pro);
        }
    }

    /// <summary>
    /// Rows are keyed by the stronghold level the pirate levels are drawn for
    /// (PirateMgr.StrongHoldLevelForPirate).
    /// </summary>
    static ExlRow GetCurrentRow()
    {
        return ExlDataMgr.PirateRnd.GetRowById(Game.PirateMgr.StrongHoldLevelForPirate);
    }

    public static int GetMinLevel()
    {
        ExlRow row = GetCurrentRow();
        if (row == null)
            return 0;
        return (int)row.GetRowField(MinLevel);
    }

    public static int GetMaxLevel()
    {
        ExlRow row = GetCurrentRow();
        if (row == null)
            return 0;
        return (int)row.GetRowField(MaxLevel);
    }

    /// <summary>
    /// The comma-separated weights of the pirate levels from MinLevel up.
    /// </summary>
    public static string GetPro()
    {
        ExlRow row = GetCurrentRow();
        if (row == null)
            return string.Empty;
        return row.GetRowField(Pro).ToString();
    }

    public static int GetAttackLevel()
    {
        ExlRow row = GetCurrentRow();
        if (row == null)
            return 0;
        return (int)row.GetRowField(AttackLevel);
    }
}

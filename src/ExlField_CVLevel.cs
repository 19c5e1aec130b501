public class ExlField_CVLevel
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.CVLevel is null they all
    /// stay 0.
    /// </summary>
    public static readonly int Level;
    public static readonly int MaxExp;
    public static readonly int Quality;
    public static readonly int SkillPoint;

    static ExlField_CVLevel()
    {
        ExlData exlData = ExlDataMgr.CVLevel;
        if(exlData != null)
        {
            exlData.GetFieldByName("Level", out Level);
            exlData.GetFieldByName("MaxExp", out MaxExp);
            exlData.GetFieldByName("Quality", out Quality);
            exlData.GetFieldByName("SkillPoint", out SkillPoint);
        }
    }

    /// <summary>
    /// The row of a carrier quality at a level, or null.
    /// </summary>
    static ExlRow GetLevelRow(int quality, int level)
    {
        ExlData data = ExlDataMgr.CVLevel;
        for (int i = 0; i < data.GetRowCount(); i++)
        {
            ExlRow row = data.GetRowByIndex(i);
            if ((int)row.GetRowField(Quality) == quality && (int)row.GetRowField(Level) == level)
                return row;
        }
        return null;
    }

    /// <summary>
    /// The highest level in the table.
    /// </summary>
    public static int GetMaxCVLevel()
    {
        int max = 0;
        ExlData data = ExlDataMgr.CVLevel;
        for (int i = 0; i < data.GetRowCount(); i++)
        {
            int level = (int)data.GetRowByIndex(i).GetRowField(Level);
            if (level > max)
                max = level;
        }
        return max;
    }

    /// <summary>
    /// Experience that fills one level; 0 when the level has no row.
    /// </summary>
    public static long GetMaxExpByLv(int quality, long level)
    {
        ExlRow row = GetLevelRow(quality, (int)level);
        if (row == null)
            return 0;
        return long.Parse(row.GetRowField(MaxExp).ToString());
    }

    /// <summary>
    /// Experience still needed from the start of this level to the top level: the MaxExp of every
    /// level from this one up to the one below the top.
    /// </summary>
    public static long GetMaxLevelMaxExp(int quality, long level)
    {
        long total = 0;
        int maxLevel = GetMaxCVLevel();
        for (int lv = (int)level; lv < maxLevel; lv++)
        {
            total += GetMaxExpByLv(quality, lv);
        }
        return total;
    }

    /// <summary>
    /// Skill points a carrier of this quality has at this level; 0 when there is no row.
    /// </summary>
    public static int GetSkillPoint(long level, int quality)
    {
        ExlRow row = GetLevelRow(quality, (int)level);
        if (row == null)
            return 0;
        return (int)row.GetRowField(SkillPoint);
    }
}

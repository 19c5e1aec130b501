/// <summary>
/// Reads single cells of the ExlDataMgr.WorldBoss table by a long id narrowed to int, using column
/// indexes resolved by name in the static constructor on first use of the class. A missing row
/// gives 0 for the boss id and an empty string for the texts. Material is returned as raw cell
/// text, while BossName goes through ExlDataMgr.GetTranslation.
/// </summary>
public class ExlField_WorldBoss
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.WorldBoss is null they all
    /// stay 0.
    /// </summary>
    public static readonly int AddTime;
    public static readonly int BossID;
    public static readonly int BossName;
    public static readonly int EndTime;
    public static readonly int Material;
    public static readonly int ShowTime;
    public static readonly int StartTime;

    static ExlField_WorldBoss()
    {
        ExlData exlData = ExlDataMgr.WorldBoss;
        if(exlData != null)
        {
            exlData.GetFieldByName("AddTime", out AddTime);
            exlData.GetFieldByName("BossID", out BossID);
            exlData.GetFieldByName("BossName", out BossName);
            exlData.GetFieldByName("EndTime", out EndTime);
            exlData.GetFieldByName("Material", out Material);
            exlData.GetFieldByName("ShowTime", out ShowTime);
            exlData.GetFieldByName("StartTime", out StartTime);
        }
    }

    public static int GetBossIDById(long id)
    {
        // A result of 0 can mean either that there is no row or that the row's BossID cell holds
        // 0.
        ExlRow row = ExlDataMgr.WorldBoss.GetRowById((int)id);
        if (row == null)
            return 0;
        return (int)row.GetRowField(BossID);
    }

    public static string GetWorldBossMaterial(long id)
    {
        ExlRow row = ExlDataMgr.WorldBoss.GetRowById((int)id);
        if (row == null)
            return string.Empty;
        return row.GetRowField(Material).ToString();
    }

    public static string GetWorldBossName(long id)
    {
        ExlRow row = ExlDataMgr.WorldBoss.GetRowById((int)id);
        if (row == null)
            return string.Empty;
        // Only the name is translated; GetWorldBossMaterial above returns its cell unchanged.
        return ExlDataMgr.GetTranslation(row.GetRowField(BossName).ToString());
    }
}

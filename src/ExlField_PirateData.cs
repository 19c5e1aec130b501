public class ExlField_PirateData
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.PirateData is null they
    /// all stay 0.
    /// </summary>
    public static readonly int AttackType;
    public static readonly int CVID;
    public static readonly int Pirate_LV;
    public static readonly int PirateTypeName;
    public static readonly int RallyCount;

    static ExlField_PirateData()
    {
        ExlData exlData = ExlDataMgr.PirateData;
        if(exlData != null)
        {
            exlData.GetFieldByName("AttackType", out AttackType);
            exlData.GetFieldByName("CVID", out CVID);
            exlData.GetFieldByName("Pirate_LV", out Pirate_LV);
            exlData.GetFieldByName("PirateTypeName", out PirateTypeName);
            exlData.GetFieldByName("RallyCount", out RallyCount);
        }
    }

    /// <summary>
    /// Pirate ids are num * 21 + level, as the callers build them.
    /// </summary>
    public static int GetCVIdByPirateId(int id)
    {
        ExlRow row = ExlDataMgr.PirateData.GetRowById(id);
        if (row == null)
            return 0;
        return (int)row.GetRowField(CVID);
    }

    public static string GetPirateFactionByID(int id)
    {
        ExlRow row = ExlDataMgr.PirateData.GetRowById(id);
        if (row == null)
            return string.Empty;
        return ExlDataMgr.GetTranslation(row.GetRowField(PirateTypeName).ToString());
    }

    /// <summary>
    /// How many fleets the pirate takes; above 1 it is a rally pirate. 0 when there is no row.
    /// </summary>
    public static int GetRallyCountByID(int id)
    {
        ExlRow row = ExlDataMgr.PirateData.GetRowById(id);
        if (row == null)
            return 0;
        return (int)row.GetRowField(RallyCount);
    }

    public static bool IsRallyPirate(int level, int num)
    {
        return GetRallyCountByID(num * 21 + level) > 1;
    }
}

/// <summary>
/// Reads the ExlDataMgr.WorldBuilding table, either one row by id or through linear scans that
/// return the first row matching BossID, WorldBuildingType or a computed PirateID. Pirate rows are
/// found through GetPirateLine, which builds the pirate id from a level and a number. GetPirateRes
/// and GetPirateMaterialRes each run that scan and read one cell of the row it finds. Column
/// indexes come from the static constructor, which runs on first use of the class, so the table has
/// to be loaded before then or every index stays 0.
/// </summary>
public class ExlField_WorldBuilding
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.WorldBuilding is null they
    /// all stay 0.
    /// </summary>
    public static readonly int BossID;
    public static readonly int EffectLayer;
    public static readonly int EffectRes;
    public static readonly int EffectScale;
    public static readonly int EffectX;
    public static readonly int EffectY;
    public static readonly int ID;
    public static readonly int MaterialRes;
    public static readonly int Name;
    public static readonly int PirateID;
    public static readonly int PirateRotation;
    public static readonly int PirateScale;
    public static readonly int Res;
    public static readonly int Scale;
    public static readonly int ShadowRes;
    public static readonly int ShadowScale;
    public static readonly int ShadowShakeAsset;
    public static readonly int ShakeAsset;
    public static readonly int WaterScale;
    public static readonly int WorldBuilding_Max;
    public static readonly int WorldBuilding_Min;
    public static readonly int WorldBuildingType;
    public static readonly int X;
    public static readonly int Y;

    static ExlField_WorldBuilding()
    {
        ExlData exlData = ExlDataMgr.WorldBuilding;
        if(exlData != null)
        {
            exlData.GetFieldByName("BossID", out BossID);
            exlData.GetFieldByName("EffectLayer", out EffectLayer);
            exlData.GetFieldByName("EffectRes", out EffectRes);
            exlData.GetFieldByName("EffectScale", out EffectScale);
            exlData.GetFieldByName("EffectX", out EffectX);
            exlData.GetFieldByName("EffectY", out EffectY);
            exlData.GetFieldByName("ID", out ID);
            exlData.GetFieldByName("MaterialRes", out MaterialRes);
            exlData.GetFieldByName("Name", out Name);
            exlData.GetFieldByName("PirateID", out PirateID);
            exlData.GetFieldByName("PirateRotation", out PirateRotation);
            exlData.GetFieldByName("PirateScale", out PirateScale);
            exlData.GetFieldByName("Res", out Res);
            exlData.GetFieldByName("Scale", out Scale);
            exlData.GetFieldByName("ShadowRes", out ShadowRes);
            exlData.GetFieldByName("ShadowScale", out ShadowScale);
            exlData.GetFieldByName("ShadowShakeAsset", out ShadowShakeAsset);
            exlData.GetFieldByName("ShakeAsset", out ShakeAsset);
            exlData.GetFieldByName("WaterScale", out WaterScale);
            exlData.GetFieldByName("WorldBuilding_Max", out WorldBuilding_Max);
            exlData.GetFieldByName("WorldBuilding_Min", out WorldBuilding_Min);
            exlData.GetFieldByName("WorldBuildingType", out WorldBuildingType);
            exlData.GetFieldByName("X", out X);
            exlData.GetFieldByName("Y", out Y);
        }
    }

    public static string GetBuildingNameById(long id)
    {
        // The long id is narrowed to int, and a missing row gives an empty string.
        ExlRow row = ExlDataMgr.WorldBuilding.GetRowById((int)id);
        if (row == null)
            return string.Empty;
        return ExlDataMgr.GetTranslation(row.GetRowField(Name).ToString());
    }

    /// <summary>
    /// The translated name of the first building of a type; empty when there is none.
    /// </summary>
    public static string GetBuildingNameByType(long type)
    {
        ExlData data = ExlDataMgr.WorldBuilding;
        for (int i = 0; i < data.GetRowCount(); i++)
        {
            ExlRow row = data.GetRowByIndex(i);
            // The int cell is widened to long for the comparison with type. The first matching row
            // in table order wins, so later rows of the same type are never named.
            if ((int)row.GetRowField(WorldBuildingType) == type)
                return ExlDataMgr.GetTranslation(row.GetRowField(Name).ToString());
        }
        return string.Empty;
    }

    /// <summary>
    /// The id of the building a world boss stands on; 0 when there is none.
    /// </summary>
    public static int GetIDByBossID(int bossId)
    {
        ExlData data = ExlDataMgr.WorldBuilding;
        for (int i = 0; i < data.GetRowCount(); i++)
        {
            ExlRow row = data.GetRowByIndex(i);
            // The scan stops at the first row whose BossID equals bossId. It returns 0 both when
            // no row matches and when the matching row's ID is 0.
            if ((int)row.GetRowField(BossID) == bossId)
                return (int)row.GetRowField(ID);
        }
        return 0;
    }

    /// <summary>
    /// The building row of a pirate (PirateID num * 21 + level, as the callers build pirate ids),
    /// or null.
    /// </summary>
    public static ExlRow GetPirateLine(int level, int num)
    {
        // For example, num 2 and level 5 give 2 * 21 + 5 = 47. Each (num, level) pair maps to its
        // own id only while level stays within 0 to 20; num 1 with level 0 and num 0 with level 21
        // both give 21.
        int pirateId = num * 21 + level;
        ExlData data = ExlDataMgr.WorldBuilding;
        for (int i = 0; i < data.GetRowCount(); i++)
        {
            ExlRow row = data.GetRowByIndex(i);
            // The first row in table order with that PirateID is returned, and every call walks
            // the table from the start.
            if ((int)row.GetRowField(PirateID) == pirateId)
                return row;
        }
        return null;
    }

    public static string GetPirateRes(int level, int num)
    {
        // Both pirate getters repeat the full scan in GetPirateLine, so reading Res and
        // MaterialRes for the same pirate walks the table twice.
        ExlRow row = GetPirateLine(level, num);
        if (row == null)
            return string.Empty;
        return row.GetRowField(Res).ToString();
    }

    public static string GetPirateMaterialRes(int level, int num)
    {
        ExlRow row = GetPirateLine(level, num);
        if (row == null)
            return string.Empty;
        return row.GetRowField(MaterialRes).ToString();
    }
}

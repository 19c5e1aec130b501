/// <summary>
/// Looks up a Building row by building type and returns one cell from it. Name and info-title cells
/// are translation keys passed through ExlDataMgr.GetTranslation. The icon comes back as raw text,
/// and the description and unlock effect come back as ints unboxed from their cells. With no row,
/// the text getters give an empty string and the int getters give 0, except the three info-title
/// getters, which give "0". Those three share GetInfoTitle and differ only in the column index they
/// pass. The Upgrade column names a building's upgrade table, and
/// ExlField_BuildingUpgradeCommon.Init takes that name to resolve the shared upgrade columns.
/// </summary>
public class ExlField_Building
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.Building is null they all
    /// stay 0.
    /// </summary>
    public static readonly int BuildingID;
    public static readonly int BuildingName;
    public static readonly int ClickMusic;
    public static readonly int Description;
    public static readonly int Icon;
    public static readonly int InfoIf_1;
    public static readonly int InfoIf_2;
    public static readonly int InfoIf_3;
    public static readonly int InfoTitle_1;
    public static readonly int InfoTitle_2;
    public static readonly int InfoTitle_3;
    public static readonly int LevelMusic;
    public static readonly int music;
    public static readonly int Prefabs;
    public static readonly int Res_1;
    public static readonly int Res_2;
    public static readonly int Res_3;
    public static readonly int UnlockEffectId;
    public static readonly int Upgrade;

    static ExlField_Building()
    {
        ExlData exlData = ExlDataMgr.Building;
        if(exlData != null)
        {
            exlData.GetFieldByName("BuildingID", out BuildingID);
            exlData.GetFieldByName("BuildingName", out BuildingName);
            exlData.GetFieldByName("ClickMusic", out ClickMusic);
            exlData.GetFieldByName("Description", out Description);
            exlData.GetFieldByName("Icon", out Icon);
            exlData.GetFieldByName("InfoIf_1", out InfoIf_1);
            exlData.GetFieldByName("InfoIf_2", out InfoIf_2);
            exlData.GetFieldByName("InfoIf_3", out InfoIf_3);
            exlData.GetFieldByName("InfoTitle_1", out InfoTitle_1);
            exlData.GetFieldByName("InfoTitle_2", out InfoTitle_2);
            exlData.GetFieldByName("InfoTitle_3", out InfoTitle_3);
            exlData.GetFieldByName("LevelMusic", out LevelMusic);
            exlData.GetFieldByName("music", out music);
            exlData.GetFieldByName("Prefabs", out Prefabs);
            exlData.GetFieldByName("Res_1", out Res_1);
            exlData.GetFieldByName("Res_2", out Res_2);
            exlData.GetFieldByName("Res_3", out Res_3);
            exlData.GetFieldByName("UnlockEffectId", out UnlockEffectId);
            exlData.GetFieldByName("Upgrade", out Upgrade);
        }
    }

    /// <summary>
    /// The text id of the building's description; 0 when the type has no row.
    /// </summary>
    public static int GetBuildingDescription(int type)
    {
        ExlRow row = ExlDataMgr.Building.GetRowById(type);
        if (row == null)
            return 0;
        return (int)row.GetRowField(Description);
    }

    public static string GetBuildingIcon(int type)
    {
        ExlRow row = ExlDataMgr.Building.GetRowById(type);
        if (row == null)
            return string.Empty;
        return row.GetRowField(Icon).ToString();
    }

    public static string GetBuildingName(int type)
    {
        ExlRow row = ExlDataMgr.Building.GetRowById(type);
        if (row == null)
            return string.Empty;
        return ExlDataMgr.GetTranslation(row.GetRowField(BuildingName).ToString());
    }

    /// <summary>
    /// The effect resource shown when the building can be unlocked; 0 when the type has no row.
    /// </summary>
    public static int GetBuildingUnlockEffectId(int type)
    {
        ExlRow row = ExlDataMgr.Building.GetRowById(type);
        if (row == null)
            return 0;
        return (int)row.GetRowField(UnlockEffectId);
    }

    /// <summary>
    /// The translated column title; "0" (no such column) comes back unchanged.
    /// </summary>
    public static string GetInfoTitle1(int type)
    {
        return GetInfoTitle(type, InfoTitle_1);
    }

    public static string GetInfoTitle2(int type)
    {
        return GetInfoTitle(type, InfoTitle_2);
    }

    public static string GetInfoTitle3(int type)
    {
        return GetInfoTitle(type, InfoTitle_3);
    }

    static string GetInfoTitle(int type, int field)
    {
        ExlRow row = ExlDataMgr.Building.GetRowById(type);
        if (row == null)
            return "0";
        return ExlDataMgr.GetTranslation(row.GetRowField(field).ToString());
    }
}

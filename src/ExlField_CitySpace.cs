/*
 * Reads the city space table through column indexes that the static constructor resolves once by
 * name from ExlDataMgr.CitySpace. GetClickEffectId looks a space up by its row id.
 * GetV3ForCanUnlockEffect scans the rows for a building type and turns that row's text position
 * into a Vector3.
 */
using UnityEngine;

public class ExlField_CitySpace
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.CitySpace is null they all
    /// stay 0.
    /// </summary>
    public static readonly int AnimIds;
    public static readonly int BuildingTextPos;
    public static readonly int BuildingTimePos;
    public static readonly int BuildingType;
    public static readonly int ClickEffectId;
    public static readonly int CoordinateX;
    public static readonly int CoordinateY;
    public static readonly int NeedBuildingId;
    public static readonly int NeedBuildingLv;
    public static readonly int NeedQuest;
    public static readonly int SpaceType;
    public static readonly int UnlockEffectPos;

    static ExlField_CitySpace()
    {
        ExlData exlData = ExlDataMgr.CitySpace;
        if(exlData != null)
        {
            exlData.GetFieldByName("AnimIds", out AnimIds);
            exlData.GetFieldByName("BuildingTextPos", out BuildingTextPos);
            exlData.GetFieldByName("BuildingTimePos", out BuildingTimePos);
            exlData.GetFieldByName("BuildingType", out BuildingType);
            exlData.GetFieldByName("ClickEffectId", out ClickEffectId);
            exlData.GetFieldByName("CoordinateX", out CoordinateX);
            exlData.GetFieldByName("CoordinateY", out CoordinateY);
            exlData.GetFieldByName("NeedBuildingId", out NeedBuildingId);
            exlData.GetFieldByName("NeedBuildingLv", out NeedBuildingLv);
            exlData.GetFieldByName("NeedQuest", out NeedQuest);
            exlData.GetFieldByName("SpaceType", out SpaceType);
            exlData.GetFieldByName("UnlockEffectPos", out UnlockEffectPos);
        }
    }

    /// <summary>
    /// Returns the ClickEffectId cell of the space with this row id, or 0 when no row has that id.
    /// </summary>
    public static int GetClickEffectId(int id)
    {
        ExlRow row = ExlDataMgr.CitySpace.GetRowById(id);
        if (row == null)
            return 0;
        return (int)row.GetRowField(ClickEffectId);
    }

    /// <summary>
    /// Where the can-unlock effect of a building type sits: the "x,y" UnlockEffectPos of the first
    /// space of that type; Vector3.zero when there is none.
    /// </summary>
    public static Vector3 GetV3ForCanUnlockEffect(int type)
    {
        ExlData data = ExlDataMgr.CitySpace;
        for (int i = 0; i < data.GetRowCount(); i++)
        {
            ExlRow row = data.GetRowByIndex(i);
            // Only the first matching row in table order is used, so later spaces of the same
            // building type never affect the result.
            if ((int)row.GetRowField(BuildingType) == type)
            {
                // The cell text is split on commas, and its first two parts become x and y, with z
                // fixed at 0; for example, "1.5,-2" gives (1.5, -2, 0).
                string[] pos = row.GetRowField(UnlockEffectPos).ToString().Split(',');
                return new Vector3(float.Parse(pos[0]), float.Parse(pos[1]), 0f);
            }
        }
        // Returned only when no row has this building type; a stored "0,0" position yields the
        // same value.
        return Vector3.zero;
    }
}

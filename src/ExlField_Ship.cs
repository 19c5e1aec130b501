/*
 * Reads the ExlDataMgr.Ship table in two ways: single-cell getters by id, and linear scans over
 * all rows that match on ShipType and Rank. Column indexes come from the static constructor, which
 * runs on first use of the class, so the table must be loaded by then or every index stays 0.
 * Names pass through ExlDataMgr.GetTranslation, while icons are returned as raw cell text.
 */
using System.Collections.Generic;

public class ExlField_Ship
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.Ship is null they all stay
    /// 0.
    /// </summary>
    public static readonly int Icon;
    public static readonly int Name;
    public static readonly int Rank;
    public static readonly int ShipId;
    public static readonly int ShipType;
    public static readonly int SquareResId;

    static ExlField_Ship()
    {
        ExlData exlData = ExlDataMgr.Ship;
        if(exlData != null)
        {
            exlData.GetFieldByName("Icon", out Icon);
            exlData.GetFieldByName("Name", out Name);
            exlData.GetFieldByName("Rank", out Rank);
            exlData.GetFieldByName("ShipId", out ShipId);
            exlData.GetFieldByName("ShipType", out ShipType);
            exlData.GetFieldByName("SquareResId", out SquareResId);
        }
    }

    /// <summary>
    /// The ids of every ship of a type, in table order.
    /// </summary>
    public static List<int> GetIdByType(int type)
    {
        List<int> list = new List<int>();
        ExlData data = ExlDataMgr.Ship;
        // Every row is visited, so the cost grows with the table size. A type with no rows gives
        // an empty list, never null.
        for (int i = 0; i < data.GetRowCount(); i++)
        {
            ExlRow row = data.GetRowByIndex(i);
            if ((int)row.GetRowField(ShipType) == type)
                list.Add((int)row.GetRowField(ShipId));
        }
        return list;
    }

    /// <summary>
    /// The id of the ship of a type at a rank; 0 when there is none.
    /// </summary>
    public static int GetIdByTypeRank(int type, int rank)
    {
        ExlData data = ExlDataMgr.Ship;
        for (int i = 0; i < data.GetRowCount(); i++)
        {
            ExlRow row = data.GetRowByIndex(i);
            // Only the first row in table order that matches both keys counts. For example, for
            // type 2 and rank 3 the scan stops at the first row with ShipType 2 and Rank 3 and
            // returns its ShipId, skipping any later row with the same pair.
            if ((int)row.GetRowField(ShipType) == type && (int)row.GetRowField(Rank) == rank)
                return (int)row.GetRowField(ShipId);
        }
        return 0;
    }

    public static string GetShipIcon(long id)
    {
        // The long id is narrowed to int before the lookup, as in GetShipName and GetShipTypeInt
        // below.
        ExlRow row = ExlDataMgr.Ship.GetRowById((int)id);
        if (row == null)
            return string.Empty;
        return row.GetRowField(Icon).ToString();
    }

    public static string GetShipName(long id)
    {
        ExlRow row = ExlDataMgr.Ship.GetRowById((int)id);
        if (row == null)
            return string.Empty;
        return ExlDataMgr.GetTranslation(row.GetRowField(Name).ToString());
    }

    public static int GetShipTypeInt(long id)
    {
        ExlRow row = ExlDataMgr.Ship.GetRowById((int)id);
        if (row == null)
            return 0;
        return (int)row.GetRowField(ShipType);
    }

    public static int GetSquareResId(int id)
    {
        ExlRow row = ExlDataMgr.Ship.GetRowById(id);
        if (row == null)
            return 0;
        return (int)row.GetRowField(SquareResId);
    }
}

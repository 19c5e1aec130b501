/// <summary>
/// Maps the column names of the AirPlane table to indexes once, then reads a plane's row by id (or
/// by index for the level cap) to give its attack, plane count, level cap, quality, stars and
/// resource path, each falling back to 0 or an empty string when no row matches. Number cells are
/// unboxed with an int cast, so those columns must be declared int in the table text.
/// </summary>
public class ExlField_AirPlane
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.AirPlane is null they all
    /// stay 0.
    /// </summary>
    public static readonly int Attack;
    public static readonly int Attack_Add;
    public static readonly int AttackWay;
    public static readonly int Buff_Activate;
    public static readonly int Buff_DataID;
    public static readonly int Buff_Quality;
    public static readonly int EquipTip;
    public static readonly int Item_Num;
    public static readonly int ItemBoxID;
    public static readonly int Level_Max;
    public static readonly int MaxNum;
    public static readonly int Need_Item;
    public static readonly int Need_Time;
    public static readonly int NeedUranium;
    public static readonly int NextID;
    public static readonly int Num;
    public static readonly int Num_Add;
    public static readonly int PlaneID;
    public static readonly int PlaneLevel;
    public static readonly int PlaneName;
    public static readonly int PlaneQuality;
    public static readonly int PlaneStart;
    public static readonly int PlaneType;
    public static readonly int PlaneTypeName;
    public static readonly int Res;

    static ExlField_AirPlane()
    {
        // ExlDataMgr.AirPlane is read once here, the first time any member of this class is
        // touched, so the table must be loaded before then.
        ExlData exlData = ExlDataMgr.AirPlane;
        if(exlData != null)
        {
            // GetFieldByName writes -1 when the table has no column of that name, so a missing
            // column leaves its index at -1 rather than the 0 of a null table.
            exlData.GetFieldByName("Attack", out Attack);
            exlData.GetFieldByName("Attack_Add", out Attack_Add);
            exlData.GetFieldByName("AttackWay", out AttackWay);
            exlData.GetFieldByName("Buff_Activate", out Buff_Activate);
            exlData.GetFieldByName("Buff_DataID", out Buff_DataID);
            exlData.GetFieldByName("Buff_Quality", out Buff_Quality);
            exlData.GetFieldByName("EquipTip", out EquipTip);
            exlData.GetFieldByName("Item_Num", out Item_Num);
            exlData.GetFieldByName("ItemBoxID", out ItemBoxID);
            exlData.GetFieldByName("Level_Max", out Level_Max);
            exlData.GetFieldByName("MaxNum", out MaxNum);
            exlData.GetFieldByName("Need_Item", out Need_Item);
            exlData.GetFieldByName("Need_Time", out Need_Time);
            exlData.GetFieldByName("NeedUranium", out NeedUranium);
            exlData.GetFieldByName("NextID", out NextID);
            exlData.GetFieldByName("Num", out Num);
            exlData.GetFieldByName("Num_Add", out Num_Add);
            exlData.GetFieldByName("PlaneID", out PlaneID);
            exlData.GetFieldByName("PlaneLevel", out PlaneLevel);
            exlData.GetFieldByName("PlaneName", out PlaneName);
            exlData.GetFieldByName("PlaneQuality", out PlaneQuality);
            exlData.GetFieldByName("PlaneStart", out PlaneStart);
            exlData.GetFieldByName("PlaneType", out PlaneType);
            exlData.GetFieldByName("PlaneTypeName", out PlaneTypeName);
            exlData.GetFieldByName("Res", out Res);
        }
    }

    /// <summary>
    /// Attack of a plane at a level: the level 1 value plus the per-level gain for each level above 1.
    /// 0 when the plane has no row.
    /// </summary>
    public static int GetAirPlaneAttack(int planeId, int level)
    {
        ExlRow row = ExlDataMgr.AirPlane.GetRowById(planeId);
        if (row == null)
            return 0;
        // Example: Attack 100, Attack_Add 15 and level 4 give 100 + 15 * 3 = 145, while level 1
        // gives just 100.
        return (int)row.GetRowField(Attack) + (int)row.GetRowField(Attack_Add) * (level - 1);
    }

    /// <summary>
    /// Number of planes at a level, worked out as GetAirPlaneAttack is.
    /// </summary>
    public static int GetAirPlaneNum(long planeId, int level)
    {
        // The long id is narrowed to int for the lookup because rows are keyed by int.
        ExlRow row = ExlDataMgr.AirPlane.GetRowById((int)planeId);
        if (row == null)
            return 0;
        // Example: Num 2, Num_Add 1 and level 3 give 2 + 1 * 2 = 4.
        return (int)row.GetRowField(Num) + (int)row.GetRowField(Num_Add) * (level - 1);
    }

    /// <summary>
    /// Level_Max of the row at this index; the planes share one level cap, so callers read row 0.
    /// </summary>
    public static int GetLevelMax(int index)
    {
        // An index outside the table gives a null row and so a cap of 0.
        ExlRow row = ExlDataMgr.AirPlane.GetRowByIndex(index);
        if (row == null)
            return 0;
        return (int)row.GetRowField(Level_Max);
    }

    public static int GetPlaneQuality(int planeId)
    {
        ExlRow row = ExlDataMgr.AirPlane.GetRowById(planeId);
        if (row == null)
            return 0;
        // The quality comes back as stored, so a result of 0 can mean a missing row or a stored 0.
        return (int)row.GetRowField(PlaneQuality);
    }

    /// <summary>
    /// The plane's star count (PlaneStart).
    /// </summary>
    public static int GetPlaneStartCount(int planeId)
    {
        ExlRow row = ExlDataMgr.AirPlane.GetRowById(planeId);
        if (row == null)
            return 0;
        return (int)row.GetRowField(PlaneStart);
    }

    public static string GetRes(int planeId)
    {
        ExlRow row = ExlDataMgr.AirPlane.GetRowById(planeId);
        if (row == null)
            return string.Empty;
        // ToString on the boxed cell gives the path as text.
        return row.GetRowField(Res).ToString();
    }
}

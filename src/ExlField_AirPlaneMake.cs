public class ExlField_AirPlaneMake
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.AirPlaneMake is null they
    /// all stay 0.
    /// </summary>
    public static readonly int ChipID;
    public static readonly int ChipQua;
    public static readonly int ChipStart;
    public static readonly int ChipType;
    public static readonly int MakePlaneID;
    public static readonly int NeedNum;
    public static readonly int Res;

    static ExlField_AirPlaneMake()
    {
        ExlData exlData = ExlDataMgr.AirPlaneMake;
        if(exlData != null)
        {
            exlData.GetFieldByName("ChipID", out ChipID);
            exlData.GetFieldByName("ChipQua", out ChipQua);
            exlData.GetFieldByName("ChipStart", out ChipStart);
            exlData.GetFieldByName("ChipType", out ChipType);
            exlData.GetFieldByName("MakePlaneID", out MakePlaneID);
            exlData.GetFieldByName("NeedNum", out NeedNum);
            exlData.GetFieldByName("Res", out Res);
        }
    }

    /// <summary>
    /// The plane a chip makes; 0 when the chip has no row.
    /// </summary>
    public static int GetMakePlaneID(int chipId)
    {
        ExlRow row = ExlDataMgr.AirPlaneMake.GetRowById(chipId);
        if (row == null)
            return 0;
        return (int)row.GetRowField(MakePlaneID);
    }

    public static string GetRes(int chipId)
    {
        ExlRow row = ExlDataMgr.AirPlaneMake.GetRowById(chipId);
        if (row == null)
            return string.Empty;
        return row.GetRowField(Res).ToString();
    }

    /// <summary>
    /// How many of the chip make one plane; at least 1.
    /// </summary>
    public static int GetNeedNum(int chipId)
    {
        ExlRow row = ExlDataMgr.AirPlaneMake.GetRowById(chipId);
        if (row == null)
            return 1;
        object cell = row.GetRowField(NeedNum);
        if (cell == null)
            return 1;
        int num = (int)cell;
        return num > 0 ? num : 1;
    }
}

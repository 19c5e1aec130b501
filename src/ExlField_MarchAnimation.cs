public class ExlField_MarchAnimation
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.MarchAnimation is null
    /// they all stay 0.
    /// </summary>
    public static readonly int _3DACRes;
    public static readonly int AngleMax;
    public static readonly int AngleMin;
    public static readonly int AtlasName;
    public static readonly int CVID;
    public static readonly int ShipColor;
    public static readonly int SpriteName;

    static ExlField_MarchAnimation()
    {
        ExlData exlData = ExlDataMgr.MarchAnimation;
        if(exlData != null)
        {
            exlData.GetFieldByName("_3DACRes", out _3DACRes);
            exlData.GetFieldByName("AngleMax", out AngleMax);
            exlData.GetFieldByName("AngleMin", out AngleMin);
            exlData.GetFieldByName("AtlasName", out AtlasName);
            exlData.GetFieldByName("CVID", out CVID);
            exlData.GetFieldByName("ShipColor", out ShipColor);
            exlData.GetFieldByName("SpriteName", out SpriteName);
        }
    }

    /// <summary>
    /// The animation row of a carrier heading at this angle: the row of that carrier whose
    /// [AngleMin, AngleMax) holds the angle; null when there is none.
    /// </summary>
    public static ExlRow getBattleLine(float angle, long cvId)
    {
        ExlData data = ExlDataMgr.MarchAnimation;
        for (int i = 0; i < data.GetRowCount(); i++)
        {
            ExlRow row = data.GetRowByIndex(i);
            if ((int)row.GetRowField(CVID) == cvId && angle >= (float)row.GetRowField(AngleMin) && angle < (float)row.GetRowField(AngleMax))
                return row;
        }
        return null;
    }
}

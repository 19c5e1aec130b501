public class ExlField_Guide
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.Guide is null they all
    /// stay 0.
    /// </summary>
    public static readonly int EnterCity;
    public static readonly int TouchParam_1;
    public static readonly int TouchType;

    static ExlField_Guide()
    {
        ExlData exlData = ExlDataMgr.Guide;
        if(exlData != null)
        {
            exlData.GetFieldByName("EnterCity", out EnterCity);
            exlData.GetFieldByName("TouchParam_1", out TouchParam_1);
            exlData.GetFieldByName("TouchType", out TouchType);
        }
    }

    /// <summary>
    /// The guide that starts on wounded ships (the one CityBuildingMgr also asks about); its
    /// TouchParam_1 is the number of wounded it waits for.
    /// </summary>
    const int WoundGuideId = 33;

    public static int GetWoundNum()
    {
        ExlRow row = ExlDataMgr.Guide.GetRowById(WoundGuideId);
        if (row == null)
            return 0;
        return int.Parse(row.GetRowField(TouchParam_1).ToString());
    }
}

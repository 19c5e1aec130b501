// Put basic custom definitions here
public class CVBaseItem
{
    //当前航母信息
    public net_pb.S2CAirCraftCarrier CurrCvInfo = null;
    /// <summary>
    /// These mirror CurrCvInfo and are refreshed together in UpdateCVBaseLevelInfo.
    /// </summary>
    public int CurLevel;
    public long CurrMaxExp;
    public int CurCVQuality = 2;

    public string SCVBaseLevel = string.Empty;
    public string SCVExpLevel = string.Empty;
}

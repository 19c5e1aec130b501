/// <summary>
/// Resolves the column indexes of the ExlDataMgr.Walk table by column name, once, on first use of
/// the class. The class has no lookups, only these indexes.
/// </summary>
public class ExlField_Walk
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.Walk is null they all stay
    /// 0.
    /// </summary>
    public static readonly int CoordinateX;
    public static readonly int CoordinateY;
    public static readonly int isStand;
    public static readonly int LinkID;
    public static readonly int SpeedAdd;
    public static readonly int SpotID;
    public static readonly int WalkID;

    static ExlField_Walk()
    {
        ExlData exlData = ExlDataMgr.Walk;
        if(exlData != null)
        {
            // The table must be in ExlDataMgr before any member of this class is first read,
            // because this constructor runs only once.
            exlData.GetFieldByName("CoordinateX", out CoordinateX);
            exlData.GetFieldByName("CoordinateY", out CoordinateY);
            exlData.GetFieldByName("isStand", out isStand);
            exlData.GetFieldByName("LinkID", out LinkID);
            exlData.GetFieldByName("SpeedAdd", out SpeedAdd);
            exlData.GetFieldByName("SpotID", out SpotID);
            exlData.GetFieldByName("WalkID", out WalkID);
        }
    }
}

/// <summary>
/// Resolves the WorldLand table's column names to column indexes so callers can pass these fields
/// to ExlRow.GetRowField instead of fixed positions.
/// </summary>
public class ExlField_WorldLand
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.WorldLand is null they all
    /// stay 0.
    /// </summary>
    public static readonly int ID;
    public static readonly int LandName;
    public static readonly int LandScale;
    public static readonly int LandType;
    public static readonly int Res;
    public static readonly int Rotation;
    public static readonly int WaterScale;
    public static readonly int X;
    public static readonly int Y;

    /// <summary>
    /// Runs once, before any field is first read, and static readonly fields can only be assigned
    /// here, so GetFieldByName writes them directly through out.
    /// </summary>
    static ExlField_WorldLand()
    {
        ExlData exlData = ExlDataMgr.WorldLand;
        if(exlData != null)
        {
            // Each lookup is independent; the text must match the table's column name exactly.
            exlData.GetFieldByName("ID", out ID);
            exlData.GetFieldByName("LandName", out LandName);
            exlData.GetFieldByName("LandScale", out LandScale);
            exlData.GetFieldByName("LandType", out LandType);
            exlData.GetFieldByName("Res", out Res);
            exlData.GetFieldByName("Rotation", out Rotation);
            exlData.GetFieldByName("WaterScale", out WaterScale);
            exlData.GetFieldByName("X", out X);
            exlData.GetFieldByName("Y", out Y);
        }
    }
}

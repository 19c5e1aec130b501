public class ExlField_MeleeWorldUnlock
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.MeleeWorldUnlock is null
    /// they all stay 0.
    /// </summary>
    public static readonly int ID;
    public static readonly int Xmax;
    public static readonly int Xmin;
    public static readonly int Ymax;
    public static readonly int Ymin;

    static ExlField_MeleeWorldUnlock()
    {
        ExlData exlData = ExlDataMgr.MeleeWorldUnlock;
        if(exlData != null)
        {
            exlData.GetFieldByName("ID", out ID);
            exlData.GetFieldByName("Xmax", out Xmax);
            exlData.GetFieldByName("Xmin", out Xmin);
            exlData.GetFieldByName("Ymax", out Ymax);
            exlData.GetFieldByName("Ymin", out Ymin);
        }
    }
}

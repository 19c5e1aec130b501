public class ExlField_PlaneLevel
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.PlaneLevel is null they
    /// all stay 0.
    /// </summary>
    public static readonly int Material_Num;
    public static readonly int Need_Material;
    public static readonly int NeedUranium;
    public static readonly int PlaneExp;
    public static readonly int PlaneLevel;
    public static readonly int PlaneType;

    static ExlField_PlaneLevel()
    {
        ExlData exlData = ExlDataMgr.PlaneLevel;
        if(exlData != null)
        {
            exlData.GetFieldByName("Material_Num", out Material_Num);
            exlData.GetFieldByName("Need_Material", out Need_Material);
            exlData.GetFieldByName("NeedUranium", out NeedUranium);
            exlData.GetFieldByName("PlaneExp", out PlaneExp);
            exlData.GetFieldByName("PlaneLevel", out PlaneLevel);
            exlData.GetFieldByName("PlaneType", out PlaneType);
        }
    }

    /// <summary>
    /// PlaneExp of the first row of this level; 0 when there is none.
    /// </summary>
    public static int GetPlaneExp(int level)
    {
        ExlData data = ExlDataMgr.PlaneLevel;
        for (int i = 0; i < data.GetRowCount(); i++)
        {
            ExlRow row = data.GetRowByIndex(i);
            if ((int)row.GetRowField(PlaneLevel) == level)
                return (int)row.GetRowField(PlaneExp);
        }
        return 0;
    }
}

/// <summary>
/// Resolves the Material table's column indexes by name once, then reads single cells of a row
/// found by id. GetExp and GetRes both look the row up with GetRowById and read it through these
/// index fields. C# runs the static constructor before either method's first call, so the indexes
/// are set by then. A missing row gives 0 or an empty string instead of a value.
/// </summary>
public class ExlField_Material
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.Material is null they all
    /// stay 0.
    /// </summary>
    public static readonly int CombineID;
    public static readonly int Exp;
    public static readonly int GetWay;
    public static readonly int GetWay_2;
    public static readonly int GuidePirate;
    public static readonly int ID;
    public static readonly int MaterialLevel;
    public static readonly int Name;
    public static readonly int Res;

    static ExlField_Material()
    {
        ExlData exlData = ExlDataMgr.Material;
        if(exlData != null)
        {
            exlData.GetFieldByName("CombineID", out CombineID);
            exlData.GetFieldByName("Exp", out Exp);
            exlData.GetFieldByName("GetWay", out GetWay);
            exlData.GetFieldByName("GetWay_2", out GetWay_2);
            exlData.GetFieldByName("GuidePirate", out GuidePirate);
            exlData.GetFieldByName("ID", out ID);
            exlData.GetFieldByName("MaterialLevel", out MaterialLevel);
            exlData.GetFieldByName("Name", out Name);
            exlData.GetFieldByName("Res", out Res);
        }
    }

    public static int GetExp(int id)
    {
        ExlRow row = ExlDataMgr.Material.GetRowById(id);
        if (row == null)
            return 0;
        // The cast unboxes the cell, so the Exp column must hold a boxed int; a cell of any other
        // type throws InvalidCastException.
        return (int)row.GetRowField(Exp);
    }

    public static string GetRes(int id)
    {
        ExlRow row = ExlDataMgr.Material.GetRowById(id);
        if (row == null)
            return string.Empty;
        // ToString turns whatever the Res cell holds into text, so this works whatever type that
        // column stores.
        return row.GetRowField(Res).ToString();
    }
}

public class ExlField_BuffData
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.BuffData is null they all
    /// stay 0.
    /// </summary>
    public static readonly int BufferObj;
    public static readonly int BuffID;
    public static readonly int Des;
    public static readonly int Name;

    static ExlField_BuffData()
    {
        ExlData exlData = ExlDataMgr.BuffData;
        if(exlData != null)
        {
            exlData.GetFieldByName("BufferObj", out BufferObj);
            exlData.GetFieldByName("BuffID", out BuffID);
            exlData.GetFieldByName("Des", out Des);
            exlData.GetFieldByName("Name", out Name);
        }
    }

    public static string GetBuffDataNameById(int id)
    {
        ExlRow row = ExlDataMgr.BuffData.GetRowById(id);
        if (row == null)
            return string.Empty;
        return ExlDataMgr.GetTranslation(row.GetRowField(Name).ToString());
    }

    public static string GetBuffDataDesById(int id)
    {
        ExlRow row = ExlDataMgr.BuffData.GetRowById(id);
        if (row == null)
            return string.Empty;
        return ExlDataMgr.GetTranslation(row.GetRowField(Des).ToString());
    }

    /// <summary>
    /// The Buffer table id the buff data belongs to; 0 when there is no row.
    /// </summary>
    public static int GetBuffIDById(int id)
    {
        ExlRow row = ExlDataMgr.BuffData.GetRowById(id);
        if (row == null)
            return 0;
        return (int)row.GetRowField(BuffID);
    }

    /// <summary>
    /// What the buff acts on (1 is attack); 0 when there is no row.
    /// </summary>
    public static int GetBufferObjById(int id)
    {
        ExlRow row = ExlDataMgr.BuffData.GetRowById(id);
        if (row == null)
            return 0;
        return (int)row.GetRowField(BufferObj);
    }
}

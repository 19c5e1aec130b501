public class ExlField_PowerUp
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.PowerUp is null they all
    /// stay 0.
    /// </summary>
    public static readonly int ButtonName;
    public static readonly int Context;
    public static readonly int ID;
    public static readonly int JumpPrefab;
    public static readonly int Res;
    public static readonly int Title;

    static ExlField_PowerUp()
    {
        ExlData exlData = ExlDataMgr.PowerUp;
        if(exlData != null)
        {
            exlData.GetFieldByName("ButtonName", out ButtonName);
            exlData.GetFieldByName("Context", out Context);
            exlData.GetFieldByName("ID", out ID);
            exlData.GetFieldByName("JumpPrefab", out JumpPrefab);
            exlData.GetFieldByName("Res", out Res);
            exlData.GetFieldByName("Title", out Title);
        }
    }
}

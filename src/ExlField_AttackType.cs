public class ExlField_AttackType
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.AttackType is null they
    /// all stay 0.
    /// </summary>
    public static readonly int Enemy_Eff;
    public static readonly int Enemy_Show;
    public static readonly int Info;

    static ExlField_AttackType()
    {
        ExlData exlData = ExlDataMgr.AttackType;
        if(exlData != null)
        {
            exlData.GetFieldByName("Enemy_Eff", out Enemy_Eff);
            exlData.GetFieldByName("Enemy_Show", out Enemy_Show);
            exlData.GetFieldByName("Info", out Info);
        }
    }
}

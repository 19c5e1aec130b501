public class ExlField_Expression
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.Expression is null they
    /// all stay 0.
    /// </summary>
    public static readonly int ExpressionMark;
    public static readonly int Res;

    static ExlField_Expression()
    {
        ExlData exlData = ExlDataMgr.Expression;
        if(exlData != null)
        {
            exlData.GetFieldByName("ExpressionMark", out ExpressionMark);
            exlData.GetFieldByName("Res", out Res);
        }
    }
}

/// <summary>
/// Resolves the column indexes of the ExlDataMgr.Unlock table by column name, once, on first use of
/// the class. The class holds only these indexes and has no lookup methods of its own.
/// </summary>
public class ExlField_Unlock
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.Unlock is null they all
    /// stay 0.
    /// </summary>
    public static readonly int Necessary1_Lv;
    public static readonly int Necessary1ID;
    public static readonly int Necessary2_Lv;
    public static readonly int Necessary2ID;
    public static readonly int Necessary3_Lv;
    public static readonly int Necessary3ID;
    public static readonly int Res;
    public static readonly int SorWID;
    public static readonly int UnlockID;
    public static readonly int UnlockName;
    public static readonly int UnlockType;

    static ExlField_Unlock()
    {
        ExlData exlData = ExlDataMgr.Unlock;
        if(exlData != null)
        {
            // Each of the three NecessaryN columns gets two separate indexes, one for ID and one
            // for _Lv. Each call fills only its own field, so the order of the calls carries no
            // meaning, but every name string must match the table's column name.
            exlData.GetFieldByName("Necessary1_Lv", out Necessary1_Lv);
            exlData.GetFieldByName("Necessary1ID", out Necessary1ID);
            exlData.GetFieldByName("Necessary2_Lv", out Necessary2_Lv);
            exlData.GetFieldByName("Necessary2ID", out Necessary2ID);
            exlData.GetFieldByName("Necessary3_Lv", out Necessary3_Lv);
            exlData.GetFieldByName("Necessary3ID", out Necessary3ID);
            exlData.GetFieldByName("Res", out Res);
            exlData.GetFieldByName("SorWID", out SorWID);
            exlData.GetFieldByName("UnlockID", out UnlockID);
            exlData.GetFieldByName("UnlockName", out UnlockName);
            exlData.GetFieldByName("UnlockType", out UnlockType);
        }
    }
}

public class ExlField_RoleBoosts
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.RoleBoosts is null they
    /// all stay 0.
    /// </summary>
    public static readonly int AttributeID;
    public static readonly int BattleType;
    public static readonly int BoostsName;
    public static readonly int BoostType;
    public static readonly int CountType;
    public static readonly int CVHp;
    public static readonly int If_Show;
    public static readonly int ValueType;

    static ExlField_RoleBoosts()
    {
        ExlData exlData = ExlDataMgr.RoleBoosts;
        if(exlData != null)
        {
            exlData.GetFieldByName("AttributeID", out AttributeID);
            exlData.GetFieldByName("BattleType", out BattleType);
            exlData.GetFieldByName("BoostsName", out BoostsName);
            exlData.GetFieldByName("BoostType", out BoostType);
            exlData.GetFieldByName("CountType", out CountType);
            exlData.GetFieldByName("CVHp", out CVHp);
            exlData.GetFieldByName("If_Show", out If_Show);
            exlData.GetFieldByName("ValueType", out ValueType);
        }
    }

    public static string GetBoostsName(int id)
    {
        ExlRow row = ExlDataMgr.RoleBoosts.GetRowById(id);
        if (row == null)
            return string.Empty;
        return ExlDataMgr.GetTranslation(row.GetRowField(BoostsName).ToString());
    }

    /// <summary>
    /// ValueType of a boost (0 a value, 1 a ratio); 0 when there is no row.
    /// </summary>
    public static int GetValueType(int id)
    {
        ExlRow row = ExlDataMgr.RoleBoosts.GetRowById(id);
        if (row == null)
            return 0;
        return (int)row.GetRowField(ValueType);
    }

    /// <summary>
    /// ValueType of a boost that adds to carrier HP (CVHp 1); -1 for any other boost.
    /// </summary>
    public static int GetCVHpValueType(int id)
    {
        ExlRow row = ExlDataMgr.RoleBoosts.GetRowById(id);
        if (row == null || (int)row.GetRowField(CVHp) != 1)
            return -1;
        return (int)row.GetRowField(ValueType);
    }
}

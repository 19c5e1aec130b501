public class ExlField_CVSkillType
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.CVSkillType is null they
    /// all stay 0. One row a carrier skill: its id, name (translation key), icon and top level.
    /// </summary>
    public static readonly int SkillID;
    public static readonly int Name;
    public static readonly int Icon;
    public static readonly int MaxLv;

    static ExlField_CVSkillType()
    {
        ExlData exlData = ExlDataMgr.CVSkillType;
        if(exlData != null)
        {
            exlData.GetFieldByName("SkillID", out SkillID);
            exlData.GetFieldByName("Name", out Name);
            exlData.GetFieldByName("Icon", out Icon);
            exlData.GetFieldByName("MaxLv", out MaxLv);
        }
    }
}

/// <summary>
/// Resolves the column indexes of the ExlDataMgr.Skill table once, on first use of the class, so
/// that cells can be read by index instead of by name.
/// </summary>
public class ExlField_Skill
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.Skill is null they all
    /// stay 0.
    /// </summary>
    public static readonly int BonusID;
    public static readonly int BonusNum;
    public static readonly int NeedBuildLv;
    public static readonly int NeedElectric;
    public static readonly int NeedOil;
    public static readonly int NeedSkillID;
    public static readonly int NeedSkillLv;
    public static readonly int NeedTime;
    public static readonly int Skill_Lv;
    public static readonly int SkillID;

    static ExlField_Skill()
    {
        ExlData exlData = ExlDataMgr.Skill;
        if(exlData != null)
        {
            // Each index is looked up by its exact column name string, so renaming a column in the
            // table means changing the matching string here. The order of these calls does not
            // matter, since each one writes only its own field.
            exlData.GetFieldByName("BonusID", out BonusID);
            exlData.GetFieldByName("BonusNum", out BonusNum);
            exlData.GetFieldByName("NeedBuildLv", out NeedBuildLv);
            exlData.GetFieldByName("NeedElectric", out NeedElectric);
            exlData.GetFieldByName("NeedOil", out NeedOil);
            exlData.GetFieldByName("NeedSkillID", out NeedSkillID);
            exlData.GetFieldByName("NeedSkillLv", out NeedSkillLv);
            exlData.GetFieldByName("NeedTime", out NeedTime);
            exlData.GetFieldByName("Skill_Lv", out Skill_Lv);
            exlData.GetFieldByName("SkillID", out SkillID);
        }
    }
}

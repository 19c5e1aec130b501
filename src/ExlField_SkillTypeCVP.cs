public class ExlField_SkillTypeCVP
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.SkillTypeCVP is null they
    /// all stay 0.
    /// </summary>
    public static readonly int IconRes;
    public static readonly int SkillCVP_LvMax;
    public static readonly int SkillCVPName;
    public static readonly int SkillCVPQua;
    public static readonly int SkillCVPTip;

    static ExlField_SkillTypeCVP()
    {
        ExlData exlData = ExlDataMgr.SkillTypeCVP;
        if(exlData != null)
        {
            exlData.GetFieldByName("IconRes", out IconRes);
            exlData.GetFieldByName("SkillCVP_LvMax", out SkillCVP_LvMax);
            exlData.GetFieldByName("SkillCVPName", out SkillCVPName);
            exlData.GetFieldByName("SkillCVPQua", out SkillCVPQua);
            exlData.GetFieldByName("SkillCVPTip", out SkillCVPTip);
        }
    }
}

public class ExlField_SkillCVP
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.SkillCVP is null they all
    /// stay 0.
    /// </summary>
    public static readonly int Level;
    public static readonly int NeedCVPEXP;
    public static readonly int SkillID;

    static ExlField_SkillCVP()
    {
        ExlData exlData = ExlDataMgr.SkillCVP;
        if(exlData != null)
        {
            exlData.GetFieldByName("Level", out Level);
            exlData.GetFieldByName("NeedCVPEXP", out NeedCVPEXP);
            exlData.GetFieldByName("SkillID", out SkillID);
        }
    }

    /// <summary>
    /// The row of one alliance tower tech at one level, or null.
    /// </summary>
    public static ExlRow GetRowByIdAndLv(int id, int level)
    {
        ExlData data = ExlDataMgr.SkillCVP;
        for (int i = 0; i < data.GetRowCount(); i++)
        {
            ExlRow row = data.GetRowByIndex(i);
            if ((int)row.GetRowField(SkillID) == id && (int)row.GetRowField(Level) == level)
                return row;
        }
        return null;
    }
}

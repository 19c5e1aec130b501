/// <summary>
/// Reads single cells of the ExlDataMgr.SkillType table by id, using column indexes resolved by
/// name in the static constructor on first use of the class. Icon text is returned as stored, while
/// Name and Tips pass through ExlDataMgr.GetTranslation.
/// </summary>
public class ExlField_SkillType
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.SkillType is null they all
    /// stay 0.
    /// </summary>
    public static readonly int Icon;
    public static readonly int Name;
    public static readonly int SkillID;
    public static readonly int SkillPlace;
    public static readonly int SkillType;
    public static readonly int Tips;

    static ExlField_SkillType()
    {
        ExlData exlData = ExlDataMgr.SkillType;
        if(exlData != null)
        {
            exlData.GetFieldByName("Icon", out Icon);
            exlData.GetFieldByName("Name", out Name);
            exlData.GetFieldByName("SkillID", out SkillID);
            exlData.GetFieldByName("SkillPlace", out SkillPlace);
            exlData.GetFieldByName("SkillType", out SkillType);
            exlData.GetFieldByName("Tips", out Tips);
        }
    }

    public static string GetSkillIcon(int id)
    {
        // A missing id gives string.Empty, not null, so the result can be used without a null
        // check.
        ExlRow row = ExlDataMgr.SkillType.GetRowById(id);
        if (row == null)
            return string.Empty;
        return row.GetRowField(Icon).ToString();
    }

    public static string GetSkillName(int id)
    {
        ExlRow row = ExlDataMgr.SkillType.GetRowById(id);
        if (row == null)
            return string.Empty;
        // Unlike GetSkillIcon, the cell's text is not returned as is but goes through
        // GetTranslation. Tips in GetTips below is handled the same way.
        return ExlDataMgr.GetTranslation(row.GetRowField(Name).ToString());
    }

    public static string GetTips(int id)
    {
        ExlRow row = ExlDataMgr.SkillType.GetRowById(id);
        if (row == null)
            return string.Empty;
        return ExlDataMgr.GetTranslation(row.GetRowField(Tips).ToString());
    }
}

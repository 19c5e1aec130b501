public class ExlField_EmpireQuest
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.EmpireQuest is null they
    /// all stay 0.
    /// </summary>
    public static readonly int Arg1;
    public static readonly int EmpireQuestType;
    public static readonly int Group;
    public static readonly int Referralguide;
    public static readonly int WeakGuideID;

    static ExlField_EmpireQuest()
    {
        ExlData exlData = ExlDataMgr.EmpireQuest;
        if(exlData != null)
        {
            exlData.GetFieldByName("Arg1", out Arg1);
            exlData.GetFieldByName("EmpireQuestType", out EmpireQuestType);
            exlData.GetFieldByName("Group", out Group);
            exlData.GetFieldByName("Referralguide", out Referralguide);
            exlData.GetFieldByName("WeakGuideID", out WeakGuideID);
        }
    }

    public static int GetGroup(int id)
    {
        ExlRow row = ExlDataMgr.EmpireQuest.GetRowById(id);
        if (row == null)
            return 0;
        return (int)row.GetRowField(Group);
    }

    /// <summary>
    /// The quest's Referralguide cell as text; empty when there is no row.
    /// </summary>
    public static string GetReferralguide(long id)
    {
        ExlRow row = ExlDataMgr.EmpireQuest.GetRowById((int)id);
        if (row == null)
            return string.Empty;
        return row.GetRowField(Referralguide).ToString();
    }

    /// <summary>
    /// Entry index of the quest's comma-separated WeakGuideID list; 0 when there is no such entry.
    /// </summary>
    public static int GetWeakGuideID(long id, int index)
    {
        ExlRow row = ExlDataMgr.EmpireQuest.GetRowById((int)id);
        if (row == null)
            return 0;
        string[] ids = row.GetRowField(WeakGuideID).ToString().Split(',');
        if (index < 0 || index >= ids.Length)
            return 0;
        return int.Parse(ids[index]);
    }
}

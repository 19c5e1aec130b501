public class ExlField_EpicQuest
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.EpicQuest is null they all
    /// stay 0.
    /// </summary>
    public static readonly int EpicGroup;
    public static readonly int Sort;
    public static readonly int Name;

    static ExlField_EpicQuest()
    {
        ExlData exlData = ExlDataMgr.EpicQuest;
        if(exlData != null)
        {
            exlData.GetFieldByName("EpicGroup", out EpicGroup);
            exlData.GetFieldByName("Sort", out Sort);
            exlData.GetFieldByName("Name", out Name);
        }
    }
}

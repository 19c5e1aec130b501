public class ExlField_WalkPeople
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.WalkPeople is null they
    /// all stay 0.
    /// </summary>
    public static readonly int ID;
    public static readonly int ResId1;
    public static readonly int ResId2;
    public static readonly int Speed;
    public static readonly int WalkID;

    static ExlField_WalkPeople()
    {
        ExlData exlData = ExlDataMgr.WalkPeople;
        if(exlData != null)
        {
            exlData.GetFieldByName("ID", out ID);
            exlData.GetFieldByName("ResId1", out ResId1);
            exlData.GetFieldByName("ResId2", out ResId2);
            exlData.GetFieldByName("Speed", out Speed);
            exlData.GetFieldByName("WalkID", out WalkID);
        }
    }

    /// <summary>
    /// The id of the first walker on a walk line; 0 when there is none.
    /// </summary>
    public static int GetWalkPeopleId(int walkId)
    {
        ExlData data = ExlDataMgr.WalkPeople;
        for (int i = 0; i < data.GetRowCount(); i++)
        {
            ExlRow row = data.GetRowByIndex(i);
            if ((int)row.GetRowField(WalkID) == walkId)
                return (int)row.GetRowField(ID);
        }
        return 0;
    }
}

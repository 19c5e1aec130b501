public class ExlField_LoginReward
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.LoginReward is null they
    /// all stay 0.
    /// </summary>
    public static readonly int CollectionTime;
    public static readonly int EndTime;
    public static readonly int ID;
    public static readonly int ItemId;
    public static readonly int ItemNumber;
    public static readonly int ItemType;
    public static readonly int MessageId;
    public static readonly int Push;

    static ExlField_LoginReward()
    {
        ExlData exlData = ExlDataMgr.LoginReward;
        if(exlData != null)
        {
            exlData.GetFieldByName("CollectionTime", out CollectionTime);
            exlData.GetFieldByName("EndTime", out EndTime);
            exlData.GetFieldByName("ID", out ID);
            exlData.GetFieldByName("ItemId", out ItemId);
            exlData.GetFieldByName("ItemNumber", out ItemNumber);
            exlData.GetFieldByName("ItemType", out ItemType);
            exlData.GetFieldByName("MessageId", out MessageId);
            exlData.GetFieldByName("Push", out Push);
        }
    }

    /// <summary>
    /// The reward due after this many hours: the ID of the last row, in table order, whose
    /// CollectionTime (hours after the first reward) has passed; 0 when none has.
    /// </summary>
    public static int GetRewardIdByTime(float hours)
    {
        int id = 0;
        ExlData data = ExlDataMgr.LoginReward;
        for (int i = 0; i < data.GetRowCount(); i++)
        {
            ExlRow row = data.GetRowByIndex(i);
            if ((float)row.GetRowField(CollectionTime) <= hours)
                id = (int)row.GetRowField(ID);
        }
        return id;
    }

    /// <summary>
    /// Hours after the first reward at which the whole event ends: the EndTime of the last row.
    /// </summary>
    public static int GetRewardEndTime()
    {
        ExlData data = ExlDataMgr.LoginReward;
        ExlRow row = data.GetRowByIndex(data.GetRowCount() - 1);
        if (row == null)
            return 0;
        return (int)row.GetRowField(EndTime);
    }
}

/// <summary>
/// Comparers for sorting lists of rows.
/// </summary>
public class AllianceSummaryStatsSort
{
    /// <summary>
    /// Mail rows newest first; rows of the same time by mail id, the higher first.
    /// </summary>
    public int MailListCompare(MailList a, MailList b)
    {
        if (a.CurTime > b.CurTime)
        {
            return -1;
        }
        if (a.CurTime < b.CurTime)
        {
            return 1;
        }
        if (a.MailId > b.MailId)
        {
            return -1;
        }
        if (a.MailId < b.MailId)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Timed queues by end time, the soonest first; queues ending together by index.
    /// </summary>
    public int QueueTimeCompare(net_pb.PBQueueTimeInfo a, net_pb.PBQueueTimeInfo b)
    {
        if (a.endTime != b.endTime)
        {
            return a.endTime < b.endTime ? -1 : 1;
        }
        return a.index.CompareTo(b.index);
    }
}

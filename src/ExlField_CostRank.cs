using System.Collections.Generic;
using net_pb;

public class ExlField_CostRank
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.CostRank is null they all
    /// stay 0.
    /// </summary>
    public static readonly int Goal;
    public static readonly int ID;
    public static readonly int PromotePayID;
    public static readonly int RewardID_1;
    public static readonly int RewardID_2;
    public static readonly int RewardID_3;
    public static readonly int RewardNUM_1;
    public static readonly int RewardNUM_2;
    public static readonly int RewardNUM_3;
    public static readonly int RewardType;
    /// <summary>
    /// The kind of row inside its promotion: 1 a score tier (Goal the score), 2 a rank range (Goal
    /// "from,to"), 3 the reward to claim.
    /// </summary>
    public static readonly int Type;

    static ExlField_CostRank()
    {
        ExlData exlData = ExlDataMgr.CostRank;
        if(exlData != null)
        {
            exlData.GetFieldByName("Goal", out Goal);
            exlData.GetFieldByName("ID", out ID);
            exlData.GetFieldByName("PromotePayID", out PromotePayID);
            exlData.GetFieldByName("RewardID_1", out RewardID_1);
            exlData.GetFieldByName("RewardID_2", out RewardID_2);
            exlData.GetFieldByName("RewardID_3", out RewardID_3);
            exlData.GetFieldByName("RewardNUM_1", out RewardNUM_1);
            exlData.GetFieldByName("RewardNUM_2", out RewardNUM_2);
            exlData.GetFieldByName("RewardNUM_3", out RewardNUM_3);
            exlData.GetFieldByName("RewardType", out RewardType);
            exlData.GetFieldByName("Type", out Type);
        }
    }

    /// <summary>
    /// Every row of one promotion (PromotePayID), in table order.
    /// </summary>
    public static List<ExlRow> GetEntryListsByType(long type)
    {
        return ExlDataMgr.CostRank.GetRowsByField(PromotePayID, type);
    }

    /// <summary>
    /// The row of one reward (ID) of one promotion (PromotePayID), or null.
    /// </summary>
    public static ExlRow GetRowByTypeAndId(long type, long id)
    {
        return ExlDataMgr.CostRank.GetRowByFields(PromotePayID, type, ID, id);
    }

    /// <summary>
    /// The item rewards (reward type 7, item id in arg1, count in arg2) of that row; an id of 0 or
    /// -1 is an empty reward column. Empty when there is no row.
    /// </summary>
    public static List<PBReward> GetRewardByTypeAndId(long type, long id)
    {
        ExlRow row = GetRowByTypeAndId(type, id);
        if (row == null)
            return new List<PBReward>();
        return row.GetItemRewards(new int[] { RewardID_1, RewardID_2, RewardID_3 }, new int[] { RewardNUM_1, RewardNUM_2, RewardNUM_3 });
    }

    /// <summary>
    /// The score of a tier row (Goal is text, since rank rows hold "from,to"); 0 when there is no row
    /// or its Goal is not a number.
    /// </summary>
    public static int GetGoalById(long id)
    {
        ExlRow row = ExlDataMgr.CostRank.GetRowById((int)id);
        if (row == null)
            return 0;
        int goal;
        int.TryParse(row.GetRowField(Goal).ToString(), out goal);
        return goal;
    }

    /// <summary>
    /// The most score tiers (Type 1 rows) any one promotion has, so one array of tiers fits every
    /// promotion.
    /// </summary>
    public static int GetTypeCount()
    {
        Dictionary<int, int> counts = new Dictionary<int, int>();
        int max = 0;
        ExlData data = ExlDataMgr.CostRank;
        for (int i = 0; i < data.GetRowCount(); i++)
        {
            ExlRow row = data.GetRowByIndex(i);
            if ((int)row.GetRowField(Type) != 1)
                continue;
            int promotePayId = (int)row.GetRowField(PromotePayID);
            int count;
            counts.TryGetValue(promotePayId, out count);
            count++;
            counts[promotePayId] = count;
            if (count > max)
                max = count;
        }
        return max;
    }
}

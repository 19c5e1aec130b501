using System.Collections.Generic;
using net_pb;

public class ExlField_TotalCost
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.TotalCost is null they all
    /// stay 0.
    /// </summary>
    public static readonly int Cost;
    public static readonly int ID;
    public static readonly int RewardID_1;
    public static readonly int RewardID_2;
    public static readonly int RewardID_3;
    public static readonly int RewardNUM_1;
    public static readonly int RewardNUM_2;
    public static readonly int RewardNUM_3;
    public static readonly int RewardType;
    public static readonly int Type;

    static ExlField_TotalCost()
    {
        ExlData exlData = ExlDataMgr.TotalCost;
        if(exlData != null)
        {
            exlData.GetFieldByName("Cost", out Cost);
            exlData.GetFieldByName("ID", out ID);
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
    /// Every row of one promotion (Type), in table order.
    /// </summary>
    public static List<ExlRow> GetEntryListsByType(long type)
    {
        return ExlDataMgr.TotalCost.GetRowsByField(Type, type);
    }

    /// <summary>
    /// The row of one reward (ID) of one promotion (Type), or null.
    /// </summary>
    public static ExlRow GetRowByTypeAndId(long type, long id)
    {
        return ExlDataMgr.TotalCost.GetRowByFields(Type, type, ID, id);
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
}

/// <summary>
/// Resolves the MeleeRank table's column indexes by name once, on first use of the class, so
/// callers can read a ranking row's cells through these fields. Rewards come in three numbered
/// slots, and each RewardID_n pairs with the RewardNUM_n of the same n: slot 2 is RewardID_2 with
/// RewardNUM_2.
/// </summary>
public class ExlField_MeleeRank
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.MeleeRank is null they all
    /// stay 0.
    /// </summary>
    public static readonly int RankingRange;
    public static readonly int RewardID_1;
    public static readonly int RewardID_2;
    public static readonly int RewardID_3;
    public static readonly int RewardNUM_1;
    public static readonly int RewardNUM_2;
    public static readonly int RewardNUM_3;
    public static readonly int Tier;

    static ExlField_MeleeRank()
    {
        ExlData exlData = ExlDataMgr.MeleeRank;
        if(exlData != null)
        {
            exlData.GetFieldByName("RankingRange", out RankingRange);
            exlData.GetFieldByName("RewardID_1", out RewardID_1);
            exlData.GetFieldByName("RewardID_2", out RewardID_2);
            exlData.GetFieldByName("RewardID_3", out RewardID_3);
            exlData.GetFieldByName("RewardNUM_1", out RewardNUM_1);
            exlData.GetFieldByName("RewardNUM_2", out RewardNUM_2);
            exlData.GetFieldByName("RewardNUM_3", out RewardNUM_3);
            exlData.GetFieldByName("Tier", out Tier);
        }
    }
}

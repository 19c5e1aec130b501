/// <summary>
/// One reward tier of a wonder points row, as ExlField_BermudaAward.GetResultByRow and
/// ExlField_MinMiraclePointReward.GetResultByRow give it: level 0 is the highest tier.
/// </summary>
public class RewardInfoResult
{
    public int id;
    public int num;
    public long targetPoint;
    public int level;
    public string nameStr;
    public int isEffect;
}

using ProtoBuf;

namespace net_pb
{
    /// <summary>
    /// A promotion reward's state (S2CPromotePayReward.state): 1 reached and ready to fetch, 2
    /// fetched.
    /// </summary>
    [ProtoContract(Name = @"ERewardFetchState")]
    public enum ERewardFetchState
    {
        [ProtoEnum(Name = @"REWARD_STATE_FETCH")]
        REWARD_STATE_FETCH = 1,

        [ProtoEnum(Name = @"REWARD_STATE_FETCHED")]
        REWARD_STATE_FETCHED = 2
    }
}

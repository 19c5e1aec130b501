/*
 * Pairs an integer rewardId with an integer state, and serves as the item type of
 * S2CPromotePay.rewards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CPromotePayReward")]
    public class S2CPromotePayReward : IExtensible
    {
        private int _rewardId;
        [ProtoMember(1, IsRequired = false, Name = @"rewardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int rewardId
        {
            get { return _rewardId; }
            set { _rewardId = value; }
        }
        /// <summary>
        /// state is an opaque int here. A state of 0 is not serialized, so a decoded message
        /// reports 0 both for an explicit 0 and for a missing field.
        /// </summary>
        private int _state;
        [ProtoMember(2, IsRequired = false, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

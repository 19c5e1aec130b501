/*
 * Protobuf message holding two repeated lists: rank rewards (tag 1) and target rewards (tag 2).
 * Nothing in this class links the two lists by index or key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CEventRewards")]
    public class S2CEventRewards : IExtensible
    {
        /// <summary>
        /// Both lists are readonly and created with the object, so callers add items rather than
        /// assign, and neither field is null.
        /// </summary>
        private readonly List<S2CEventRankReward> _rankRewards = new List<S2CEventRankReward>();
        [ProtoMember(1, Name = @"rankRewards", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<S2CEventRankReward> rankRewards
        {
            get { return _rankRewards; }
        }
        private readonly List<PBEventTargetReward> _rewards = new List<PBEventTargetReward>();
        [ProtoMember(2, Name = @"rewards", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBEventTargetReward> rewards
        {
            get { return _rewards; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

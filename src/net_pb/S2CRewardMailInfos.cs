/*
 * Carries a list of 64-bit ids in field 1 and a list of PBReward messages in field 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CRewardMailInfos")]
    public class S2CRewardMailInfos : IExtensible
    {
        /// <summary>
        /// The mails whose rewards were delivered, and the rewards themselves.
        /// </summary>
        private readonly List<long> _id = new List<long>();
        /// <summary>
        /// The two lists are decoded separately, and nothing here links an id to a reward by
        /// position, so their counts need not match.
        /// </summary>
        [ProtoMember(1, Name = @"id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public List<long> id
        {
            get { return _id; }
        }
        /// <summary>
        /// Each PBReward is a length-prefixed sub-message under tag 2, and the list is never null.
        /// </summary>
        private readonly List<PBReward> _rewards = new List<PBReward>();
        [ProtoMember(2, Name = @"rewards", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBReward> rewards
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

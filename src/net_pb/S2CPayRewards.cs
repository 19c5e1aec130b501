/*
 * Carries a repeated list of S2CPayReward messages as field 1 of a protobuf-net message, and keeps
 * any undeclared fields so they survive a re-encode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CPayRewards")]
    public class S2CPayRewards : IExtensible
    {
        /// <summary>
        /// Get-only and created up front, so the list is never null; decoding appends into it, and
        /// an empty list writes nothing.
        /// </summary>
        private readonly List<S2CPayReward> _payReward = new List<S2CPayReward>();
        [ProtoMember(1, Name = @"payReward", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<S2CPayReward> payReward
        {
            get { return _payReward; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

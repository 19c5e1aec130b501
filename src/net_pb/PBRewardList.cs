/*
 * Wraps a repeated list of PBReward messages under field 1. The list has no setter, so
 * deserialising adds entries to the existing list, and reading into a reused instance appends
 * rather than replaces.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBRewardList")]
    public class PBRewardList : IExtensible
    {
        private readonly List<PBReward> _reward = new List<PBReward>();
        [ProtoMember(1, Name = @"reward", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBReward> reward
        {
            get { return _reward; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

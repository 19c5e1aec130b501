using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CTypeBoostsLimitCount")]
    public class S2CTypeBoostsLimitCount : IExtensible
    {
        /// <summary>
        /// Created eagerly and never replaced; deserializing into a reused instance appends to
        /// whatever it already holds.
        /// </summary>
        private readonly List<PBBoostsLimitCount> _boosts = new List<PBBoostsLimitCount>();
        [ProtoMember(1, Name = @"boosts", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBBoostsLimitCount> boosts
        {
            get { return _boosts; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

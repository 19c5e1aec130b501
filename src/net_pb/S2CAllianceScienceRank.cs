/*
 * Returns a list of PBAllianceScienceDonate records under tag 1; entries keep the order in which
 * they appear on the wire.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CAllianceScienceRank")]
    public class S2CAllianceScienceRank : IExtensible
    {
        /// <summary>
        /// Never null; decoding appends to it, so merging into an already used instance keeps the
        /// old entries.
        /// </summary>
        private readonly List<PBAllianceScienceDonate> _rank = new List<PBAllianceScienceDonate>();
        [ProtoMember(1, Name = @"rank", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBAllianceScienceDonate> rank
        {
            get { return _rank; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

/*
 * Holds the repeated PBAlliance entries under tag 1 in a list that is never null. An empty message
 * yields an empty list, and reading into a reused instance appends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CAllianceList")]
    public class S2CAllianceList : IExtensible
    {
        private readonly List<PBAlliance> _allianceList = new List<PBAlliance>();
        [ProtoMember(1, Name = @"allianceList", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBAlliance> allianceList
        {
            get { return _allianceList; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

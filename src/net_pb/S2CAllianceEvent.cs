/*
 * Wraps the repeated PBAllianceEvent list under tag 1. The list is never null and has no setter,
 * so callers add, remove or clear items directly, and each item becomes its own tag-1 entry when
 * written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CAllianceEvent")]
    public class S2CAllianceEvent : IExtensible
    {
        private readonly List<PBAllianceEvent> _allianceEvent = new List<PBAllianceEvent>();
        [ProtoMember(1, Name = @"allianceEvent", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBAllianceEvent> allianceEvent
        {
            get { return _allianceEvent; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

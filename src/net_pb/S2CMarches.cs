/*
 * Wraps a repeated PBMarchInfo field under tag 1, held in a readonly list that is never null; each
 * entry read is appended in the order it appears on the wire.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CMarches")]
    public class S2CMarches : IExtensible
    {
        private readonly List<PBMarchInfo> _marches = new List<PBMarchInfo>();
        [ProtoMember(1, Name = @"marches", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBMarchInfo> marches
        {
            get { return _marches; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

/*
 * Lists PBCount entries under tag 1 as a protobuf-net message. Nothing merges or sorts them, so
 * duplicate ids remain separate items in the order received.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBDayCounts")]
    public class PBDayCounts : IExtensible
    {
        private readonly List<PBCount> _day_count = new List<PBCount>();
        [ProtoMember(1, Name = @"day_count", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBCount> day_count
        {
            get { return _day_count; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

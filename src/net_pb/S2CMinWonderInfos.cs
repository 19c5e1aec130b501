/*
 * Holds a repeated PBRss field, tag 1, in the wonders list; the list is created with the object
 * and filled by protobuf-net adding to it, so it is empty rather than null when nothing is sent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CMinWonderInfos")]
    public class S2CMinWonderInfos : IExtensible
    {
        private readonly List<PBRss> _wonders = new List<PBRss>();
        [ProtoMember(1, Name = @"wonders", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBRss> wonders
        {
            get { return _wonders; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

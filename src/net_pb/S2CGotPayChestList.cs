/*
 * Wraps a repeated list of S2CGotPayChest messages under tag 1; the list is created with the
 * instance and deserialization appends to it, so an empty message yields an empty list rather than
 * null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CGotPayChestList")]
    public class S2CGotPayChestList : IExtensible
    {
        private readonly List<S2CGotPayChest> _chests = new List<S2CGotPayChest>();
        [ProtoMember(1, Name = @"chests", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<S2CGotPayChest> chests
        {
            get { return _chests; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

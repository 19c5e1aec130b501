/*
 * Wraps repeated PBTowerStore entries under field 1. Each entry is written as its own
 * length-prefixed message, and reading into an existing instance appends to the getter-only list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBTowerStores")]
    public class PBTowerStores : IExtensible
    {
        private readonly List<PBTowerStore> _stores = new List<PBTowerStore>();
        [ProtoMember(1, Name = @"stores", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBTowerStore> stores
        {
            get { return _stores; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

/*
 * Represents a map as a repeated list of PBIntKeyValue at tag 1 in a protobuf-net message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBIntMap")]
    public class PBIntMap : IExtensible
    {
        /// <summary>
        /// Nothing here enforces unique keys: a duplicate key stays as a second entry, and entries
        /// keep their wire order.
        /// </summary>
        private readonly List<PBIntKeyValue> _entry = new List<PBIntKeyValue>();
        [ProtoMember(1, Name = @"entry", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBIntKeyValue> entry
        {
            get { return _entry; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

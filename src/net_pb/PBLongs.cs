/*
 * Wraps a list of 64-bit integers, field 1, as a protobuf message; it mirrors PBInts with long
 * elements.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBLongs")]
    public class PBLongs : IExtensible
    {
        private readonly List<long> _ids = new List<long>();
        /// <summary>
        /// Each element goes out as its own tagged varint; deserializing into an existing instance
        /// appends to the list rather than replacing it.
        /// </summary>
        [ProtoMember(1, Name = @"ids", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public List<long> ids
        {
            get { return _ids; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

/*
 * Wraps a bare list of 32-bit integers, field 1, as a protobuf message of its own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBInts")]
    public class PBInts : IExtensible
    {
        private readonly List<int> _ids = new List<int>();
        /// <summary>
        /// Without IsPacked each element is written as its own tagged varint; an empty list writes
        /// nothing and reads back as an empty list, never null, because the list is created with
        /// the object and filled in place.
        /// </summary>
        [ProtoMember(1, Name = @"ids", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public List<int> ids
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

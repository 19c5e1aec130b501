/*
 * Sends a repeated list of 64-bit ids as field 1 of a protobuf message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CReadMailInfos")]
    public class S2CReadMailInfos : IExtensible
    {
        /// <summary>
        /// Each long is a varint with its own tag, so a large id can take up to ten bytes, and an
        /// empty list sends nothing.
        /// </summary>
        private readonly List<long> _id = new List<long>();
        [ProtoMember(1, Name = @"id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public List<long> id
        {
            get { return _id; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

/*
 * Protobuf message pairing an int code (tag 2) with a repeated list of string arguments (tag 1). A
 * code of 0 is not written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CErrorCode")]
    public class S2CErrorCode : IExtensible
    {
        /// <summary>
        /// Strings are written as UTF-8 length-delimited entries in list order. An empty list
        /// writes nothing, and decoding appends to the existing list.
        /// </summary>
        private readonly List<string> _arguments = new List<string>();
        [ProtoMember(1, Name = @"arguments", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<string> arguments
        {
            get { return _arguments; }
        }
        private int _code;
        [ProtoMember(2, IsRequired = false, Name = @"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int code
        {
            get { return _code; }
            set { _code = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

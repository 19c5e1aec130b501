/*
 * Pairs two 64-bit integers, key in field 1 and value in field 2, as one protobuf message; its
 * layout matches PBLongIntKeyValue field for field under a different contract name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBLongKeyValue")]
    public class PBLongKeyValue : IExtensible
    {
        private long _key;
        [ProtoMember(1, IsRequired = false, Name = @"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long key
        {
            get { return _key; }
            set { _key = value; }
        }
        private long _value;
        [ProtoMember(2, IsRequired = false, Name = @"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long value
        {
            get { return _value; }
            set { _value = value; }
        }
        /// <summary>
        /// Unknown fields read into this pair are held here and written back out on
        /// re-serialization; with createIfMissing false and none stored, the call returns null.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

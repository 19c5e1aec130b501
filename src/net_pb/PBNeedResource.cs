/*
 * Pairs a resource id with an amount as a protobuf message: resource_id is a 32-bit field and
 * value a 64-bit one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBNeedResource")]
    public class PBNeedResource : IExtensible
    {
        private int _resource_id;
        [ProtoMember(1, IsRequired = false, Name = @"resource_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int resource_id
        {
            get { return _resource_id; }
            set { _resource_id = value; }
        }
        /// <summary>
        /// value is long, so amounts above int.MaxValue (2,147,483,647) fit; a value of 0 is
        /// omitted on write and cannot be told from a missing field when read.
        /// </summary>
        private long _value;
        [ProtoMember(2, IsRequired = false, Name = @"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long value
        {
            get { return _value; }
            set { _value = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

/*
 * Holds one reward entry as a protobuf message of three optional integer fields, arg1, arg2 and
 * type, which protobuf-net reads and writes by field number. Fields the contract does not declare
 * are kept in the extension object, so they survive a read followed by a rewrite.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBReward")]
    public class PBReward : IExtensible
    {
        private long _arg1;
        /// <summary>
        /// Field 1 is a plain varint, not zigzag: a negative arg1 such as -1 is sign-extended to 64
        /// bits and costs ten bytes, while 0 matches the DefaultValue and is not written at all.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"arg1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long arg1
        {
            get { return _arg1; }
            set { _arg1 = value; }
        }
        private int _arg2;
        [ProtoMember(2, IsRequired = false, Name = @"arg2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int arg2
        {
            get { return _arg2; }
            set { _arg2 = value; }
        }
        private int _type;
        [ProtoMember(3, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

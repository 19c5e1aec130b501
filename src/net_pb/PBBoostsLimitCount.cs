/*
 * Protobuf-net message of four optional ints at tags 1 to 4: end_time, id, show_msg and value.
 * None of them has logic beyond its backing field, and zeros are left out of the encoded form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBBoostsLimitCount")]
    public class PBBoostsLimitCount : IExtensible
    {
        /// <summary>
        /// end_time is a 32-bit int with no unit or epoch set here; whatever the sender stores is
        /// carried as a varint, and a negative value costs ten bytes.
        /// </summary>
        private int _end_time;
        [ProtoMember(1, IsRequired = false, Name = @"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int end_time
        {
            get { return _end_time; }
            set { _end_time = value; }
        }
        private int _id;
        [ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _show_msg;
        [ProtoMember(3, IsRequired = false, Name = @"show_msg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int show_msg
        {
            get { return _show_msg; }
            set { _show_msg = value; }
        }
        /// <summary>
        /// The property is named value, but inside its setter the keyword value names the incoming
        /// argument, so _value = value stores the new value rather than reading the property.
        /// </summary>
        private int _value;
        [ProtoMember(4, IsRequired = false, Name = @"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int value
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

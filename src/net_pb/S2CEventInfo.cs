/*
 * Protobuf message with two 64-bit point totals under tags 1 and 2. Each is sent as a
 * TwosComplement varint and left off the wire when 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CEventInfo")]
    public class S2CEventInfo : IExtensible
    {
        /// <summary>
        /// As a long, a value beyond int range decodes without overflow. A negative value takes ten
        /// bytes on the wire.
        /// </summary>
        private long _alliance_point;
        [ProtoMember(1, IsRequired = false, Name = @"alliance_point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long alliance_point
        {
            get { return _alliance_point; }
            set { _alliance_point = value; }
        }
        private long _user_point;
        [ProtoMember(2, IsRequired = false, Name = @"user_point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long user_point
        {
            get { return _user_point; }
            set { _user_point = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

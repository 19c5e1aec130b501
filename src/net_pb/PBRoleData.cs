/*
 * Carries a single type and value pair as a protobuf message. Both members are optional varints
 * written only when nonzero, so an instance with type 0 and value 0 serialises to no bytes at all.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBRoleData")]
    public class PBRoleData : IExtensible
    {
        private int _type;
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private long _value;
        [ProtoMember(2, IsRequired = false, Name = @"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long value
        {
            get { return _value; }
            // Inside the setter the contextual keyword value names the incoming argument, not the
            // property of the same name, so this stores what the caller assigned.
            set { _value = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

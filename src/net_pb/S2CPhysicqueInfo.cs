/*
 * Holds two integers, cur and max, as protobuf fields 1 and 2, with no logic in the class relating
 * one to the other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CPhysicqueInfo")]
    public class S2CPhysicqueInfo : IExtensible
    {
        /// <summary>
        /// With IsRequired false and a default of 0, protobuf-net leaves the field off the wire
        /// when it is 0, so a reader cannot tell an explicit 0 from an absent field.
        /// </summary>
        private int _cur;
        [ProtoMember(1, IsRequired = false, Name = @"cur", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int cur
        {
            get { return _cur; }
            set { _cur = value; }
        }
        private int _max;
        [ProtoMember(2, IsRequired = false, Name = @"max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int max
        {
            get { return _max; }
            set { _max = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

/*
 * Holds two int fields, intent (tag 1) and target (tag 2), which protobuf-net writes as plain
 * varints. A value of 0 equals the DefaultValue and is left off the wire, so 0 and absent read
 * back the same.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBWatchTarget")]
    public class PBWatchTarget : IExtensible
    {
        private int _intent;
        [ProtoMember(1, IsRequired = false, Name = @"intent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int intent
        {
            get { return _intent; }
            set { _intent = value; }
        }
        private int _target;
        /// <summary>
        /// Tag 2 with the varint wire type gives the key byte 0x10. Under TwosComplement a negative
        /// value such as -1 takes ten bytes.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int target
        {
            get { return _target; }
            set { _target = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

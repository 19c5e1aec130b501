/*
 * Holds four optional 32-bit fields for one plane as a protobuf message; PBItem carries it in its
 * plane field, and it is a separate type from the PBIntPlaneInfo that PBMarchInfo lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBPlaneInfo")]
    public class PBPlaneInfo : IExtensible
    {
        /// <summary>
        /// exp and level are stored side by side with no check between them; decoding accepts any
        /// combination, including negative values, which each cost ten bytes on the wire.
        /// </summary>
        private int _exp;
        [ProtoMember(1, IsRequired = false, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private int _level;
        [ProtoMember(2, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _plane_id;
        [ProtoMember(3, IsRequired = false, Name = @"plane_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int plane_id
        {
            get { return _plane_id; }
            set { _plane_id = value; }
        }
        private int _produce_id;
        [ProtoMember(4, IsRequired = false, Name = @"produce_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int produce_id
        {
            get { return _produce_id; }
            set { _produce_id = value; }
        }
        /// <summary>
        /// Keeps fields numbered above 4, or any other unknown ones, so they survive a decode and
        /// re-encode.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

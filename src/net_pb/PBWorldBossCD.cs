/*
 * Groups three int fields, lastCD (tag 1), productId (tag 2) and worldBossId (tag 3), which
 * protobuf-net encodes as plain varints. Zero matches each DefaultValue and is omitted. A message
 * with all zeros therefore serializes to no bytes unless the extension object holds unknown
 * fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBWorldBossCD")]
    public class PBWorldBossCD : IExtensible
    {
        private int _lastCD;
        /// <summary>
        /// A negative lastCD is still accepted, but under TwosComplement it costs ten bytes on the
        /// wire instead of one or two.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"lastCD", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int lastCD
        {
            get { return _lastCD; }
            set { _lastCD = value; }
        }
        private int _productId;
        [ProtoMember(2, IsRequired = false, Name = @"productId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int productId
        {
            get { return _productId; }
            set { _productId = value; }
        }
        private int _worldBossId;
        [ProtoMember(3, IsRequired = false, Name = @"worldBossId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int worldBossId
        {
            get { return _worldBossId; }
            set { _worldBossId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

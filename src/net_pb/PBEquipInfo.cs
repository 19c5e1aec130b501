/*
 * Protobuf-net message for one piece of equipment: equip_id, level and quality as optional ints at
 * tags 1, 2 and 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBEquipInfo")]
    public class PBEquipInfo : IExtensible
    {
        private int _equip_id;
        [ProtoMember(1, IsRequired = false, Name = @"equip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int equip_id
        {
            get { return _equip_id; }
            set { _equip_id = value; }
        }
        /// <summary>
        /// A level or quality of zero equals its default and is not written, so the reader keeps
        /// its own initial zero. Any change to a DefaultValue must be matched by the field
        /// initializer.
        /// </summary>
        private int _level;
        [ProtoMember(2, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _quality;
        [ProtoMember(3, IsRequired = false, Name = @"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int quality
        {
            get { return _quality; }
            set { _quality = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

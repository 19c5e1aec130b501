/*
 * A protobuf-net message that carries a level number as field 1 and a list of PBItem entries as
 * field 2. Fields it does not map are kept in an extension slot.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CGotPayChest")]
    public class S2CGotPayChest : IExtensible
    {
        private int _level;
        /// <summary>
        /// Optional, with a default of 0, so protobuf-net can leave a zero level out of the encoded
        /// message.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// There is no setter, so deserialization adds items into this list, which is never null.
        /// </summary>
        private readonly List<PBItem> _items = new List<PBItem>();
        [ProtoMember(2, Name = @"items", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBItem> items
        {
            get { return _items; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Holds unmapped fields, creating the storage only when createIfMissing is true.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

/*
 * Carries three int fields, group, id and state, under tags 1 to 3, each a two's-complement varint
 * omitted when zero. Because zero doubles as absent, a state of 0 sent on purpose reads back
 * identically to a state never set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CMissionInfo")]
    public class S2CMissionInfo : IExtensible
    {
        private int _group;
        [ProtoMember(1, IsRequired = false, Name = @"group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int group
        {
            get { return _group; }
            set { _group = value; }
        }
        private int _id;
        [ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _state;
        [ProtoMember(3, IsRequired = false, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// Kept null until needed; protobuf-net assigns it through the ref parameter when it has
        /// unknown tags to store.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

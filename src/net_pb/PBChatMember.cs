/*
 * Links one role to one chat room by pairing a room id with a role id, as two optional 64-bit
 * fields at tags 1 and 2 of a protobuf-net message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBChatMember")]
    public class PBChatMember : IExtensible
    {
        private long _roomId;
        [ProtoMember(1, IsRequired = false, Name = @"roomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long roomId
        {
            get { return _roomId; }
            set { _roomId = value; }
        }
        /// <summary>
        /// A zero for either id equals the default and is not written. A reader that receives a
        /// zero therefore sees the same object as one that received no tag.
        /// </summary>
        private long _role_id;
        [ProtoMember(2, IsRequired = false, Name = @"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

/*
 * Pairs a 64-bit roomId with a list of PBChatMember entries; S2CChatRoom carries a list of these.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CChatRoomInfo")]
    public class S2CChatRoomInfo : IExtensible
    {
        private long _roomId;
        [ProtoMember(1, IsRequired = false, Name = @"roomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long roomId
        {
            get { return _roomId; }
            set { _roomId = value; }
        }
        /// <summary>
        /// members sits at tag 3 and no tag 2 is declared, so a field 2 in the payload is not
        /// dropped but stored as unknown data in the extension object.
        /// </summary>
        private readonly List<PBChatMember> _members = new List<PBChatMember>();
        [ProtoMember(3, Name = @"members", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBChatMember> members
        {
            get { return _members; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

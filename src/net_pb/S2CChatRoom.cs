/*
 * Wraps a list of S2CChatRoomInfo entries under tag 1; each entry is a length-delimited
 * sub-message with its own roomId and members.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CChatRoom")]
    public class S2CChatRoom : IExtensible
    {
        /// <summary>
        /// Never null; an empty list means the payload held no rooms.
        /// </summary>
        private readonly List<S2CChatRoomInfo> _rooms = new List<S2CChatRoomInfo>();
        [ProtoMember(1, Name = @"rooms", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<S2CChatRoomInfo> rooms
        {
            get { return _rooms; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

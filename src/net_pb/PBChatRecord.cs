/*
 * Protobuf-net message that wraps a repeated PBChatMessage at tag 1, so a batch of chat entries
 * travels as one message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBChatRecord")]
    public class PBChatRecord : IExtensible
    {
        /// <summary>
        /// Each element is encoded as a length-prefixed nested message; the list is read-only, so
        /// decoding fills this instance.
        /// </summary>
        private readonly List<PBChatMessage> _message = new List<PBChatMessage>();
        [ProtoMember(1, Name = @"message", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PBChatMessage> message
        {
            get { return _message; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

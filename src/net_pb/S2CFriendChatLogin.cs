/*
 * Protobuf message holding only a repeated list of S2CFriendChat messages under tag 1, each a
 * length-delimited entry. Decoding appends them to the readonly list in wire order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"S2CFriendChatLogin")]
    public class S2CFriendChatLogin : IExtensible
    {
        private readonly List<S2CFriendChat> _record = new List<S2CFriendChat>();
        [ProtoMember(1, Name = @"record", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<S2CFriendChat> record
        {
            get { return _record; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
